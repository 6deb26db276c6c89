/// <summary>
/// A window the dialog modal manager creates: it hands itself on when the window is made.
/// </summary>
public interface IWindow
{
	void SetDialogModalManager(IDialogModalManager dialogModalManager);
}
