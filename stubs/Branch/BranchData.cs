// Stand-in for the Branch deep-link SDK's settings object: holds the key; links nothing.
public class BranchData
{
	static readonly BranchData instance = new BranchData();

	public static BranchData Instance { get { return instance; } }

	public string branchKey = string.Empty;
}
