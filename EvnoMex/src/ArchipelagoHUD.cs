using UnityEngine;

/// <summary>
/// The HUD of the archipelago view.
/// </summary>
public class ArchipelagoHUD : MonoBehaviour
{
}
