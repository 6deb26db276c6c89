/*
 * Loads the text table for the device language from config and looks texts up by id, falling back
 * to the id itself. It also builds language-suffixed filenames for localized assets. SetConfig
 * must run before getLocalizedText, which otherwise has no table.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

using PBConfig;

public class LocalizationManager : IConfigRequired, ILocalizationManager
{
	private Dictionary<string, TextConfig> textConfig = null;
	private SystemLanguage currentLanguage = SystemLanguage.English;

	public static string GetSystemLanguageTextConfigName()
	{
		// Example: a French device gives TextConfigFR, and Simplified Chinese gives TextConfigZHS.
		return "TextConfig" + LanguageHelper.GetISOCodeFromSystemLanguageEx();
	}

	public void SetConfig(IConfig config)
	{
		currentLanguage = Application.systemLanguage;
		textConfig = config.Get(GetSystemLanguageTextConfigName()) as Dictionary<string, TextConfig>;
		// A missing table becomes an empty one, so later lookups fall back to the id.
		if (textConfig == null)
		{
			textConfig = new Dictionary<string, TextConfig>();
		}
	}

	public string getLocalizedText(string textId)
	{
		string localizedText = textId;
		if (string.IsNullOrEmpty(textId) || !textConfig.ContainsKey(textId))
		{
			Debug.LogError("LocalizationManager: TextId \"" + textId + "\" not found. Configuration missing.");
		}
		else
		{
			localizedText = textConfig[textId].Text;
		}
		return localizedText;
	}

	public SystemLanguage getCurrentLanguage()
	{
		return currentLanguage;
	}

	/// <summary>
	/// Changes only the reported language; the loaded table is not reloaded.
	/// </summary>
	public void setCurrentLanguage(SystemLanguage langId)
	{
		currentLanguage = langId;
	}

	public string GetLocalizedFilename(string filename)
	{
		return LocalizedFilename(filename);
	}

	/// <returns>The localized image filename.</returns>
	/// <param name="filename">Filename of the localized image.</param>
	public static string LocalizedFilename(string filename)
	{
		// Uses the device language, not currentLanguage. Example on a French device: ui/title.png
		// becomes title_FR.png because the directory is dropped, and title becomes title_FR.
		// English or unmapped languages return the name unchanged.
		SystemLanguage language = Application.systemLanguage;

		if (language == SystemLanguage.English)
		{
			return filename;
		}

		string localizationSuffix = LanguageHelper.GetISOCodeFromSystemLanguage(language);

		if (string.IsNullOrEmpty(localizationSuffix))
		{
			return filename;
		}

		string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
		string fileExtension = Path.GetExtension(filename);
		if(!string.IsNullOrEmpty(fileExtension))
		{
			return string.Format("{0}_{1}{2}", fileNameWithoutExtension, localizationSuffix, fileExtension);
		}
		else
		{
			return string.Format("{0}_{1}", fileNameWithoutExtension, localizationSuffix);
		}

	}



}
