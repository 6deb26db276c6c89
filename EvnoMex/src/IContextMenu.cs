/// <summary>
/// A building's context menu, shown once the camera has focused on the building.
/// </summary>
public interface IContextMenu
{
	void Show();
	void Close();
}
