/*
 * Holds one process-wide IConfig; GetConfig returns null until SetConfig assigns it.
 */
using UnityEngine;
using PBConfig;

public class ConfigProvider
{
	private static IConfig config;

	public static IConfig GetConfig()
	{
		return config;
	}

	public static void SetConfig(IConfig config)
	{
		ConfigProvider.config = config;
	}
}
