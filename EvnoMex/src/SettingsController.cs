using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings window; its recover panel is the account recovery, shown on top of it. Its music and
/// sound effect switches show and set the audio settings.
/// </summary>
public class SettingsController : WindowController
{
	public GameObject recoverPanel;
	public Toggle musicToggle;
	public Toggle sfxToggle;

	void Awake()
	{
		GameSettings.AudioSettings audio = Singleton<GeneralManager>.Instance.GameSettings.audio;
		musicToggle.onValueChanged.AddListener(on => audio.music.Value = on);
		sfxToggle.onValueChanged.AddListener(on => audio.sfx.Value = on);
	}

	public override void OnShow()
	{
		GameSettings.AudioSettings audio = Singleton<GeneralManager>.Instance.GameSettings.audio;
		musicToggle.isOn = audio.music.Value;
		sfxToggle.isOn = audio.sfx.Value;
	}

	public void ShowRecoverModal()
	{
		recoverPanel.SetActive(true);
	}

	public override void OnClose()
	{
		recoverPanel.SetActive(false);
	}
}
