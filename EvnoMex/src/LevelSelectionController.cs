/// <summary>
/// Picks the level of an exhibit to play; with no level named the exhibit's first one is meant.
/// </summary>
public class LevelSelectionController : WindowController
{
	private IConfig config;
	private string exhibitUid;
	private string levelUid;

	public void Init(IConfig config)
	{
		this.config = config;
	}

	public void SetExhibitUid(string exhibitUid, string levelUid)
	{
		this.exhibitUid = exhibitUid;
		this.levelUid = levelUid;
	}
}
