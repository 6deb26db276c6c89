using UnityEngine;

/// <summary>
/// Base of the game's windows. Show activates the window and tells every listener; Close hides it.
/// The dialog modal manager hands itself on when it creates the window. The back button closes a
/// window unless it handles back itself.
/// </summary>
public class WindowController : MonoBehaviour, IWindow
{
	public delegate void WindowShow(WindowController window);
	public static event WindowShow OnWindowShow;

	public delegate void WindowClose();
	public event WindowClose OnWindowClose;

	protected IDialogModalManager dialogModalManager;

	public virtual void SetDialogModalManager(IDialogModalManager dialogModalManager)
	{
		this.dialogModalManager = dialogModalManager;
	}

	public void Show()
	{
		gameObject.SetActive(true);
		OnShow();
		if (OnWindowShow != null)
		{
			OnWindowShow(this);
		}
	}

	public void Close()
	{
		OnClose();
		gameObject.SetActive(false);
		if (OnWindowClose != null)
		{
			OnWindowClose();
		}
	}

	/// <summary>
	/// Whether the back press was handled here.
	/// </summary>
	public virtual bool OnBackButtonPressed()
	{
		Close();
		return true;
	}

	/// <summary>
	/// Whether a touch outside the window closes it.
	/// </summary>
	protected virtual bool ShouldCloseWhenTouchingOutside()
	{
		return true;
	}

	public virtual void OnShow()
	{
	}

	public virtual void OnClose()
	{
	}
}
