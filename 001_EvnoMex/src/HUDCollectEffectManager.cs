using UnityEngine;

/// <summary>
/// Holds the HUD's collect effects.
/// </summary>
public class HUDCollectEffectManager : MonoBehaviour
{
	public static HUDCollectEffectManager instance;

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
}
