using UnityEngine;

/// <summary>
/// The drops lying on one island; the world drops manager holds one per island.
/// </summary>
public class IslandDropsManager : MonoBehaviour
{
}
