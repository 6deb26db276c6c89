/*
 * Keeps at most one info bubble open on the HUD. ShowBubble closes whatever bubble is open,
 * activates the one chosen by number and raises the static OnInfoBubbleActivated event. Touching,
 * panning or zooming the world map, or any window showing, closes the bubble again. The
 * subscriptions made in Start are removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoBubblesController : MonoBehaviour {

	public enum InfoBubble {
		PLAYER_LEVEL,
		MUSEUM_VALUE,
		TICKETS,
		RESOURCES,
		REGULAR_CAPACITY
	}

	//Events
	public delegate void InfoBubbleActivated();
	public static event InfoBubbleActivated OnInfoBubbleActivated;

	public GameObject playerLevel;
	public GameObject museumValue;
	public GameObject tickets;
	public GameObject resources;
	public GameObject regularCapacity;
	private GameObject currentBubble;


	void Start()
	{
		currentBubble = null;
		WorldmapControls.OnWorldmapTouch += CloseBubble;
		WorldmapControls.OnWorldmapZoom += OnWorldmapZoom;
		WorldmapControls.OnWorldmapPan += CloseBubble;
		WindowController.OnWindowShow += OnWindowShow;
	}

	void OnDestroy()
	{
		WorldmapControls.OnWorldmapTouch -= CloseBubble;
		WorldmapControls.OnWorldmapPan -= CloseBubble;
		WorldmapControls.OnWorldmapZoom -= OnWorldmapZoom;
		WindowController.OnWindowShow -= OnWindowShow;
	}

	public void Init(IDialogModalManager dialogModalManager)
	{
		// Only the tickets bubble receives the modal manager, and only when it carries a
		// TicketsInfoBubbleController.
		TicketsInfoBubbleController ticketsInfo = tickets.GetComponent<TicketsInfoBubbleController> ();
		if (ticketsInfo != null) {
			ticketsInfo.Init (dialogModalManager);
		}
	}

	/// <summary>
	/// The int is cast to InfoBubble, so values follow the enum order: 2 opens tickets and 4 opens
	/// regular capacity, while any other number only closes the current bubble.
	/// </summary>
	public void ShowBubble(int infoBubble)
	{
		if (currentBubble != null) {
			currentBubble.SetActive(false);
			currentBubble = null;
		}
		switch ((InfoBubble) infoBubble) {
			case InfoBubble.PLAYER_LEVEL:
				currentBubble = playerLevel;
				break;
			case InfoBubble.MUSEUM_VALUE:
				currentBubble = museumValue;
				break;
			case InfoBubble.TICKETS:
				currentBubble = tickets;
				break;
			case InfoBubble.RESOURCES:
				currentBubble = resources;
				break;
			case InfoBubble.REGULAR_CAPACITY:
				currentBubble = regularCapacity;
				break;
		}
		if (currentBubble != null)
		{
			// A Button is added when missing so tapping the bubble closes it. The listener is
			// added once, however often the bubble is shown.
			Button button = currentBubble.GetComponent<Button>();
			if (button == null)
			{
				button = currentBubble.AddComponent<Button>();
			}
			button.onClick.RemoveListener(CloseBubble);
			button.onClick.AddListener(CloseBubble);
			currentBubble.SetActive (true);
			if (OnInfoBubbleActivated != null) {
				OnInfoBubbleActivated ();
			}
		}
	}

	private void OnWindowShow (WindowController window) {
		CloseBubble ();
	}

	public void CloseBubble()
	{
		if (currentBubble != null) {
			currentBubble.SetActive (false);
			currentBubble = null;
		}
	}

	/// <summary>
	/// Both zoom values are ignored; any zoom closes the bubble.
	/// </summary>
	private void OnWorldmapZoom (float globalZoom, float islandZoom) {
		CloseBubble ();
	}
}
