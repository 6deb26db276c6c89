/*
 * Interface that shows a building's context menu prefab at a position, or closes it.
 */
using UnityEngine;

public interface IContextMenuManager
{
	void Show(string prefabName, Vector3 position, BuildingState entity);
	void CloseContextMenu();
}
