/// <summary>
/// Opens the game's modal windows.
/// </summary>
public interface IDialogModalManager
{
	void ShowHud();
	void HideHud();
	void ShowUpgradeModal(IBuildingState buildingState);
	void ShowAlbumCollection(string exhibitUid, string animalUid = null, int slotIdx = 0);
	void ShowLevelSelectionModal(string exhibitUid, string levelUid = "");
	void ShowNoMoreCurrencyModal(PBConfig.Price price, NotEnoughController.ResourcePurchasedCallback callback, string itemUid = "");
	void ShowNoMoreWorkers(string buildingName);
	void ShowExplorerVisitModal(ExplorerState explorerState);
	void ShowExplorerFavoritesModal(ExplorerState explorerState);
	void ShowLabMenu(Lab lab, string cameraUid = null);
	void ShowPremiumIAPModal(string source = "", string category = null);
	void ShowPremiumConfirmation(long price, PremiumConfirmationController.ConfirmCallback okCallback = null, PremiumConfirmationController.CancelCallback cancelCallback = null);
}
