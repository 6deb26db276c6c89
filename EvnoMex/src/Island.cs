/// <summary>
/// One of the archipelago's islands.
/// </summary>
public class Island
{
	private string uid;

	public Island(string uid)
	{
		this.uid = uid;
	}

	public string GetUid()
	{
		return uid;
	}
}
