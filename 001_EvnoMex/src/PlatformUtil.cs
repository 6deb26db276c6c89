using UnityEngine;

public static class PlatformUtil
{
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
}
