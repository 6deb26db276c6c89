/*
 * Reports this GameObject as the fullscreen menu when OnScreenFullyBlocked is called.
 */
using UnityEngine;
using TouchScript.Gestures;

public class CollectionControllerAnimation : MonoBehaviour {
	public void OnScreenFullyBlocked () {
		WorldCameraDisableOnFullscreen.SetFullscreenMenu(gameObject);
	}
}
