/*
 * Interface for localized texts, localized filenames and the current language.
 */
using UnityEngine;

public interface ILocalizationManager
{
	string getLocalizedText(string textId);
	string GetLocalizedFilename(string filename);
	SystemLanguage getCurrentLanguage();
}
