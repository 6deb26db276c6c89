/*
 * Store window that lists purchasable items grouped by category. On show it rebuilds the category
 * buttons and picks a selected category. Once the IAP manager is ready, it fills the product grid
 * through a coroutine that adds one cell at a time. Category taps call OnChangeCategory, which
 * restarts the fill for the new category, and product taps go straight to the manager's purchase
 * call. SetCategory must be called before OnShow to preselect a category; OnClose clears that
 * choice again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PBConfig;

public class IAPController : WindowController {
	public GameObject cellPrefab;
	public GameObject catCellPrefab;
	public GameObject grid;
	public GameObject categoriesGrid;
	public LocalizedText titleText;

	private IAPManager iapManager;
	private IDictionary<string, IAPConfig> iapConfigs;
	private IList<IAPCategoryConfig> iapCategories;
	private IAPCategoryConfig selectedCategory;
	private string initialCategory;
	public float initialCellDisplayDelay = 0.1f;
	public float cellDisplayDelay = 0.02f;
	public IAPManager.IAPType IAPType { get; set; }

	private void Awake() {
		iapManager = GeneralManager.Instance.IAPManager;
		iapConfigs = iapManager.GetPlatformIAPConfigs ();
		iapCategories = iapManager.GetAllCategories ();
	}

	/// <summary>
	/// If the store is not ready, the categories are shown and the refresh is deferred to the ready
	/// event. OnClose and OnDestroy remove that handler.
	/// </summary>
	public override void OnShow() {
		if (iapManager.Ready) {
			UpdateCategories ();
			RefreshScreen ();
		} else {
			UpdateCategories ();
			iapManager.OnIAPManagerReady += RefreshScreen;
		}
	}

	public void SetCategory(string category)
	{
		if (!string.IsNullOrEmpty (category))
		{
			initialCategory = category;
		}
	}


	private void RefreshScreen() {
		StopAllCoroutines ();
		// Relies on UpdateCategories having chosen selectedCategory. StopAllCoroutines comes first
		// so that an unfinished fill for the previous category cannot keep adding cells to the
		// grid.
		titleText.SetTextId (selectedCategory.Title);
		ClearCells ();
		StartCoroutine(PopulateCells ());
	}

	private void UpdateCategories()
	{
		// Clean
		foreach( Transform child in categoriesGrid.transform)
		{
			GameObject.Destroy(child.gameObject);
		}
		selectedCategory = null;
		categoriesGrid.SetActive (false);
		int categoriesCount = 0;
		foreach( IAPCategoryConfig category in iapCategories)
		{
			if (!category.Visible) {
				continue;
			}
			categoriesCount++;
			// A visible category matching initialCategory replaces the current choice; otherwise
			// the ?? keeps the first visible one. With visible A, B, C and initialCategory B, the
			// choice goes A, then B, and C leaves it at B.
			if (initialCategory != null && category.Uid.Equals (initialCategory)) {
				selectedCategory = category;
			}
			selectedCategory = selectedCategory ?? category;
			GameObject categoryObj = (GameObject)Instantiate(catCellPrefab);
			categoryObj.transform.SetParent(categoriesGrid.transform,false);
			IAPCategoryCell categoryController = categoryObj.GetComponent<IAPCategoryCell>();
			categoryController.Init(category);
			categoryController.OnSelected += OnChangeCategory;
		}
		if (categoriesCount > 1) {
			//Enable if we have at least two elements
			categoriesGrid.SetActive (true);
		}
	}

	/// <summary>
	/// Maps a cell position to a grid slot: with two items they go to slots 0 and 3, a single item
	/// goes to slot 1, and otherwise the index is unchanged.
	/// </summary>
	int GetCellIndexFor (int i, int total) {
		if (total == 2)
			return i*3;
		if (total == 1)
			return 1;
		return i;
	}

	private IEnumerator PopulateCells() {
		yield return new WaitForSeconds(initialCellDisplayDelay);

		foreach (PurchasableItem item in iapManager.GetPurchasableItems(selectedCategory.Uid)) {
			// Every purchasable item id must have an entry in the platform configs loaded in
			// Awake; hidden configs are skipped without a delay.
			IAPConfig iapConfig = iapConfigs [item.Id];
			if (!iapConfig.Visible) {
				continue;
			}
			GameObject cellInstance = (GameObject)Instantiate (cellPrefab);
			cellInstance.transform.SetParent (grid.transform, false);

			IAPCellController cellController = cellInstance.GetComponent<IAPCellController> ();
			// A null localized price falls back to the placeholder string, so the price label
			// still has text to split.
			cellController.Init (item.LocalId, item.localizedTitle, item.localizedDescription, item.localizedPriceString ?? "$ 0.01",
				item.priceInLocalCurrency, iapConfig.Amount, iapConfig.Icon, (IAPManager.IAPType)iapConfig.Type);
			if (!string.IsNullOrEmpty (iapConfig.DiscountOfId)) {
				PurchasableItem discountItem = iapManager.GetPurchasableItemByConfigId (iapConfig.DiscountOfId);
				if (discountItem != null) {
					cellController.SetDiscountPrice (discountItem.localizedPriceString ?? "$ 0.01", discountItem.priceInLocalCurrency);
				}
			}
			if (!string.IsNullOrEmpty (iapConfig.SaleBadgeText)) {
				cellController.SetSaleBadge (iapConfig.SaleBadgeText);
			}
			if (!string.IsNullOrEmpty (iapConfig.DealBadgeText)) {
				cellController.SetRibbonBadge (iapConfig.DealBadgeText);
			}
			cellController.OnPurchase += OnPurchase;

			// The pause after each added cell makes the cells appear one after another.
			yield return new WaitForSeconds(cellDisplayDelay);
		}
	}

	private void OnDestroy() {
		iapManager.OnIAPManagerReady -= RefreshScreen;
		iapManager = null;
		initialCategory = null;
		CleanResources ();
	}

	public void CleanResources(){
		cellPrefab = null;
		catCellPrefab = null;
	}

	public override void OnClose() {

		//Destroy childs when closing the window is also nice, and fixes a lot of bugs :D
		selectedCategory = null;
		initialCategory = null;
		iapManager.OnIAPManagerReady -= RefreshScreen;
		ClearCells ();
	}

	private void ClearCells () {
		foreach (Transform child in grid.transform) {
			GameObject.Destroy (child.gameObject);
		}	
	}

	public void OnPurchase(string id) {
		iapManager.InitiatePurchase(id);
	}

	public void OnChangeCategory (IAPCategoryConfig category) {
		this.selectedCategory = category;
		RefreshScreen ();
	}
}
