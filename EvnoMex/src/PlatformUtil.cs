using UnityEngine;

public static class PlatformUtil
{
	public const string IOS_IDENTIFIER = "ios";
	public const string ANDROID_IDENTIFIER = "android";

	/// <summary>
	/// Simplified for a mainland or Singapore region of the system culture, traditional otherwise.
	/// </summary>
	public static LocalizationLang GetChineseLocalizationLang()
	{
		string culture = System.Globalization.CultureInfo.CurrentUICulture.Name;
		if (culture.StartsWith("zh-Hant") || culture == "zh-TW" || culture == "zh-HK" || culture == "zh-MO")
			return LocalizationLang.ChineseTraditional;
		return LocalizationLang.ChineseSimplified;
	}

	/// <summary>
	/// The market this build runs in: the given iOS identifier on iOS, android elsewhere.
	/// </summary>
	public static string GetPlatform(string iosIdentifier)
	{
		return Application.platform == RuntimePlatform.IPhonePlayer ? iosIdentifier : ANDROID_IDENTIFIER;
	}

	/// <summary>
	/// The app's bundle version, "major.minor[.build]".
	/// </summary>
	public static string GetCFBundleVersion()
	{
		return Application.version;
	}
}
