/// <summary>
/// Setter through which a component receives its Dialog.
/// </summary>
public interface IDialogRequired
{
	void SetDialog(Dialog dialog);
}
