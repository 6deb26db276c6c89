using UnityEngine;

public class LanguageHelper
{
	/// <summary>
	/// Retrieves the ISO language code based on the system language in ARS format,
	/// distinguishing simplified and traditional Chinese.
	/// </summary>
	/// <returns>The ISO code for the current system language in ARS format.</returns>
	public static string GetISOCodeFromSystemLanguageEx()
	{
		// Stays EN when the system language has no mapping.
		string isoCode = "EN";
		SystemLanguage lang = Application.systemLanguage;
		// Chinese is split by the platform's simplified or traditional setting, so this path never
		// returns the plain ZH that the overload below gives.
		if (lang != SystemLanguage.Chinese)
		{
			string langStr = GetISOCodeFromSystemLanguage();
			if (!string.IsNullOrEmpty(langStr)) 
			{
				isoCode = langStr; 
			}
		}
		else
		{
			if (PlatformUtil.GetChineseLocalizationLang() == LocalizationLang.ChineseSimplified)
			{
				isoCode = "ZHS";
			}
			else
			{
				isoCode = "ZHT";
			}
		}
		return isoCode;
	}

	/// <summary>
	/// Retrival the ISO language code in ARS format based on the current system language.
	/// </summary>
	/// <returns>The ISO code in ARS format for the current system language.</returns>
	public static string GetISOCodeFromSystemLanguage()
	{
		return GetISOCodeFromSystemLanguage(Application.systemLanguage);
	}

	/// <summary>
	/// Retrival the corresponding ISO language code in ARS format for a given system language. Returns "" if not mapping.
	/// </summary>
	/// <param name="lang">A system language.</param>
	/// <returns>Returns the corresponding ISO language code in ARS format - "ZH" for Chinese. Returns "" if no mapping.</returns>
	public static string GetISOCodeFromSystemLanguage(SystemLanguage lang)
	{
		// Unmapped languages return an empty string, not null, so callers test with IsNullOrEmpty.
		string isoCode = string.Empty;

		switch (lang)
		{
			case SystemLanguage.Chinese:
				isoCode = "ZH";
				break;
			case SystemLanguage.English:
				isoCode = "EN";
				break;
			case SystemLanguage.French:
				isoCode = "FR";
				break;
			case SystemLanguage.German:
				isoCode = "DE";
				break;
			case SystemLanguage.Italian:
				isoCode = "IT";
				break;
			case SystemLanguage.Japanese:
				isoCode = "JA";
				break;
			case SystemLanguage.Korean:
				isoCode = "KO";
				break;
			case SystemLanguage.Portuguese:
				isoCode = "PT";
				break;
			case SystemLanguage.Russian:
				isoCode = "RU";
				break;
			case SystemLanguage.Spanish:
				isoCode = "ES";
				break;
		}

		return isoCode;
	}
}
