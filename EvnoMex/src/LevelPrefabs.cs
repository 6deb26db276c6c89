/*
 * Holds the level HUD and LevelTouchscriptPrefab prefab references, assigned in the editor.
 */
using UnityEngine;

public class LevelPrefabs : MonoBehaviour
{
	public GameObject LevelHUDPrefab;
	public GameObject LevelTouchscriptPrefab;
}
