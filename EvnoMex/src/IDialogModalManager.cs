/// <summary>
/// Opens the game's modal windows.
/// </summary>
public interface IDialogModalManager
{
	void ShowHud();
	void HideHud();
	/// <summary>
	/// Takes the building's state interface, which carries the upgrade level, time and price a
	/// modal could show.
	/// </summary>
	void ShowUpgradeModal(IBuildingState buildingState);
	void ShowAlbumCollection(string exhibitUid, string animalUid = null, int slotIdx = 0);
	void ShowLevelSelectionModal(string exhibitUid, string levelUid = "");
	/// <summary>
	/// The callback's delegate type is declared by NotEnoughController; itemUid defaults to an
	/// empty string.
	/// </summary>
	void ShowNoMoreCurrencyModal(PBConfig.Price price, NotEnoughController.ResourcePurchasedCallback callback, string itemUid = "");
	void ShowNoMoreWorkers(string buildingName);
	void ShowExplorerVisitModal(ExplorerState explorerState);
	void ShowExplorerFavoritesModal(ExplorerState explorerState);
	void ShowLabMenu(Lab lab, string cameraUid = null);
	void ShowPremiumIAPModal(string source = "", string category = null);
	void ShowSettingsModal();
	void ShowDebugMapModal();
	void ShowMarketModal();
	void ShowAksFriendsModal();
	void ShowFriendsModal();
	void ShowInboxModal();
	void ShowSocialLoginModal();
	void ShowSocialSetupProfileModal();
	void ShowSocialLeaderboardModal();
	void ShowAchievementsModal(string achievementId = null);
	void ShowDailySnapModal(string source = "HUD");
	void ShowPopcornModal();
	/// <summary>
	/// enqueue defaults to true; LevelUpController, the level-up window, marks the level-up as
	/// displayed when it is shown.
	/// </summary>
	void ShowLevelUpModal(PBConfig.PlayerLevelConfig playerLevelConfig, bool enqueue = true);
	void ShowSocialGiftsModal(PBGame.PBGift gift);
	void ShowSocialInviteFriendsModal();
	/// <summary>
	/// Both callbacks are optional; their delegate types are declared by
	/// PremiumConfirmationController.
	/// </summary>
	void ShowPremiumConfirmation(long price, PremiumConfirmationController.ConfirmCallback okCallback = null, PremiumConfirmationController.CancelCallback cancelCallback = null);
}
