/// <summary>
/// Setter through which a component receives the dialog modal manager.
/// </summary>
public interface IDialogModalManagerRequired
{
	void SetDialogModalManager(IDialogModalManager manager);
}
