using UnityEngine.UI;

/// <summary>
/// The window that asks the player to confirm spending premium currency. Back cancels.
/// </summary>
public class PremiumConfirmationController : WindowController
{
	public delegate void ConfirmCallback();
	public delegate void CancelCallback();

	public Text priceText;

	private ConfirmCallback okCallback;
	private CancelCallback cancelCallback;

	public void SetPrice(long price)
	{
		priceText.text = price.ToString("#,##0");
	}

	public void SetCallback(ConfirmCallback okCallback, CancelCallback cancelCallback)
	{
		this.okCallback = okCallback;
		this.cancelCallback = cancelCallback;
	}

	/// <summary>
	/// Called by the confirm button.
	/// </summary>
	public void OnConfirmButtonClicked()
	{
		ConfirmCallback confirmed = okCallback;
		Close();
		if (confirmed != null)
		{
			confirmed();
		}
	}

	/// <summary>
	/// Called by the cancel button.
	/// </summary>
	public void OnCancelButtonClicked()
	{
		CancelCallback cancelled = cancelCallback;
		Close();
		if (cancelled != null)
		{
			cancelled();
		}
	}

	public override bool OnBackButtonPressed()
	{
		OnCancelButtonClicked();
		return true;
	}
}
