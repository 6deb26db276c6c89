using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A horizontal list of cells under content, laid out in a row cellWidth apart.
/// </summary>
public class HorizontalCullingCellList : MonoBehaviour
{
	public Transform content;
	public float cellWidth = 200f;

	private List<GameObject> cells = new List<GameObject>();

	public void AddCell(GameObject cell)
	{
		cell.transform.SetParent(content, false);
		RectTransform rectTransform = cell.transform as RectTransform;
		if (rectTransform != null)
		{
			rectTransform.anchoredPosition = new Vector2(cells.Count * cellWidth, 0);
		}
		cells.Add(cell);
	}

	public List<GameObject> GetCells()
	{
		return cells;
	}

	public void ClearCells()
	{
		foreach (GameObject cell in cells)
		{
			Destroy(cell);
		}
		cells.Clear();
	}
}
