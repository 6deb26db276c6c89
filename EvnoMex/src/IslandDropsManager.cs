using System.Collections.Generic;
using PBGame;
using UnityEngine;

/// <summary>
/// The drops lying on one island; the world drops manager holds one per island. New drops lie at this
/// object's position; each drop is shown there as a copy of dropPrefab under this object, and tapping it
/// opens the gift window for it.
/// </summary>
public class IslandDropsManager : MonoBehaviour
{
	/// <summary>
	/// The island the drops lie on; empty for the museum's own grounds.
	/// </summary>
	public string islandUid;
	public GameObject dropPrefab;

	private Dictionary<GameObject, PBWorldDrop> shownDrops = new Dictionary<GameObject, PBWorldDrop>();

	public int DropCount
	{
		get { return shownDrops.Count; }
	}

	/// <summary>
	/// Lays a new drop on this island and shows it.
	/// </summary>
	public void PlaceDrop(PBWorldDrop drop)
	{
		Vector3 position = transform.position;
		drop.IslandUId = islandUid;
		drop.Position = new List<float> { position.x, position.y, position.z };
		ShowDrop(drop);
	}

	public void ShowDrop(PBWorldDrop drop)
	{
		Vector3 position = new Vector3(drop.Position[0], drop.Position[1], drop.Position[2]);
		GameObject dropObject = (GameObject)Instantiate(dropPrefab, position, Quaternion.identity);
		dropObject.transform.SetParent(transform, true);
		shownDrops[dropObject] = drop;
	}

	public void HideDrop(PBWorldDrop drop)
	{
		foreach (KeyValuePair<GameObject, PBWorldDrop> shown in shownDrops)
		{
			if (shown.Value == drop)
			{
				Destroy(shown.Key);
				shownDrops.Remove(shown.Key);
				return;
			}
		}
	}

	/// <summary>
	/// Whether what a tap hit is one of this island's drops.
	/// </summary>
	public bool HoldsDrop(Transform hit)
	{
		return DropAt(hit) != null;
	}

	public void TouchDrop(Transform hit)
	{
		DialogModalManager.instance.ShowGiftModal(DropAt(hit));
	}

	private PBWorldDrop DropAt(Transform hit)
	{
		for (Transform part = hit; part != null && part != transform; part = part.parent)
		{
			PBWorldDrop drop;
			if (shownDrops.TryGetValue(part.gameObject, out drop))
			{
				return drop;
			}
		}
		return null;
	}
}
