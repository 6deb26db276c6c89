using UnityEngine;

/// <summary>
/// Holds the resources flying to the HUD: each flies as an active child of this object.
/// </summary>
public class HUDFlyingResourceManager : MonoBehaviour
{
	public static HUDFlyingResourceManager instance;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	public static bool IsAnimating()
	{
		if (instance == null)
		{
			return false;
		}
		for (int i = 0; i < instance.transform.childCount; i++)
		{
			if (instance.transform.GetChild(i).gameObject.activeSelf)
			{
				return true;
			}
		}
		return false;
	}
}
