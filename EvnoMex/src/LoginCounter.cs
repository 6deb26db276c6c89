using UnityEngine;

/*
 * Class that holds a count of the number of times that the user has logged in
 */

public class LoginCounter {
	
	public LoginCounter() {
	}
	
	/// <summary>
	/// Stored in PlayerPrefs, so the count survives restarts. It defaults to 0.
	/// </summary>
	private static int Count
	{
		get {
			return PlayerPrefs.GetInt("LoginCounter/Count", 0);
		}
		set {
			PlayerPrefs.SetInt("LoginCounter/Count", value);
		}
	}
	
	public static void IncreaseCount()
	{
		Count = Count + 1;
	}
	
	public static int GetCount() 
	{
		return Count;
	}
}
