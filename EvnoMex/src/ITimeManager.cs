/// <summary>
/// Interface for server, current and museum time, plus the install date and offline time.
/// </summary>
public interface ITimeManager
{
	double LastServerTimeStamp { get; set; }
	double InstallDate { set; }
	void SetMuseumOfflineTime(float delta);
	double CurrentTimeStamp();
	System.DateTime GetCurrentDateTime();
	PassTime GetMuseumTime();
}
