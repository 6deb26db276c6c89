using System.Collections.Generic;

/// <summary>
/// Measures named spans of game time (Time.realtimeSinceStartup); Reset drops all of them.
/// </summary>
public static class TimeProfiler
{
	private static readonly Dictionary<string, float> started = new Dictionary<string, float>();
	private static readonly Dictionary<string, float> durations = new Dictionary<string, float>();

	public static void Reset()
	{
		started.Clear();
		durations.Clear();
	}

	public static void Begin(string name)
	{
		started[name] = UnityEngine.Time.realtimeSinceStartup;
	}

	public static void End(string name)
	{
		float start;
		if (started.TryGetValue(name, out start))
		{
			started.Remove(name);
			durations[name] = UnityEngine.Time.realtimeSinceStartup - start;
		}
	}
}
