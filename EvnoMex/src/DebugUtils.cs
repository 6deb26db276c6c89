/*
 * Assertion helpers that throw on false; when DEBUG is undefined, Conditional removes their calls,
 * including argument evaluation.
 */
using System;
using System.Diagnostics;

public class DebugUtils
{
	[Conditional("DEBUG")]
	public static void Assert(bool condition, string message)
	{
		if (!condition)
		{
			throw new Exception(message);
		}
	}

	[Conditional("DEBUG")]
	public static void Assert(bool condition)
	{
		if (!condition)
		{
			throw new Exception(string.Empty);
		}
	}
}
