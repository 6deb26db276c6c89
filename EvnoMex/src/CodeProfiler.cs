using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// Measures named sections of code: End records how many milliseconds passed since Begin.
/// </summary>
public static class CodeProfiler
{
	private static readonly Dictionary<string, Stopwatch> sections = new Dictionary<string, Stopwatch>();
	private static readonly Dictionary<string, long> durations = new Dictionary<string, long>();

	public static void Begin(string name)
	{
		sections[name] = Stopwatch.StartNew();
	}

	public static void End(string name)
	{
		Stopwatch watch;
		if (sections.TryGetValue(name, out watch))
		{
			sections.Remove(name);
			durations[name] = watch.ElapsedMilliseconds;
		}
	}
}
