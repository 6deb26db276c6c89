/*
 * Drives the album, item reward, store and building upgrade windows end to end. Each test loads
 * config tables into Server as JSON rows, starts the game and opens one window, either through the
 * dialog modal manager or by building it directly. It then runs frames and checks the controllers'
 * widgets and the player's wallet, vault, XP and museum data. Every helper sets its tables before
 * Start. The constructor's World scene runs the world field's setup before ModalScene.Build, which
 * is why OpenUpgradeModal assigns world ahead of Start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PBGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace EvnoMex.Tests
{
	/// <summary>
	/// StartGame and RunFrames come from GameTest.
	/// </summary>
	public class AlbumRewardsStoreUpgradeTests : GameTest
	{
		/// <summary>What happens in the game as the world opens, before its objects wake.</summary>
		Action world;

		/// <summary>
		/// xUnit makes a new instance for each test, so every test registers this World callback. A
		/// test may register World again with its own callback.
		/// </summary>
		public AlbumRewardsStoreUpgradeTests()
		{
			Engine.RegisterScene("World", () =>
			{
				// Only OpenUpgradeModal sets world, to create the museum buildings and scene
				// objects inside the scene build.
				if (world != null)
					world();
				ModalScene.Build();
			});
		}

		/// <summary>Starts the game; the world opens with the dialog modal manager.</summary>
		DialogModalManager Start()
		{
			StartGame();
			// Two frames run between starting and reading DialogModalManager.instance, so the
			// World scene registered in the constructor has been built first.
			RunFrames(2);
			return DialogModalManager.instance;
		}

		/// <summary>
		/// Four slots, the first three visible. Only the first slot has a description, thumbnail,
		/// level and icons (flute and zoom), and the detail panel test reads those.
		/// </summary>
		const string LionSlots = "\"Slots\": [{\"Slot\": 0, \"Visible\": true}, {\"Slot\": 1, \"Visible\": true}, {\"Slot\": 2, \"Visible\": true}, {\"Slot\": 3}], "
			+ "\"SlotTitles\": [\"LION_1\", \"LION_2\", \"LION_3\", \"LION_4\"], \"SlotDescriptions\": [\"LION_1_DESC\"], \"SlotThumbnails\": [\"lion_1\"], "
			+ "\"SlotLevelUids\": [\"savanna\"], \"SlotIcons\": [{\"Icons\": [\"flute\", \"zoom\"]}]";

		/// <summary>
		/// The hall's album: the lion (one picture taken, not seen yet), the zebra (none) and an animal
		/// with no visible slot; the lion's third slot waits for player level 9. The album window is
		/// opened through the dialog modal manager.
		/// </summary>
		CollectionController OpenAlbum()
		{
			// hall_ghost has no visible slot and park_bear belongs to the park exhibit, so the
			// hall's album lists only lion and zebra. Zebra has no AnimalConfig row and no
			// collection data.
			Server.SetTable("CollectionConfig", "{\"hall_lion\": {\"Uid\": \"hall_lion\", \"ExhibitUid\": \"hall\", \"AnimalUid\": \"lion\", \"Order\": 1, \"Description\": \"LION_DESC\", " + LionSlots + "},"
				+ "\"hall_zebra\": {\"Uid\": \"hall_zebra\", \"ExhibitUid\": \"hall\", \"AnimalUid\": \"zebra\", \"Order\": 2, \"Slots\": [{\"Slot\": 0, \"Visible\": true}], \"SlotTitles\": [\"ZEBRA_1\"]},"
				+ "\"hall_ghost\": {\"Uid\": \"hall_ghost\", \"ExhibitUid\": \"hall\", \"AnimalUid\": \"ghost\", \"Order\": 0, \"Slots\": [{\"Slot\": 0}]},"
				+ "\"park_bear\": {\"Uid\": \"park_bear\", \"ExhibitUid\": \"park\", \"AnimalUid\": \"bear\", \"Slots\": [{\"Slot\": 0, \"Visible\": true}]}}");
			Server.SetTable("AnimalConfig", "{\"lion\": {\"Name\": \"ANIMAL_LION\"}}");
			// Locks hall_lion's Level "3", which the test finds on slots[2], behind player level
			// 9. Value_1 fills the {0} of LOCKREASON_PLAYER_DESC, giving "Reach level 9".
			Server.SetTable("LockItemConfig", "{\"l\": {\"Target\": \"hall_lion\", \"TargetType\": 3, \"Level\": \"3\", \"Type\": 0, \"Value_1\": \"9\"}}");
			Server.SetTable("LockReasonConfig", "{\"p\": {\"Uid\": \"PLAYER\", \"Type\": 0}}");
			Server.SetTable("TextConfigEN", "{\"LOCKREASON_PLAYER_DESC\": {\"Text\": \"Reach level {0}\"}}");
			DialogModalManager manager = Start();
			// The ?? assignment creates a museum only when the player data has none, and stores it
			// back so later reads get the same object.
			PBMuseum museum = GeneralManager.Instance.Player.PlayerDO.Museum ?? (GeneralManager.Instance.Player.PlayerDO.Museum = new PBMuseum());
			museum.NumPicturesPerAnimal = new Dictionary<string, int> { { "lion", 1 } };
			// Slot 0 holds the lion's one picture in State 2 and the animal is NEW_IMAGES; the
			// tests read these as the slot badge and the cell's new picture badge. One picture
			// against three visible slots reads "1/3".
			var lion = new PBAnimalCollection { AnimalUid = "lion", State = (int)AnimalCollectionState.NEW_IMAGES, Slots = new Dictionary<int, PBCollectionSlot> { { 0, new PBCollectionSlot { Picture = new PBPicture { Filename = "lion_photo" }, State = 2 } } } };
			museum.Collections = new Dictionary<string, PBCollection> { { "hall", new PBCollection { CollectionData = new Dictionary<string, PBAnimalCollection> { { "lion", lion } } } } };

			manager.ShowAlbumCollection("hall");
			// Thirty frames let the window fill its animal list and slot cells before the
			// controller is returned.
			RunFrames(30);
			return manager.GetCollectionController();
		}

		/// <summary>
		/// Reads the world HUD's own active flag; the album hides it and OnCloseAllButton shows it
		/// again.
		/// </summary>
		static bool HudShown()
		{
			return DialogModalManager.instance.GetWorldHUDController().gameObject.activeSelf;
		}

		[Fact]
		public void TheAlbumListsTheExhibitsAnimalsLockedOrNotAndFillsTheSelectedAnimalsSlots()
		{
			CollectionController album = OpenAlbum();
			Assert.False(HudShown());
			// The open count is keyed by exhibit uid, so one ShowAlbumCollection("hall") gives 1.
			Assert.Equal(1, GeneralManager.Instance.Player.PlayerDO.Museum.Stats.NumberOfTimesAlbumWasOpenedByLevel["hall"]);

			// Animals in config order, the one with no visible slot left out; the first is selected.
			List<CollectionAnimalCellController> animals = ModalScene.Cells<CollectionAnimalCellController>(album.scrollContent);
			Assert.Equal(2, animals.Count);
			Assert.False(animals[0].silhouette.activeSelf);
			Assert.Equal("1/3", animals[0].slotsText.text);
			Assert.True(animals[0].newPictureBadge.activeSelf);
			Assert.True(animals[0].selectedFrame.activeSelf);
			Assert.True(animals[1].silhouette.activeSelf);
			Assert.Equal("ANIMAL_LION", album.nameText.textId);
			Assert.False(album.questionMark.gameObject.activeSelf);

			// The lion's visible slots: the picture taken and its badge, an open slot, the locked slot and why.
			List<CollectionRequirementCellController> slots = album.horizontalCellList.GetCells().Select(c => c.GetComponent<CollectionRequirementCellController>()).ToList();
			Assert.Equal(3, slots.Count);
			Assert.All(slots, slot => Assert.True(slot.gameObject.activeSelf));
			Assert.True(slots[0].picture.gameObject.activeSelf);
			Assert.True(slots[0].badge.activeSelf);
			Assert.Equal("LION_2", slots[1].titleText.textId);
			Assert.False(slots[1].picture.gameObject.activeSelf || slots[1].lockedView.activeSelf || slots[1].badge.activeSelf);
			Assert.True(slots[2].lockedView.activeSelf);
			Assert.Equal("Reach level 9", slots[2].lockReasonText.text);

			// Selecting the zebra moves the frame off the lion and rebuilds the slot list with the
			// zebra's single slot, titled "?".
			animals[1].Select();
			RunFrames(15);
			Assert.Equal("?", album.nameText.text);
			Assert.True(album.questionMark.gameObject.activeSelf);
			Assert.False(animals[0].selectedFrame.activeSelf);
			Assert.Equal("?", Assert.Single(album.horizontalCellList.GetCells()).GetComponent<CollectionRequirementCellController>().titleText.text);

			// Opened on an animal that has no cell, the album selects the first listed animal.
			album.Close();
			// The album was closed first, and this call reopens the same controller, so
			// album.scrollContent still reaches the new cells.
			DialogModalManager.instance.ShowAlbumCollection("hall", "ghost");
			RunFrames(30);
			Assert.True(ModalScene.Cells<CollectionAnimalCellController>(album.scrollContent)[0].selectedFrame.activeSelf);
			Assert.Equal("ANIMAL_LION", album.nameText.textId);
		}

		[Fact]
		public void ASlotsBadgeMarksItSeenAndOpensItsDetailWhichReturnsToTheAlbum()
		{
			CollectionController album = OpenAlbum();
			var cleared = new List<string>();
			// Records each animal whose state is cleared; SelectBadge is expected to fire this
			// once, for the lion.
			GeneralManager.Instance.CollectionManager.AnimalStateCleared += (collection, animalUid) => cleared.Add(animalUid);
			CollectionRequirementCellController slot = album.horizontalCellList.GetCells()[0].GetComponent<CollectionRequirementCellController>();

			// SelectBadge marks the slot seen (State 2 to 0, animal NEW_IMAGES to NONE), removes
			// the cell's badge and opens the detail panel for slot 0.
			slot.SelectBadge();
			PBAnimalCollection lion = GeneralManager.Instance.Player.PlayerDO.Museum.Collections["hall"].CollectionData["lion"];
			Assert.Equal(0, lion.Slots[0].State);
			Assert.Equal((int)AnimalCollectionState.NONE, lion.State);
			Assert.Equal(new[] { "lion" }, cleared);
			Assert.False(ModalScene.Cells<CollectionAnimalCellController>(album.scrollContent)[0].newPictureBadge.activeSelf);
			CollectionRequirementDetailController detail = album.detailPanel;
			Assert.True(detail.gameObject.activeSelf);
			Assert.Equal("LION_1", detail.titleText.textId);
			// The icons come from SlotIcons[0] in LionSlots, which names flute and zoom but not
			// ball.
			Assert.True(detail.fluteIcon.activeSelf && detail.zoomIcon.activeSelf);
			Assert.False(detail.ballIcon.activeSelf);

			// Back keeps the album as it was; closing all closes it and shows the HUD again.
			detail.OnBackButton();
			Assert.False(detail.gameObject.activeSelf);
			Assert.True(album.gameObject.activeSelf);
			Assert.Equal(3, album.horizontalCellList.GetCells().Count);
			// Selecting the slot itself, now without a badge, opens the detail panel again.
			slot.Select();
			Assert.True(detail.gameObject.activeSelf);
			detail.OnCloseAllButton();
			Assert.False(album.gameObject.activeSelf);
			Assert.True(HudShown());
		}

		/// <summary>
		/// Builds one ItemRewardConfig row. Each array holds the given value and that value plus
		/// one, and the tests expect the first: coins with amount 30 pays +30, not 31. Doubled
		/// braces are string.Format's escape for literal braces.
		/// </summary>
		static string Reward(string uid, string level, string category, string currency, int amount, int value, int xp)
		{
			return string.Format("\"{0}\": {{\"Uid\": \"{0}\", \"LevelUid\": \"{1}\", \"Name\": \"ITEM_{0}\", \"Image\": \"item_{0}\", \"CategoryUid\": \"{2}\", "
				+ "\"CurrencyType\": \"{3}\", \"CurrencyAmount\": [{4}, {5}], \"MuseumValue\": [{6}, {7}], \"PlayerXP\": [{8}, {9}]}}", uid, level, category, currency, amount, amount + 1, value, value + 1, xp, xp + 1);
		}

		/// <summary>The reward window after a tour of the hall's first level, which rewards three items.</summary>
		ItemRewardController OpenRewards()
		{
			// ExhibitConfig ties hall to the isle island. ItemRewardConfig holds three hall_1
			// rewards and one for hall_2.
			Server.SetTable("ExhibitConfig", "{\"hall\": {\"Uid\": \"hall\", \"Island\": \"isle\"}}");
			Server.SetTable("IslandConfig", "{\"isle\": {\"Uid\": \"isle\"}}");
			Server.SetTable("ItemRewardConfig", "{" + Reward("coins", "hall_1", "Coins", "regular", 30, 5, 20) + ", " + Reward("vase", "hall_1", "GiftShopItem", "stone", 4, 10, 30) + ", "
				+ Reward("idol", "hall_1", "Artifact", "premium", 2, 7, 0) + ", " + Reward("other", "hall_2", "Coins", "regular", 1, 1, 1) + "}");
			Start();
			// The reward window reads level and exhibit from this LevelSession: levelUid hall_1
			// picks coins, vase and idol and leaves out the hall_2 row.
			LevelSession session = new GameObject("LevelSession").AddComponent<LevelSession>();
			session.levelUid = "hall_1";
			session.exhibitUid = "hall";
			// The window is activated only after its buttons are hidden and three cells are
			// parented under threeRewardsPanel, in the child order that Cell reads back.
			ItemRewardController rewards = ModalScene.Build<ItemRewardController>("ItemRewards", null, false);
			// Both buttons start hidden so the test can see the controller turn the archipelago
			// one on after the last pick and leave the replaykit one off.
			rewards.archipelagoButton.SetActive(false);
			rewards.replaykitButton.SetActive(false);
			// The panel starts inactive; the first reward test expects the controller to activate
			// it.
			rewards.threeRewardsPanel.SetActive(false);
			for (int i = 0; i < 3; i++)
				ModalScene.Build<ItemRewardCellController>("Cell" + i, rewards.threeRewardsPanel.transform);
			rewards.gameObject.SetActive(true);
			RunFrames(2);
			return rewards;
		}

		static ItemRewardCellController Cell(ItemRewardController rewards, int i)
		{
			// The tests treat child 0 as coins, 1 as vase and 2 as idol.
			return rewards.threeRewardsPanel.transform.GetChild(i).GetComponent<ItemRewardCellController>();
		}

		[Fact]
		public void EachPickedRewardPaysItsCurrencyAndAfterTheLastTheXPAndMuseumValue()
		{
			ItemRewardController rewards = OpenRewards();
			IPlayer player = GeneralManager.Instance.Player;
			// Balances are read first, since wallet amounts are checked as increases over these.
			long regular = player.Wallet.GetAmount("regular"), premium = player.Wallet.GetAmount("premium");
			Assert.True(rewards.threeRewardsPanel.activeSelf);
			ItemRewardCellController coins = Cell(rewards, 0);
			Assert.Equal("ITEM_coins", coins.nameText.textId);
			Assert.Equal("item_coins", coins.image.sprite.name);

			coins.SelectItem();
			// The second SelectItem on the same cell pays nothing more: the wallet rises by 30,
			// not 60.
			coins.SelectItem();
			Assert.Equal("+30", coins.prizeText.text);
			Assert.True(coins.animator.IsTriggerSet("doSpin") && coins.animator.GetBool("CashMoney"));
			Assert.Equal("Icon_regular", coins.rewardIcon.sprite.name);
			Assert.Equal(regular + 30, player.Wallet.GetAmount("regular"));
			Cell(rewards, 1).SelectItem();
			// The vase is a GiftShopItem, so its stone goes into the vault rather than the wallet.
			Assert.Equal(4, player.Vault.GetAmount("stone"));
			// XP and museum value stay at 0 until the last of the three rewards is picked.
			Assert.Equal(0, GeneralManager.Instance.PlayerManager.CurrentXP);
			Assert.Equal(0, player.Museum.Value);
			Assert.False(rewards.archipelagoButton.activeSelf);

			Cell(rewards, 2).SelectItem();
			Assert.Equal(premium + 2, player.Wallet.GetAmount("premium"));
			// These are sums of each reward's first array value: XP 20 + 30 + 0 = 50, museum value
			// 5 + 10 + 7 = 22.
			Assert.Equal(50, GeneralManager.Instance.PlayerManager.CurrentXP);
			Assert.Equal(22, player.Museum.Value);
			PBExhibitData hall = player.PlayerDO.Museum.ExhibitsData["hall"];
			Assert.Equal(new[] { "idol" }, hall.Artifacts);
			Assert.Equal(new[] { "vase" }, hall.GiftShopItems);
			// The archipelago button appears only after frames have run, not at the moment of the
			// last pick.
			RunFrames(10);
			Assert.True(rewards.archipelagoButton.activeSelf);
			Assert.False(rewards.replaykitButton.activeSelf);
		}

		[Fact]
		public void ClosingTheRewardsPicksWhatIsLeftAndGoesToTheWorld()
		{
			ItemRewardController rewards = OpenRewards();
			IPlayer player = GeneralManager.Instance.Player;
			long regular = player.Wallet.GetAmount("regular");
			bool world = false;
			// World is registered again so the flag shows when Close sends the game to the world.
			Engine.RegisterScene("World", () => world = true);
			Cell(rewards, 1).SelectItem();

			// Close picks the coins and idol still left, so the totals match picking all three:
			// +30 regular, the idol artifact, 50 XP and 22 museum value.
			rewards.Close();
			Assert.Equal(regular + 30, player.Wallet.GetAmount("regular"));
			Assert.Equal(4, player.Vault.GetAmount("stone"));
			Assert.Equal(new[] { "idol" }, player.PlayerDO.Museum.ExhibitsData["hall"].Artifacts);
			Assert.Equal(50, GeneralManager.Instance.PlayerManager.CurrentXP);
			Assert.Equal(22, player.Museum.Value);
			// The World scene loads one frame after Close.
			RunFrames(1);
			Assert.True(world);
		}

		/// <summary>
		/// Builds one IAPConfig row. The store id becomes store.{uid}, which the cell shows as its
		/// name, and every offer has Amount 100. The more argument is spliced in before the closing
		/// brace to add Visible, DiscountOfId or SaleBadgeText.
		/// </summary>
		static string Offer(string uid, string category, int order, int type, string more = "")
		{
			return string.Format("\"{0}\": {{\"Uid\": \"{0}\", \"GoogleId\": \"store.{0}\", \"Category\": \"{1}\", \"Order\": {2}, \"Type\": {3}, \"Amount\": 100, \"Icon\": \"{0}\"{4}}}", uid, category, order, type, more);
		}

		/// <summary>The store window, opened through the dialog modal manager, with the store's categories: premium, bundles (visible if asked) and a hidden one.</summary>
		IAPController OpenStore(bool bundlesVisible = true)
		{
			// Premium is always visible, bundles and empty follow bundlesVisible, and secret has
			// no Visible key. With true the strip shows three cells; with false only premium is
			// visible.
			Server.SetTable("IAPCategoryConfig", "{\"premium\": {\"Uid\": \"premium\", \"Order\": 1, \"Visible\": true, \"Title\": \"IAP_PREMIUM\", \"Thumbnail\": \"premium\"},"
				+ "\"bundles\": {\"Uid\": \"bundles\", \"Order\": 2, \"Visible\": " + (bundlesVisible ? "true" : "false") + ", \"Title\": \"IAP_BUNDLES\", \"Thumbnail\": \"bundles\"},"
				+ "\"empty\": {\"Uid\": \"empty\", \"Order\": 3, \"Visible\": " + (bundlesVisible ? "true" : "false") + ", \"Title\": \"IAP_EMPTY\"},"
				+ "\"secret\": {\"Uid\": \"secret\", \"Order\": 0, \"Title\": \"IAP_SECRET\"}}");
			// Premium holds small and sale, which are visible, and hidden, which is not. Sale cuts
			// small's price through DiscountOfId, bundle has Type 2, vault sits in the secret
			// category, and no row names empty.
			Server.SetTable("IAPConfig", "{" + Offer("small", "premium", 1, 0, ", \"Visible\": true") + ", " + Offer("sale", "premium", 2, 0, ", \"Visible\": true, \"DiscountOfId\": \"small\", \"SaleBadgeText\": \"IAP_SALE\"") + ", "
				+ Offer("hidden", "premium", 3, 0) + ", " + Offer("bundle", "bundles", 1, 2, ", \"Visible\": true") + ", " + Offer("vault", "secret", 1, 0, ", \"Visible\": true") + "}");
			Server.SetTable("TextConfigEN", "{\"IAP_SALE\": {\"Text\": \"Sale!\"}}");
			Start().ShowPremiumIAPModal("HUD");
			RunFrames(10);
			// The controller is found by type in the scene, not through the manager.
			return Object.FindObjectOfType<IAPController>();
		}

		[Fact]
		public void TheStoreShowsTheCategorysOffersWithTheirPricesAndItsBuyButtonStartsAPurchase()
		{
			IAPController store = OpenStore();
			Assert.True(store.categoriesGrid.activeSelf);
			Assert.Equal(3, ModalScene.Cells<IAPCategoryCell>(store.categoriesGrid).Count);
			Assert.Equal("IAP_PREMIUM", store.titleText.textId);

			// Store prices are 0.99: whole and cents apart; the sale shows the price of the offer it cuts.
			List<IAPCellController> offers = ModalScene.Cells<IAPCellController>(store.grid);
			Assert.Equal(2, offers.Count);
			IAPCellController small = offers[0], sale = offers[1];
			Assert.Equal("store.small", small.name.text);
			Assert.Equal("100", small.amount.text);
			Assert.Equal("Icon_premium", small.currencyIcon.sprite.name);
			Assert.Equal(new[] { "$", "0", "99" }, new[] { small.currentPrice.currency.text, small.currentPrice.price.text, small.currentPrice.priceCents.text });
			Assert.True(small.currentPrice.underscoreText.gameObject.activeSelf);
			Assert.False(small.scratchedPriceObject.activeSelf || small.saleBadgeObject.activeSelf);
			Assert.True(sale.scratchedPriceObject.activeSelf);
			Assert.Equal("99", sale.scratchedPrice.priceCents.text);
			Assert.Equal("Sale!", sale.saleBadgeText.text);

			var log = new List<string>();
			// The handler collects every log message so the cancellation logged by small.Select
			// can be checked; removing it in finally keeps a failing Select from leaving it
			// attached.
			Application.LogCallback onLog = (message, stack, type) => log.Add(message);
			Application.logMessageReceived += onLog;
			try
			{
				small.Select();
			}
			finally
			{
				Application.logMessageReceived -= onLog;
			}
			Assert.Contains("Purchase cancelled: store.small", log);
			RunFrames(1);
			// No ActivityDimmer is left one frame after the cancelled purchase.
			Assert.Null(Object.FindObjectOfType<ActivityDimmer>());

			// Another category: its offers in place of these; a bundle shows no amount.
			ModalScene.Cells<IAPCategoryCell>(store.categoriesGrid)[1].Select();
			RunFrames(10);
			Assert.Equal("IAP_BUNDLES", store.titleText.textId);
			IAPCellController bundle = Assert.Single(ModalScene.Cells<IAPCellController>(store.grid));
			Assert.False(bundle.amount.gameObject.activeSelf || bundle.currencyIcon.gameObject.activeSelf);

			// A category that the store has no offers for shows none.
			Application.logMessageReceived += onLog;
			ModalScene.Cells<IAPCategoryCell>(store.categoriesGrid)[2].Select();
			RunFrames(10);
			Application.logMessageReceived -= onLog;
			Assert.Equal("IAP_EMPTY", store.titleText.textId);
			Assert.Empty(ModalScene.Cells<IAPCellController>(store.grid));
			Assert.DoesNotContain(log, message => message.StartsWith("KeyNotFoundException"));

			// Shown before the store is ready, the window fills when it becomes ready.
			store.Close();
			IAPManager iap = GeneralManager.Instance.IAPManager;
			// ready is a private field set by reflection. Cleared, it makes the window open before
			// the store is ready; restored and followed by OnIAPManagerReady, it should fill the
			// window with premium's two offers.
			FieldInfo ready = typeof(IAPManager).GetField("ready", BindingFlags.Instance | BindingFlags.NonPublic);
			ready.SetValue(iap, false);
			DialogModalManager.instance.ShowPremiumIAPModal("HUD");
			ready.SetValue(iap, true);
			iap.OnIAPManagerReady();
			RunFrames(10);
			// The same IAPController found earlier is checked again after Close and reopening.
			Assert.Equal("IAP_PREMIUM", store.titleText.textId);
			Assert.Equal(2, ModalScene.Cells<IAPCellController>(store.grid).Count);
		}

		[Fact]
		public void TheCategoryStripIsHiddenWithOneVisibleCategory()
		{
			// With bundles and empty hidden only premium is visible; the strip is off, but
			// premium's two offers still show.
			IAPController store = OpenStore(false);
			Assert.False(store.categoriesGrid.activeSelf);
			Assert.Equal(2, ModalScene.Cells<IAPCellController>(store.grid).Count);
		}

		/// <summary>
		/// The world with the hall built to level 1 of 2, an empty garden plot, and the player holding
		/// enough coins for the hall's next level, which may wait for the garden; the upgrade window is
		/// opened for the hall through the dialog modal manager.
		/// </summary>
		UpgradeModalController OpenUpgradeModal(out ExhibitState hall, bool lockedByGarden = false)
		{
			// Arrays are read by level. Hall at level 1 shows the next level's entries at index 1:
			// price 600, time 40 as "40s", thumbnail hall_1 and UnlockIcons[1] with two icons.
			// Garden has a single upgrade price.
			Server.SetTable("ExhibitConfig", "{\"garden\": {\"Uid\": \"garden\", \"Name\": \"GARDEN\", \"Prefabs\": [\"Hall_0\", \"Hall_1\"], \"UpgradePrices\": [{\"Currencies\": {\"regular\": 100}}], \"UpgradeTimes\": [10], \"PicSlots\": [2], \"CollectAmounts\": [40], \"CollectTimes\": [0.5], \"CompleteFlavorText\": [\"GARDEN_DONE\"]}, \"hall\": {\"Uid\": \"hall\", \"Name\": \"HALL\", \"Prefabs\": [\"Hall_0\", \"Hall_1\", \"Hall_2\"], "
				+ "\"UpgradePrices\": [{\"Currencies\": {\"regular\": 100}}, {\"Currencies\": {\"regular\": 600}}], \"UpgradeTimes\": [20, 40], \"MuseumValues\": [0, 50, 80], "
				+ "\"CollectAmounts\": [40, 70], \"CollectTimes\": [0.5, 1], \"PicSlots\": [2, 4], \"UpgradeThumbnails\": [\"hall_0\", \"hall_1\"], "
				+ "\"UnlockIcons\": [{\"Icons\": [\"a\"]}, {\"Icons\": [\"b\", \"c\"]}]}}");
			if (lockedByGarden)
			{
				// Locks hall's Level "2" behind garden at level 1. Value_1 and Value_2 fill {0}
				// and {1}, and GARDEN's English text turns the reason into "Build Garden to level
				// 1".
				Server.SetTable("LockItemConfig", "{\"l\": {\"Target\": \"hall\", \"TargetType\": 0, \"Level\": \"2\", \"Type\": 5, \"Value_1\": \"garden\", \"Value_2\": \"1\"}}");
				Server.SetTable("LockReasonConfig", "{\"b\": {\"Uid\": \"BUILDINGLEVEL\", \"Type\": 5}}");
				Server.SetTable("TextConfigEN", "{\"LOCKREASON_BUILDINGLEVEL_DESC\": {\"Text\": \"Build {0} to level {1}\"}, \"GARDEN\": {\"Text\": \"Garden\"}}");
			}
			// Runs inside the World scene build. The hall gets a FINISHED building at UpgradeLevel
			// 1 and the garden gets none. Each gets a GameObject with a BoxCollider and an
			// ExhibitState whose uniqueId is uid-1, with the garden at x 100. The Hall prefabs are
			// registered with Resources.
			world = () => {
				GeneralManager.Instance.Player.PlayerDO.Museum = new PBMuseum { Buildings = new List<PBBuilding> { new PBBuilding { Uid = "hall", UniqueId = "hall-1", State = Building.FINISHED, UpgradeLevel = 1 } } };
				foreach (string uid in new[] { "hall", "garden" })
				{
					var go = new GameObject(uid);
					go.transform.position = uid == "hall" ? Vector3.zero : new Vector3(100, 0, 0);
					go.AddComponent<BoxCollider>();
					go.AddComponent<ExhibitState>().uniqueId = uid + "-1";
				}
				foreach (string name in new[] { "Hall_0", "Hall_1", "Hall_2" })
					Resources.Register(name, new GameObject(name));
			};
			DialogModalManager manager = Start();
			// Single throws unless exactly one ExhibitState has uniqueId hall-1.
			hall = Object.FindObjectsOfType<ExhibitState>().Single(b => b.uniqueId == "hall-1");
			// Coins are added before the window opens; after the 600 upgrade the test expects 100
			// regular left.
			GeneralManager.Instance.PlayerManager.Collect("regular", 200);
			manager.ShowUpgradeModal(hall);
			RunFrames(2);
			return manager.GetUpgradeModalController();
		}

		[Fact]
		public void ALockedNextLevelShowsWhyAndTakeMeThereGoesToTheBuildingThatLiftsIt()
		{
			UpgradeModalController modal = OpenUpgradeModal(out ExhibitState hall, true);
			Assert.True(modal.lockedView.activeSelf && modal.takeMeThereButton.activeSelf);
			Assert.False(modal.normalView.activeSelf || modal.pricePanel.activeSelf);
			Assert.Equal("Build Garden to level 1", modal.lockItemReasonLabel.text);
			// The locked thumbnail uses the sepia material.
			Assert.Same(modal.sepiaMaterial, modal.thumbnailImage.material);
			var focused = new List<Vector3>();
			// Records each camera focus position; TakeMeThere should focus once on the garden,
			// placed at x 100.
			NotificationCenter.CameraFocus onFocus = (position, callback) => focused.Add(position);
			NotificationCenter.OnCameraFocus += onFocus;
			try
			{
				modal.TakeMeThere();
			}
			finally
			{
				NotificationCenter.OnCameraFocus -= onFocus;
			}
			Assert.Single(focused);
			Assert.Equal(100, focused[0].x);
			Assert.False(modal.gameObject.activeSelf);
		}

		[Fact]
		public void TheUpgradeWindowShowsTheNextLevelsFiguresAndPriceAndItsButtonStartsTheUpgrade()
		{
			UpgradeModalController modal = OpenUpgradeModal(out ExhibitState hall);
			Assert.True(modal.normalView.activeSelf && modal.pricePanel.activeSelf && modal.statsView_1.activeSelf);
			Assert.False(modal.upgradingView.activeSelf || modal.lockedView.activeSelf || modal.lastLevelView.activeSelf || modal.completeView.activeSelf);
			Assert.Equal("UPGRADE_UPGRADEBUTTON", modal.upgradeButtonText.textId);
			Assert.Equal(new[] { "1", "2", "40s" }, new[] { modal.prevLevelLabel.text, modal.nextLevelLabel.text, modal.upgradeTimeLabel.text });
			Assert.Equal("600", modal.coinsAmount.text);
			Assert.Equal("Icon_regular", modal.coinsIcon.sprite.name);
			Assert.False(modal.resourcePanel.activeSelf || modal.normalViewWatchVideoButton.activeSelf);
			// PicSlots go from 2 to 4, giving "2" and "+2". CollectAmounts go from 40 to 70,
			// giving "40" and "+30", and CollectTimes[1] of 1 shows as 1m.
			Assert.Equal(new[] { "2", "+2" }, new[] { modal.picturesPrevLabel.text, modal.picturesNextLabel.text });
			Assert.Equal(new[] { "40", "+30", "UPGRADE_FULLIN 1m" }, new[] { modal.incomePrevLabel_1.text, modal.incomeNextLabel_1.text, modal.incomeFullTimeText_1.text });
			Assert.Equal("hall_1", modal.thumbnailAsyncImage.GetComponent<Image>().sprite.name);
			Assert.Equal(2, modal.unlockIconsPanel.transform.childCount);

			// The button charges the upgrade, closes the window and puts the hall into its
			// upgrading state.
			modal.OnUpgradeButton();
			Assert.False(modal.gameObject.activeSelf);
			Assert.True(hall.IsUpgrading());
			Assert.Equal(100, GeneralManager.Instance.Player.Wallet.GetAmount("regular"));

			// Shown again while the upgrade runs: the time left and the instant finish price.
			DialogModalManager.instance.ShowUpgradeModal(hall);
			Assert.True(modal.upgradingView.activeSelf);
			Assert.False(modal.normalView.activeSelf || modal.pricePanel.activeSelf);
			// No frames run after the upgrade starts, and the time left still reads the full 40s.
			Assert.Equal("40s", modal.remainingTimeLabel.text);
			Assert.Equal(hall.FastFinishPrice.ToString(), modal.instantFinishPrice.text);

			// A coins video rebuilds the open window; closed, it no longer listens for touches on the map.
			MinoVo.Ads.Video.Prepare();
			modal.OnWatchVideoNormalView();
			modal.Close();
			// OnWorldmapTouch is a private static delegate read by reflection; the check passes
			// when it is null or none of its handlers belongs to this modal.
			var touch = (Delegate)typeof(WorldmapControls).GetField("OnWorldmapTouch", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			Assert.True(touch == null || touch.GetInvocationList().All(handler => handler.Target != (object)modal));

			// An empty plot's window shows the first flavor text.
			DialogModalManager.instance.ShowUpgradeModal(Object.FindObjectsOfType<ExhibitState>().Single(b => b.uniqueId == "garden-1"));
			Assert.Equal("GARDEN_DONE", modal.completeFlavorText.text);
			modal.Close();
		}
	}
}
