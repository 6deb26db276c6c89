using UnityEngine;

/// <summary>
/// A modal with a title, a message and up to two buttons. The main button reports 1, the
/// secondary 2 and the close button 0. A temporary modal destroys itself once a button is pressed.
/// </summary>
public class GenericModalController : WindowController
{
	public delegate void GenericModalResult(int buttonPressed);

	public const int CLOSE_BUTTON = 0;
	public const int MAIN_BUTTON = 1;
	public const int SECONDARY_BUTTON = 2;

	public string Title { get; private set; }
	public string Message { get; private set; }
	public string MainButtonText { get; private set; }
	public string SecondaryButtonText { get; private set; }
	public bool ShowCloseButton { get; private set; }
	public bool Horizontal { get; private set; }

	private GenericModalResult callback;
	private bool temporary;

	/// <summary>
	/// The buttons are side by side unless horizontal is false, which stacks them.
	/// </summary>
	public static GenericModalController CreateTemporary(string title, string message, GenericModalResult callback = null, string mainButtonText = "OK", string secondaryButtonText = null, bool showCloseButton = true, bool horizontal = true)
	{
		GenericModalController modal = new GameObject("GenericModal").AddComponent<GenericModalController>();
		modal.temporary = true;
		modal.Horizontal = horizontal;
		modal.Init(title, message, callback, mainButtonText, secondaryButtonText, showCloseButton);
		modal.Show();
		return modal;
	}

	public void Init(string title, string message, GenericModalResult callback, string mainButtonText, string secondaryButtonText = null, bool showCloseButton = true)
	{
		Title = Localize(title);
		Message = Localize(message);
		MainButtonText = Localize(mainButtonText);
		SecondaryButtonText = string.IsNullOrEmpty(secondaryButtonText) ? null : Localize(secondaryButtonText);
		ShowCloseButton = showCloseButton;
		this.callback = callback;
	}

	private static string Localize(string textId)
	{
		ILocalizationManager localization = Singleton<GeneralManager>.Instance.LocalizationManager;
		return localization != null && !string.IsNullOrEmpty(textId) ? localization.getLocalizedText(textId) : textId;
	}

	/// <summary>
	/// Back is the close button.
	/// </summary>
	public override bool OnBackButtonPressed()
	{
		OnButtonPressed(CLOSE_BUTTON);
		return true;
	}

	/// <summary>
	/// Called by the modal's buttons.
	/// </summary>
	public void OnButtonPressed(int button)
	{
		if (button == SECONDARY_BUTTON && SecondaryButtonText == null || button == CLOSE_BUTTON && !ShowCloseButton)
		{
			return;
		}
		GenericModalResult result = callback;
		callback = null;
		Close();
		if (temporary)
		{
			Destroy(gameObject);
		}
		if (result != null)
		{
			result(button);
		}
	}
}
