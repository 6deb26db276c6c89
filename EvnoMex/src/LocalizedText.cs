/*
 * A Text that fills itself from textId through the localization manager when enabled or given a
 * new id, optionally with line breaks inserted. On Awake it picks a font for the current language:
 * first an entry in its own localizedFont list, then a shared default map loaded once from a
 * prefab. Without a localization manager it shows the raw id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : Text
{
	private const string DEFAULT_LANGUAGE_FONT_PREFAB = "LocalizedFontDefault_P";

	public string textId = string.Empty;
	/// <summary>
	/// Static, so it is built once from the prefab and shared by all instances.
	/// </summary>
	static private Dictionary<SystemLanguage, Font> fontByLanguage = null;

	public LocalizedFont[] localizedFont;

	private string originalFontName;
	public bool breakLines = true;		// this parameter is used to reduce space for chinese text, default to true


	protected override void Awake()
	{
		base.Awake();
		InitializeFontByLanguage();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		LoadLocalizedText();
	}

	protected void LoadLocalizedText()
	{
		if (!string.Equals(string.Empty, textId))
		{
			ILocalizationManager localizationManager = GeneralManager.Instance != null ? GeneralManager.Instance.LocalizationManager : null;
			if (localizationManager != null)
			{
				string localizedText = localizationManager.getLocalizedText(textId);
				if (localizedText == null)
				{
					Debug.LogError(string.Format(
						"LocalizedText ({0}) Missing textId ({1}) for localization", gameObject.name,
						textId));
				}
				else
				{
					if (breakLines)
						localizedText = MinoVo.Util.BreakLines(localizedText);
					text = localizedText;
				}
			}
			else
			{
				text = textId;
			}
		}
	}

	public void SetTextId(string textId)
	{
		this.textId = textId;
		LoadLocalizedText();
	}

	private void InitializeFontByLanguage()
	{
		if (fontByLanguage == null)
		{
			fontByLanguage = new Dictionary<SystemLanguage, Font>();
			GameObject go = Resources.Load(DEFAULT_LANGUAGE_FONT_PREFAB) as GameObject;

			LocalizedFontDefault fontDefaults = go.GetComponent<LocalizedFontDefault>();

			if (fontDefaults != null && fontDefaults.localizedFont.Length > 0)
			{
				foreach (LocalizedFont lf in fontDefaults.localizedFont)
				{
					// A later entry for the same language overwrites an earlier one.
					fontByLanguage[lf.language] = lf.font;
				}
			}
		}
		// set font to current language font
		GeneralManager generalManager = GeneralManager.Instance;
		// Captured before any font swap, so AdjustPosition checks the font set on the component.
		originalFontName = font.fontNames[0];
		if (generalManager != null)
		{
			ILocalizationManager localizationManager = generalManager.LocalizationManager;
			if (localizationManager != null)
			{
				SystemLanguage language = localizationManager.getCurrentLanguage();
				bool fontFound = false;
				if (localizedFont != null && localizedFont.Length > 0)
				{
					foreach (LocalizedFont lf in localizedFont)
					{
						if (lf.language == language)
						{
							if (font != lf.font)
							{
								font = lf.font;
								AdjustPosition();
							}

							fontFound = true;
						}
					}
				}
				// The shared default applies only when no per-component entry matched the
				// language.
				if (!fontFound && fontByLanguage.ContainsKey(language) && font != fontByLanguage[language])
				{
					font = fontByLanguage[language];
					AdjustPosition();
				}
			}
		}
	}

	private void AdjustPosition()
	{
		Vector3 pos = transform.localPosition;
		if (originalFontName.Equals("Mouse Deco"))
		{
			// Example: fontSize 16 with resizeTextMaxSize 32 gives scale 0.5, a shift of (-3, 3)
			// times the local scale; sizes of 32 or more give the full (-6, 6).
			int newFontSize = Mathf.Min(fontSize, resizeTextMaxSize);
			float fontScale = (float)newFontSize / 32;
			transform.localPosition = pos + new Vector3(-6f * fontScale * transform.localScale.x, 6f * fontScale * transform.localScale.y, 0);
		}
	}
}
