/*
 * Keeps game time based on the server: the current timestamp is the last server timestamp plus the
 * unscaled seconds since it was set. It also collects museum time, a PassTime with three sources.
 * Update fills it from frame time in steps above half a second, LateUpdate clears it each frame
 * until offline time is handed in, and a tour replaces it with its own duration. On resume, the
 * pause length reaches the museum clock in one step after a short check. If the pause was negative
 * or at least MAX_SLEPT_TIME, the app may restart instead.
 */
using UnityEngine;
using System.Collections;
using MinoVo;
using System;
using System.Globalization;

public class PassTime {
	private float deltaTime; //in seconds

	public PassTime ( float delta ) {
		deltaTime = delta;
	}

	public bool IsFastForward () {
		// Any delta above one second counts as fast-forward.
		return deltaTime > 1f;
	}

	public float Time {
		get { return deltaTime; }
		set { deltaTime = value; }
	}
}

public class TimeManager : MonoBehaviour, ITimeManager {

	public double LastServerTimeStamp{
		get { return lastServerTimeStamp; }
		set {
			lastServerTimeStamp = value;
			// Clearing timeLapse restarts the count from the new server value. If it is set to
			// 1000, CurrentTimeStamp reads 1002.5 two and a half seconds later.
			timeLapse = 0;
		}
	}

	public double InstallDate{
		set { installDate = value; }
	}

	public int DaysSinceInstall{
		get { 
			// Compares calendar dates, not elapsed time, so an install at 23:00 and a server time
			// of 01:00 the next day count as 1 day.
			TimeSpan span = Util.UnixTimeStampToDateTime(lastServerTimeStamp).Date - Util.UnixTimeStampToDateTime(installDate).Date;
			return span.Days;
		}
	}

	public int DayOfWeek{
		// -1 means nothing was stored yet, and Init uses that to skip the change event on the
		// first run.
		get { return PlayerPrefs.GetInt("TimeManager/DayOfWeek", -1); }
		set { PlayerPrefs.SetInt("TimeManager/DayOfWeek", value); }
	}

	public int WeekOfYear{
		get { return PlayerPrefs.GetInt("TimeManager/WeekOfYear", -1); }
		set { PlayerPrefs.SetInt("TimeManager/WeekOfYear", value); }
	}

	private double lastServerTimeStamp;
	private double timeLapse;
	private PassTime museumTime = new PassTime(0);
	private bool museumStartTracking;
	private bool isInit;
	private bool tourStarted;
	private double pauseStartTime;
	private double tourStartTime;
	private static double MAX_SLEPT_TIME = 300;
	private double installDate;

	public void Init () {
		isInit = true;
		int lastDayOfWeek = DayOfWeek;
		int lastWeekOfYear = WeekOfYear;

		var now = GetCurrentDateTime();
		int newDayOfWeek = (int)now.DayOfWeek;
		if (lastDayOfWeek > -1 && newDayOfWeek != lastDayOfWeek) {
			NotificationCenter.TriggerOnDayOfWeekChanged();
		}
		DayOfWeek = newDayOfWeek;

		GregorianCalendar gCal = new GregorianCalendar();
		// Weeks start on Sunday, and week 1 is the one holding the year's first day.
		int newWeekOfYear = gCal.GetWeekOfYear(now, CalendarWeekRule.FirstDay, System.DayOfWeek.Sunday);
		if (lastWeekOfYear > -1 && newWeekOfYear != lastWeekOfYear) {
			NotificationCenter.TriggerOnWeekOfYearChanged();
		}
		WeekOfYear = newWeekOfYear;

		// Written out now, so the next launch compares against these values.
		PlayerPrefs.Save();
	}

	void Update()
	{
		timeLapse += Time.unscaledDeltaTime;
		if(isInit && !tourStarted){
			// Frame time is held in accumulator until it passes 0.5 s, then moved to museum time
			// in one step. During a tour nothing is added.
			accumulator += GetTime();
			if (accumulator > 0.5f) {
				museumTime.Time += accumulator;
				accumulator = 0;
			}	
		}
	}

	void LateUpdate()
	{
		if(isInit && !museumStartTracking){
			// Until SetMuseumOfflineTime turns tracking on, museum time is wiped at the end of
			// every frame, so it lasts only within that frame.
			museumTime.Time = 0;
		}
	}

	public double CurrentTimeStamp()
	{
		return this.lastServerTimeStamp + timeLapse;
	}

	public DateTime GetCurrentDateTime () {
		return MinoVo.Util.UnixTimeStampToDateTime(CurrentTimeStamp());
	}

	public PassTime GetMuseumTime(){
		return museumTime;
	}

	public void SetMuseumOfflineTime(float delta){
		museumStartTracking = true;
		museumTime.Time += delta;
	}
	/// <summary>
	/// This method when called 
	/// 	will remove the time correspondant to the offline 
	/// 	and the time from the last checkpoint (onKill/onStart)
	///  in order to reset the museum time to 0
	/// </summary>
	public void ConsumeMuseumTime(){
		museumStartTracking = false;
		// With the flag cleared, LateUpdate zeroes museum time again every frame until offline
		// time is set once more.
		museumTime.Time = 0;
	}

	public void StartTrackingTime(){
		tourStarted = true;
		tourStartTime = Time.realtimeSinceStartup;
		museumTime.Time = 0;
	}
	/// <summary>
	/// Stops the tracking time for a tour
	/// </summary>
	public void StopTrackingTime(){
		double delta = (Time.realtimeSinceStartup - tourStartTime);
		tourStarted = false;
		// The tour's real-time duration replaces museum time instead of adding to it.
		museumTime.Time = (float)delta;		
		tourStartTime = 0;
	}

	public void OnApplicationPause( bool pause) {
		if ( pause )
		{
			pauseStartTime = MinoVo.Util.UnixUTCTimestamp();
		}
		else
		{
			var currentTime = MinoVo.Util.UnixUTCTimestamp();
			// Uses wall-clock UTC seconds, so the pause length includes time the process wasn't
			// running, and a negative value means the device clock moved back. A 360 s pause meets
			// the 300 s limit.
			var diff = currentTime - pauseStartTime;

			bool isTimeTravel = diff < 0;
			bool gaveUnreasonableAmountTimeToUserForBuildStuff = diff >= MAX_SLEPT_TIME;
			if( isTimeTravel  || gaveUnreasonableAmountTimeToUserForBuildStuff ) {
				if( Tutorial.ShouldRestartApp() ) {
					GeneralManager.Restart();
					return;
				}
			}

    		// The coroutine below hands over the pause length; nothing is added here.
    		StartCoroutine (CheckBackgroundTime(diff));			
		}
	}

	public void AddTime( int time ) {
		museumTime.Time += time;
		// @debug
		Singleton<GeneralManager>.Instance.IslandManager.DebugSkipTime(time);
	}

	private float backgroundSleepTime = 0;
	private float accumulator;
	private bool isCommingBackFromBackground = false;

	private float GetTime () {
		float time = 0;
		
		// replaces the time missed when the game is unreasonable long in the background
		if (!isCommingBackFromBackground) {
			time = Time.unscaledDeltaTime;
		} else {
			isCommingBackFromBackground = false;
			// The coroutine sets this flag, so the next GetTime returns the stored sleep time once
			// instead of the frame delta.
			time = backgroundSleepTime;
			backgroundSleepTime = 0;
		}
		
		return time;
	}
	
	/// <summary>
	/// Runs for up to 10 frames and stops early once those frames add up to more than the pause.
	/// Each frame sets the flag with a sleep time of 0, so those frames add no museum time.
	/// Afterwards the whole pause length is delivered once.
	/// </summary>
	IEnumerator CheckBackgroundTime( double diff ){
        int i = 10;
        float acc = 0;
		
        while( i > 0 ) {
            yield return new WaitForEndOfFrame();
			acc += Time.unscaledDeltaTime;
            backgroundSleepTime = 0;
            isCommingBackFromBackground = true;

            if( diff - acc < 0 )
            {
            	// fix millisecond precision time traveling
            	break;
            }

            i--;
        }

        backgroundSleepTime = Convert.ToSingle(diff);
	}
}
