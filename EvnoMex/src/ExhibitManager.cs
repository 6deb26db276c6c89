using UnityEngine;

/// <summary>
/// On an exhibit: an exhibit grows by its upgrades, so expanding it starts the next one.
/// </summary>
public class ExhibitManager : MonoBehaviour
{
	public void Expand()
	{
		GetComponent<ExhibitState>().Upgrade();
	}
}
