/*
 * Opens one building context menu at a time and keeps one instance per prefab name in a pool. Show
 * closes the current menu, then either loads and wires a new instance or reuses the pooled one. It
 * hides that instance and asks the camera to focus on the position. Only the focus callback
 * actually shows the menu and raises OnContextMenuOpened. Map interaction and info bubble
 * activation close the current menu through static events, which Awake subscribes to and OnDestroy
 * removes.
 */
using UnityEngine;
using System.Collections.Generic;

public class ContextMenuManager : MonoBehaviour, IContextMenuManager, IDialogModalManagerRequired {

	private IContextMenu currentContext;
	private GameObject currentContextGameObject;
	private Dictionary<string, GameObject> poolContextMenus;

	private IDialogModalManager dialogModalManager;

	// EVENT TYPES
	//////////////
	public delegate void ContextMenuOpened();
	public static event ContextMenuOpened OnContextMenuOpened;

	// LIFE CYCLE METHODS
	/////////////////////
	private void Awake() {
		poolContextMenus = new Dictionary<string, GameObject>();

		WorldmapControls.OnWorldmapInteract += OnWorldmapInteract;
		InfoBubblesController.OnInfoBubbleActivated += CloseContextMenu;
	}

	private void OnDestroy() {
		WorldmapControls.OnWorldmapInteract -= OnWorldmapInteract;
		InfoBubblesController.OnInfoBubbleActivated -= CloseContextMenu;

		this.poolContextMenus.Clear();
		this.poolContextMenus = null;

		this.currentContextGameObject = null;

		this.currentContext = null;
	}

	public void SetDialogModalManager(IDialogModalManager manager) {
		this.dialogModalManager = manager;
	}

	// SETUP METHODS
	////////////////
	public void CloseContextMenu()
	{
		if (currentContext != null) {
			currentContext.Close();
		}
	}

	// CALLER METHODS 
	//////////////////
	public void Show(string prefabName, Vector3 position, BuildingState entity){

		GameObject go = this.Show (prefabName, position);
		// The prefab's root must carry a ContextMenuController, because the cast result is used
		// without a null check.
		ContextMenuController controller = go.GetComponent (typeof(ContextMenuController)) as ContextMenuController;

		// Hides the tooltips
		entity.DisableTooltips();

		// The menu's Close and OnCloseButton turn back on the tooltips disabled just above.
		controller.SetBuildingState(entity);
	}


	public GameObject GetCurrentGameObject(){
		// Returns null when no menu has been opened yet or the last one is inactive, for example
		// after Close.
		if(currentContextGameObject == null || !currentContextGameObject.activeInHierarchy){
			return null;
		}
		return currentContextGameObject; 
	}

	// SETUP POP UP OPEN METHODS ############################
	// DISPLAY CONTEXTUAL POPUP ACCORDING TO SELECTED TYPE
	private GameObject Show(string prefabName, Vector3 position) {
		
		// Closing first keeps a single menu open; the previous controller unsubscribes and
		// restores its building's tooltips.
		CloseContextMenu();

		GameObject go;
		// The pool key is the resource path, so each prefab is instantiated and wired once, then
		// reused on later opens.
		if (!poolContextMenus.ContainsKey(prefabName)) {
			GameObject prefab = (GameObject)Resources.Load(prefabName);

			// Initiates the contextual pop up
			go = Instantiate(prefab, Vector3.zero, Quaternion.identity);
			go.transform.SetParent(transform, false);

			currentContext = go.GetComponent(typeof(IContextMenu)) as IContextMenu;

			IContextMenuManagerRequired ctxManagerRequired = go.GetComponent(typeof(IContextMenuManagerRequired)) as IContextMenuManagerRequired;
			// The prefab must implement both injection interfaces; the GetComponent results are
			// used without null checks.
			ctxManagerRequired.SetContextMenuManager(this);
			
			IDialogModalManagerRequired dialogModalManagerRequired = go.GetComponent(typeof(IDialogModalManagerRequired)) as IDialogModalManagerRequired;
			dialogModalManagerRequired.SetDialogModalManager(dialogModalManager);

			poolContextMenus[prefabName] = go;
		} else {
			go = poolContextMenus[prefabName];
			currentContext = go.GetComponent(typeof(IContextMenu)) as IContextMenu;
		}

		// The menu stays hidden until the camera focus completes; the controller's Show activates
		// it again.
		go.SetActive(false);

		currentContextGameObject = go;
		// OnCameraFocus is passed as the callback that finally shows the menu.
		NotificationCenter.TriggerOnCameraFocus(position, OnCameraFocus);

		return go;
	}
	
	private void OnCameraFocus() {
		currentContext.Show();

		if (OnContextMenuOpened != null) {
			OnContextMenuOpened();
		}
	}

	private void OnWorldmapInteract() {
		CloseContextMenu();

	}

}
