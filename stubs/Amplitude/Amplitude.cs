// Stand-in for the Amplitude analytics SDK: keeps the key and user id it is given; sends nothing.
public class Amplitude
{
	static readonly Amplitude instance = new Amplitude();

	public static Amplitude Instance { get { return instance; } }

	public string ApiKey { get; private set; }
	public string UserId { get; private set; }

	public void init(string apiKey)
	{
		ApiKey = apiKey;
	}

	public void setUserId(string userId)
	{
		UserId = userId;
	}
}
