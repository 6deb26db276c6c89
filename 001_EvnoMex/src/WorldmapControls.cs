using System.Collections;
using UnityEngine;
using TouchScript.Gestures;

/// <summary>
/// The world map's camera controls, beside the map's tap gesture. Every tap is an interaction with
/// the map: a tap on a building touches the building, a tap anywhere else is a touch of the map
/// itself. Asked to focus on a position, the camera moves there, keeping its rotation, to look at
/// it from focusDistance away; the caller's callback runs on the next frame.
/// </summary>
public class WorldmapControls : MonoBehaviour
{
	public enum StartMode
	{
		MuseumView,
		ArchipelagoView
	}

	/// <summary>
	/// The view the world map opens in when the world scene starts.
	/// </summary>
	public static StartMode startMode = StartMode.MuseumView;

	public delegate void WorldmapEvent();
	public static event WorldmapEvent OnWorldmapTouch;
	public static event WorldmapEvent OnWorldmapInteract;
	public static event WorldmapEvent OnWorldmapPan;
	public static event WorldmapEvent OnWorldmapPanBegan;
	public static event WorldmapEvent OnWorldmapPanEnded;
	public static event WorldmapEvent OnAchipelagoView;
	public static event WorldmapEvent OnIslandView;

	public delegate void WorldmapZoom(float globalZoom, float islandZoom);
	public static event WorldmapZoom OnWorldmapZoom;

	public float focusDistance = 60;

	private TapGesture tapGesture;
	private MuseumHUD hud;

	void Awake()
	{
		tapGesture = GetComponent<TapGesture>();
		tapGesture.Tapped += OnTapped;
		NotificationCenter.OnCameraFocus += OnCameraFocus;
	}

	void OnDestroy()
	{
		tapGesture.Tapped -= OnTapped;
		NotificationCenter.OnCameraFocus -= OnCameraFocus;
	}

	private void OnTapped(object sender, System.EventArgs e)
	{
		if (OnWorldmapInteract != null)
		{
			OnWorldmapInteract();
		}
		Ray ray = Camera.main.ScreenPointToRay(tapGesture.ScreenPosition);
		RaycastHit hit;
		BuildingState building = Physics.Raycast(ray.origin, ray.direction, out hit) ? hit.transform.GetComponentInParent<BuildingState>() : null;
		IslandDropsManager islandDrops = building == null && hit.transform != null ? hit.transform.GetComponentInParent<IslandDropsManager>() : null;
		if (building != null)
		{
			building.Touch();
		}
		else if (islandDrops != null && islandDrops.HoldsDrop(hit.transform))
		{
			islandDrops.TouchDrop(hit.transform);
		}
		else if (OnWorldmapTouch != null)
		{
			OnWorldmapTouch();
		}
	}

	public void SetHUD(MuseumHUD hud)
	{
		this.hud = hud;
	}

	/// <summary>
	/// Leaves the island for the archipelago's view.
	/// </summary>
	public void ChangeToArchipelagoView()
	{
		if (OnAchipelagoView != null)
		{
			OnAchipelagoView();
		}
	}

	private void OnCameraFocus(Vector3 position, NotificationCenter.CameraFocusCallback callback)
	{
		Transform cameraTransform = Camera.main.transform;
		cameraTransform.position = position - cameraTransform.forward * focusDistance;
		StartCoroutine(AfterFocus(callback));
	}

	private IEnumerator AfterFocus(NotificationCenter.CameraFocusCallback callback)
	{
		yield return null;
		if (callback != null)
		{
			callback();
		}
	}
}
