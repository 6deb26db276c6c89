using System.Collections;
using UnityEngine;
using TouchScript.Gestures;

/// <summary>
/// The world map's camera controls, beside the map's tap and transform gestures. The map opens in
/// startMode's view. In the island view every tap is an interaction with the map: a tap on a
/// building touches the building, a tap on a drop opens it, a tap anywhere else is a touch of the
/// map itself. In the archipelago view a tap on an island (what the tap's ray hits) focuses the
/// camera on it and returns to the island view, where the HUD's map button shows again. Dragging
/// pans the camera, so the ground under the touches follows them; pinching zooms it between
/// minZoomDistance and maxZoomDistance. Asked to focus on a
/// position, the camera moves there, keeping its rotation, to look at it from focusDistance away;
/// the caller's callback runs on the next frame.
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

	/// <summary>
	/// The nearest and farthest the camera zooms to from what it looks at.
	/// </summary>
	public float minZoomDistance = 20;
	public float maxZoomDistance = 200;

	private TapGesture tapGesture;
	private ScreenTransformGesture transformGesture;
	private MuseumHUD hud;
	private bool isInArchipelagoView;
	private float distance;

	void Awake()
	{
		distance = focusDistance;
		tapGesture = GetComponent<TapGesture>();
		tapGesture.Tapped += OnTapped;
		transformGesture = GetComponent<ScreenTransformGesture>();
		transformGesture.TransformStarted += OnTransformStarted;
		transformGesture.Transformed += OnTransformed;
		transformGesture.TransformCompleted += OnTransformCompleted;
		NotificationCenter.OnCameraFocus += OnCameraFocus;
	}

	void Start()
	{
		if (startMode == StartMode.ArchipelagoView)
		{
			ChangeToArchipelagoView();
		}
		else
		{
			ChangeToIslandView();
		}
	}

	void OnDestroy()
	{
		tapGesture.Tapped -= OnTapped;
		transformGesture.TransformStarted -= OnTransformStarted;
		transformGesture.Transformed -= OnTransformed;
		transformGesture.TransformCompleted -= OnTransformCompleted;
		NotificationCenter.OnCameraFocus -= OnCameraFocus;
	}

	private void OnTapped(object sender, System.EventArgs e)
	{
		Ray ray = Camera.main.ScreenPointToRay(tapGesture.ScreenPosition);
		RaycastHit hit;
		bool isHit = Physics.Raycast(ray.origin, ray.direction, out hit);
		if (isInArchipelagoView)
		{
			if (isHit)
			{
				OnCameraFocus(hit.transform.position, null);
				ChangeToIslandView();
			}
			return;
		}
		if (OnWorldmapInteract != null)
		{
			OnWorldmapInteract();
		}
		BuildingState building = isHit ? hit.transform.GetComponentInParent<BuildingState>() : null;
		IslandDropsManager islandDrops = building == null && isHit ? hit.transform.GetComponentInParent<IslandDropsManager>() : null;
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
		isInArchipelagoView = true;
		if (OnAchipelagoView != null)
		{
			OnAchipelagoView();
		}
	}

	private void ChangeToIslandView()
	{
		isInArchipelagoView = false;
		if (hud != null)
		{
			hud.SetMapButtonState(true);
		}
		if (OnIslandView != null)
		{
			OnIslandView();
		}
	}

	private void OnTransformStarted(object sender, System.EventArgs e)
	{
		if (OnWorldmapPanBegan != null)
		{
			OnWorldmapPanBegan();
		}
	}

	private void OnTransformed(object sender, System.EventArgs e)
	{
		Camera camera = Camera.main;
		Transform cameraTransform = camera.transform;
		Vector3 delta = transformGesture.DeltaPosition;
		if (delta != Vector3.zero)
		{
			// A screen pixel spans this much of the plane the camera looks at.
			float unit = 2f * distance * Mathf.Tan(camera.fieldOfView * Mathf.Deg2Rad / 2f) / Screen.height;
			cameraTransform.position -= (cameraTransform.right * delta.x + cameraTransform.up * delta.y) * unit;
			if (OnWorldmapPan != null)
			{
				OnWorldmapPan();
			}
		}
		if (transformGesture.DeltaScale != 1f)
		{
			float zoomed = Mathf.Clamp(distance / transformGesture.DeltaScale, minZoomDistance, maxZoomDistance);
			cameraTransform.position += cameraTransform.forward * (distance - zoomed);
			distance = zoomed;
			// The global share runs over the whole zoom range, the island share from focusDistance in
			// to the nearest; each is 0 at its far end and 1 at the nearest.
			if (OnWorldmapZoom != null)
			{
				OnWorldmapZoom((maxZoomDistance - distance) / (maxZoomDistance - minZoomDistance), Mathf.Clamp01((focusDistance - distance) / (focusDistance - minZoomDistance)));
			}
		}
	}

	private void OnTransformCompleted(object sender, System.EventArgs e)
	{
		if (OnWorldmapPanEnded != null)
		{
			OnWorldmapPanEnded();
		}
	}

	private void OnCameraFocus(Vector3 position, NotificationCenter.CameraFocusCallback callback)
	{
		Transform cameraTransform = Camera.main.transform;
		distance = focusDistance;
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
