using UnityEngine;

/// <summary>
/// The font a text uses for a language.
/// </summary>
[System.Serializable]
public class LocalizedFont
{
	public SystemLanguage language;
	public Font font;
}
