/// <summary>
/// Setter through which a component receives the context menu manager.
/// </summary>
public interface IContextMenuManagerRequired
{
	void SetContextMenuManager(IContextMenuManager contextManager);
}
