using UnityEngine;

/// <summary>
/// On the world camera: the camera stops drawing while a menu covering the whole screen is shown,
/// and draws again once that menu is hidden or gone.
/// </summary>
public class WorldCameraDisableOnFullscreen : MonoBehaviour
{
	private static GameObject fullscreenMenu;

	public static void SetFullscreenMenu(GameObject menu)
	{
		fullscreenMenu = menu;
	}

	private void LateUpdate()
	{
		GetComponent<Camera>().enabled = fullscreenMenu == null || !fullscreenMenu.activeInHierarchy;
	}
}
