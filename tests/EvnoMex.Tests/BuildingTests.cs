/*
 * Drives the game's buildings end to end in a scripted Unity world. The constructor loads config
 * tables into the fake server and registers BuildWorld as the "World" scene. StartWorld stores a
 * save callback in the saved field, starts the game and taps into the island view. Each test then
 * acts through building states, context menus, tooltips and modal windows, and checks the wallet,
 * workers, XP and the save. The worked figures follow from these tables and from the starting 500
 * regular and 25 premium that the assertions work out to.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using PBGame;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace EvnoMex.Tests
{
	public class BuildingTests : GameTest
	{
		/// <summary>
		/// The first entry of UpgradePrices is paid to build level 1 and the second to reach level
		/// 2, so a building at level 1 asks 600 next.
		/// </summary>
		const string Price100 = "{\"Currencies\": {\"regular\": 100}}", Price600 = "{\"Currencies\": {\"regular\": 600}}";
		/// <summary>What the player's save holds when the world opens.</summary>
		Action<PBMuseum> saved;

		public BuildingTests()
		{
			// MuseumValues and PlayerXP are read at the level reached: an explorer at level 1
			// gives 30 value and 120 XP. CollectAmounts, UpgradePrices and UpgradeTimes start at
			// level 1: the level 1 hall collects 40, and building the explorer's level 1 costs 100
			// and 10 seconds.
			Server.SetTable("ExhibitConfig", "{\"hall\": {\"Uid\": \"hall\", \"Name\": \"HALL\", \"Prefabs\": [\"Hall_0\", \"Hall_1\", \"Hall_2\"], \"UpgradePrices\": ["
				+ Price100 + ", " + Price600 + "], \"UpgradeTimes\": [20, 40], \"MuseumValues\": [0, 50, 80], \"CollectAmounts\": [40, 70], \"CollectTimes\": [0.05, 0.05], \"PicSlots\": [2, 4]}}");
			Server.SetTable("ExplorerBuildingConfig", "{\"explorer\": {\"Uid\": \"explorer\", \"Name\": \"EXPLORER\", \"Prefabs\": [\"Explorer_0\", \"Explorer_1\", \"Explorer_2\"], "
				+ "\"UpgradePrices\": [" + Price100 + ", " + Price600 + "], \"UpgradeTimes\": [10, 20], \"MuseumValues\": [0, 30, 70], \"PlayerXP\": [0, 120, 200]}}");
			// Two seconds of construction cost one premium.
			Server.SetTable("PlayerLevelConfig", "{\"0\": {\"Level\": 0, \"RequiredXP\": 0, \"ExchangeRates\": {\"time\": 2}},"
				+ "\"1\": {\"Level\": 1, \"RequiredXP\": 100, \"ExchangeRates\": {\"time\": 2}}, \"2\": {\"Level\": 2, \"RequiredXP\": 250, \"ExchangeRates\": {\"time\": 2}}}");
			// RegularCapacity follows the bank level: 0 with no bank built, 1000 at level 1 and
			// 520 at level 2. At level 2 a 40 income overflows a purse of 483, as
			// WhatTheBankCannotHoldStaysInTheBuilding checks.
			Server.SetTable("BankConfig", "{\"Bank\": {\"RegularCapacity\": [0, 1000, 520], \"Name\": \"BANK\", \"Prefabs\": [\"Bank_0\", \"Bank_1\"], \"UpgradePrices\": [" + Price100 + "], \"UpgradeTimes\": [10]}}");
			Server.SetTable("ParkingLotConfig", "{\"parking\": {\"Uid\": \"parking\", \"Name\": \"PARKING\", \"Prefabs\": [\"Parking_0\", \"Parking_1\"], \"UpgradePrices\": [" + Price100 + ", " + Price600 + "], \"UpgradeTimes\": [10, 20], \"MaxVisitors\": [30, 45]}}");
			// Registered once per test class instance, so a test can still replace tables before
			// StartWorld. Tests that call Restart register the scene again before starting the
			// world.
			Engine.RegisterScene("World", BuildWorld);
		}

		/// <summary>The world scene: the camera with the map's controls, the context menus, a hall, an explorer, a bank and a parking plot, the prefabs they load, and the dialog modal manager.</summary>
		void BuildWorld()
		{
			// The save callback runs before any building object exists, on the player's museum,
			// which is created empty when the save has none, so the states placed below find the
			// levels it sets.
			if (saved != null)
				saved(GeneralManager.Instance.Player.PlayerDO.Museum ?? (GeneralManager.Instance.Player.PlayerDO.Museum = new PBMuseum()));
			// Taps and drags reach the game through the TapGesture and ScreenTransformGesture on
			// this camera, which the Tap helper and the drag test drive directly.
			var camera = new GameObject("Camera", typeof(Camera), typeof(TapGesture), typeof(ScreenTransformGesture), typeof(WorldmapControls));
			// The tag makes this camera Camera.main, which Tap and the tests use to project world
			// points to the screen.
			camera.tag = "MainCamera";
			// Focusing an island moves only x and y and keeps z at -60; focusing the explorer
			// gives (100, 0, -60).
			camera.transform.position = new Vector3(0, 0, -60);
			new GameObject("ContextMenus", typeof(ContextMenuManager));
			// Only the hall earns income, so only it gets a BuildingCollect. The bank's uid "Bank"
			// matches the BankConfig key and the PBBank Uid.
			Place<ExhibitState>("hall", Vector3.zero).gameObject.AddComponent<BuildingCollect>();
			Place<ExplorerState>("explorer", new Vector3(100, 0, 0));
			Place<BankState>("Bank", new Vector3(-100, 0, 0));
			Place<ParkingLotState>("parking", new Vector3(0, 100, 0));

			var prefabs = new GameObject("Prefabs");
			// The holder is inactive, so every template under it stays inert. Only the clones the
			// game makes are live, and they carry the "(Clone)" suffix that the tests check.
			prefabs.SetActive(false);
			// The explorer's empty plot carries the construction effect, anchored on itself.
			var explorerPlot = Prefab(prefabs, "Explorer_0").AddComponent<BuildingConstructionEffect>();
			explorerPlot.anchor = explorerPlot.transform;
			GameObject scaffolding = Prefab(prefabs, "ConstructionEffect_P");
			var scaffoldingController = scaffolding.AddComponent<ConstructionEffectController>();
			// Set fills the controller's private particle and scaffolding fields by name.
			Set(scaffoldingController, "particles", scaffolding.AddComponent<ParticlePlayground.PlaygroundParticlesC>());
			foreach (string part in new[] { "buildingScaffolding", "bridgeScaffolding", "buildingScaffoldingParticleSource", "bridgeScaffoldingParticleSource" })
				Set(scaffoldingController, part, Prefab(scaffolding, part));
			// Models and effects that the game only loads by name, and that need no components.
			foreach (string name in new[] { "Hall_0", "Hall_1", "Hall_2", "Explorer_1", "Explorer_2", "SubmenuTitle__P", "BuildingUpgradedWorldEffect_Common_P", "BuildingUpgradedWorldEffect_Exhibit_P", "Bank_0", "Bank_1", "Parking_0", "Parking_1" })
				Prefab(prefabs, name);
			Prefab(prefabs, "CompleteTooltip_P").AddComponent<CompleteTooltip>();
			Prefab(prefabs, "CollectTooltip_P").AddComponent<CollectTooltip>();
			// The tooltip's labels all sit on one object. The tests read timeLeftLabel and
			// instantFinishLabel.
			var construction = Prefab(prefabs, "ConstructionTooltip_P").AddComponent<ConstructionTooltip>();
			construction.regionImageAnchor = construction.transform;
			construction.progressBar = construction.gameObject.AddComponent<Slider>();
			construction.titleLabel = construction.gameObject.AddComponent<Text>();
			construction.timeLeftLabel = construction.gameObject.AddComponent<Text>();
			construction.instantFinishLabel = construction.gameObject.AddComponent<Text>();

			GameObject fx = Prefab(prefabs, "UpgradeFx");
			var sub = fx.AddComponent<BuildingUpgradedEffectSubController>();
			Set(sub, "root", fx);
			Set(sub, "animator", fx.AddComponent<Animator>());
			// The upgrade effect clones fx into its Container child.
			GameObject effect = Prefab(prefabs, "BuildingUpgradedEffect_P");
			var effectController = effect.AddComponent<BuildingUpgradedEffectController>();
			Set(effectController, "fxPrefab", fx);
			Set(effectController, "fxContainer", Prefab(effect, "Container").transform);

			GameObject menuObject = Prefab(prefabs, "Exhibit_Context_P");
			var menu = menuObject.AddComponent<ExhibitContextMenu>();
			menu.collectButton = Prefab(menuObject, "Collect").AddComponent<Button>();
			menu.collectTextPanel = Prefab(menuObject, "CollectPanel");
			menu.collectText = menu.collectTextPanel.AddComponent<Text>();
			menu.upgradeButton = Prefab(menuObject, "Upgrade").AddComponent<Button>();
			menu.normalView = Prefab(menuObject, "Normal");
			menu.upgradingView = Prefab(menuObject, "Upgrading");
			menu.regionImageAnchor = Prefab(menuObject, "Region").transform;
			menu.newBadge = Prefab(menuObject, "New");
			menu.slotInBadge = Prefab(menuObject, "SlotIn");
			var parkingMenu = Prefab(prefabs, "ParkingLot_Context_P").AddComponent<ParkingLotContextMenu>();
			parkingMenu.upgradeButton = Prefab(parkingMenu.gameObject, "Upgrade").AddComponent<Button>();
			parkingMenu.normalView = Prefab(parkingMenu.gameObject, "Normal");
			parkingMenu.upgradingView = Prefab(parkingMenu.gameObject, "Upgrading");
			parkingMenu.regionImageAnchor = Prefab(parkingMenu.gameObject, "Region").transform;
			// Friends' gifts land on this island. (0, 20, 0) is where the gift test taps, and the
			// drop's box collider makes it hittable.
			var island = new GameObject("IslandDrops").AddComponent<IslandDropsManager>();
			island.transform.position = new Vector3(0, 20, 0);
			island.dropPrefab = Prefab(prefabs, "Gift_P");
			island.dropPrefab.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
			new GameObject("WorldDrops").AddComponent<WorldDropsManager>().islands = new[] { island };
			// The modal windows are built after the buildings and prefabs.
			ModalScene.Build();
		}

		/// <summary>
		/// Gives each state a 4-unit box collider so a tap on its position hits it. The unique id
		/// is the uid plus "-1", which matches save entries such as "hall-1".
		/// </summary>
		static T Place<T>(string uid, Vector3 position) where T : BuildingState
		{
			var go = new GameObject(uid);
			go.transform.position = position;
			go.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
			T state = go.AddComponent<T>();
			state.uniqueId = uid + "-1";
			return state;
		}

		/// <summary>
		/// Creates an empty child and registers it in Resources under its own name. A child of an
		/// inactive holder thus becomes a template that the game can load and clone.
		/// </summary>
		static GameObject Prefab(GameObject parent, string name)
		{
			var go = new GameObject(name);
			go.transform.SetParent(parent.transform);
			Resources.Register(name, go);
			return go;
		}

		/// <summary>
		/// Uses reflection on private instance fields. If the field name does not match, GetField
		/// returns null and the call throws.
		/// </summary>
		static void Set(object target, string field, object value)
		{
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
		}

		/// <summary>
		/// Taps the screen point of a world position, then runs one frame so the game reacts before
		/// the test asserts.
		/// </summary>
		static void Tap(Vector3 world)
		{
			Camera.main.GetComponent<TapGesture>().Tap(Camera.main.WorldToScreenPoint(world));
			RunFrames(1);
		}

		/// <summary>Starts the game; the world opens with what the save holds, and the buildings load their models.</summary>
		void StartWorld(Action<PBMuseum> save = null)
		{
			// BuildWorld runs only when StartGame loads the scene, so the callback is kept in a
			// field until then.
			saved = save;
			StartGame();
			RunFrames(2);
			// The world opens on the archipelago; a tap on the hall's island enters the island view.
			Tap(Vector3.zero);
		}

		static T Find<T>() where T : Object
		{
			return Object.FindObjectOfType<T>();
		}

		/// <summary>
		/// CollectState 1 leaves the hall's first income of 40 waiting, which the menu shows as
		/// "+40".
		/// </summary>
		static void FinishedHallAndBank(PBMuseum museum, int bankLevel)
		{
			museum.Bank = new PBBank { Uid = "Bank", UpgradeLevel = bankLevel };
			museum.Buildings = new List<PBBuilding> { new PBBuilding { Uid = "hall", UniqueId = "hall-1", State = Building.FINISHED, UpgradeLevel = 1, CollectState = 1 } };
		}

		[Fact]
		public void AConstructionTakesItsPriceAndAWorkerAndCompletesWithMuseumTime()
		{
			StartWorld();
			ExplorerState explorer = Find<ExplorerState>();
			IPlayer player = GeneralManager.Instance.Player;
			var finished = new List<IBuildingState>();
			explorer.OnConstructionFinished += finished.Add;

			explorer.StartConstruction();
			RunFrames(1);
			Assert.NotNull(Find<ConstructionEffectController>());
			Assert.True(explorer.IsUnderConstructionOrUpgrading());
			Assert.Equal(400, player.Wallet.GetAmount("regular"));
			Assert.Equal(1, player.Workers);
			Assert.Same(explorer.BuildingDO, player.PlayerDO.Museum.ExplorerBuilding);

			// Nine seconds fall short of the ten that the first UpgradeTimes entry asks; two more
			// pass it. The worker is returned at completion, before any tap.
			Engine.Run(9, 0.25f);
			Assert.True(explorer.IsUnderConstructionOrUpgrading());
			Engine.Run(2, 0.25f);
			Assert.True(explorer.HasCompletedConstruction());
			Assert.Equal(1, explorer.UpgradeLevel);
			Assert.Equal(0, player.Workers);
			Assert.Empty(finished);
			Assert.NotNull(Find<ConstructionEffectController>());

			// Only the tap on the complete tooltip ends the build. It fires
			// OnConstructionFinished, removes the scaffolding, and grants PlayerXP 120 and
			// MuseumValues 30 for level 1.
			Find<CompleteTooltip>().OnTap();
			RunFrames(2);
			Assert.Null(Find<ConstructionEffectController>());
			Assert.True(explorer.IsFinished());
			Assert.Equal(new IBuildingState[] { explorer }, finished);
			Assert.Equal(120, GeneralManager.Instance.PlayerManager.CurrentXP);
			Assert.Equal(30, player.Museum.Value);
		}

		[Fact]
		public void AnUpgradeIsRefusedWhenLockedShortOfMoneyOrWorkersAndRaisesTheLevel()
		{
			// The explorer's level 2 stays locked until the player gains the 100 XP that level 1
			// requires.
			Server.SetTable("LockItemConfig", "{\"l\": {\"Target\": \"explorer\", \"TargetType\": 0, \"Level\": \"2\", \"Type\": 0, \"Value_1\": \"1\"}}");
			StartWorld(museum => museum.ExplorerBuilding = new PBExplorerBuilding { Uid = "explorer", UniqueId = "explorer-1", State = Building.FINISHED, UpgradeLevel = 1 });
			ExplorerState explorer = Find<ExplorerState>();
			ExplorerBuilding building = explorer.ExplorerBuilding;
			PlayerManager playerManager = GeneralManager.Instance.PlayerManager;

			// Refusals come in turn: locked, short of money, then short of workers. None of them
			// changes the state or the wallet, so 500 plus 200 stays 700.
			Assert.Equal(StartUpgradeResult.LOCKED, building.StartUpgrade());
			playerManager.AddXPToPlayer(100);
			Assert.False(explorer.IsNextLevelLocked());
			// 500 regular is short of the 600 that level 2 costs.
			Assert.Equal(StartUpgradeResult.NOT_ENOUGH_MONEY, building.StartUpgrade());
			playerManager.Collect("regular", 200);
			// With two workers taken, none is free. Returning one lets the upgrade start and pay
			// 600, leaving 100.
			playerManager.TakeWorker();
			playerManager.TakeWorker();
			Assert.Equal(StartUpgradeResult.NO_WORKERS_AVAILABLE, building.StartUpgrade());
			Assert.True(explorer.IsFinished());
			Assert.Equal(700, GeneralManager.Instance.Player.Wallet.GetAmount("regular"));

			playerManager.ReturnWorker();
			explorer.Upgrade();
			Assert.True(explorer.IsUpgrading());
			Assert.Equal(100, GeneralManager.Instance.Player.Wallet.GetAmount("regular"));
			// 21 seconds pass the second UpgradeTimes entry of 20. Level 2 is the last with a
			// price, so no further upgrade is offered.
			Engine.Run(21, 0.25f);
			Assert.True(explorer.HasCompletedUpgrading());
			Assert.Equal(2, explorer.UpgradeLevel);
			Assert.False(explorer.UpgradeAvailable);
		}

		[Fact]
		public void FastFinishCostsTheRemainingTimeInPremiumAndCompletesAtOnce()
		{
			StartWorld();
			ExplorerState explorer = Find<ExplorerState>();
			IPlayer player = GeneralManager.Instance.Player;
			// Before the build starts, the direct price is the whole 10 seconds at 2 seconds per
			// premium, so 5. Six seconds later, 4 seconds remain, so the price is 2.
			Assert.Equal(5, explorer.DirectFastFinishPrice);
			explorer.StartConstruction();
			Assert.Equal(5, explorer.FastFinishPrice);
			Engine.Run(6, 0.25f);
			Assert.Equal(2, explorer.FastFinishPrice);

			// The confirmation window shows the price and acts only once confirmed. 25 premium
			// minus 2 leaves 23, and the worker is freed.
			explorer.FastFinish();
			PremiumConfirmationController confirmation = Find<PremiumConfirmationController>();
			Assert.Equal("2", confirmation.priceText.text);
			Assert.True(explorer.IsUnderConstructionOrUpgrading());
			confirmation.OnConfirmButtonClicked();
			Assert.True(explorer.HasCompletedConstruction());
			Assert.Equal(23, player.Wallet.GetAmount("premium"));
			Assert.Equal(0, explorer.FastFinishPrice);
			Assert.Equal(0, player.Workers);

			// The next level made at once: its price and its whole time in premium, refused while short of either.
			explorer.CompleteConstruction();
			// Level 2's 20 seconds cost 10 premium.
			Assert.Equal(10, explorer.DirectFastFinishPrice);
			// The first attempt is refused at 400 regular, short of 600. After 200 more it pays
			// 600 regular and 10 premium (23 to 13) and holds no worker.
			explorer.ExplorerBuilding.FastFinish();
			Assert.Equal(1, explorer.UpgradeLevel);
			GeneralManager.Instance.PlayerManager.Collect("regular", 200);
			explorer.ExplorerBuilding.FastFinish();
			Assert.True(explorer.HasCompletedUpgrading());
			Assert.Equal(2, explorer.UpgradeLevel);
			Assert.Equal(13, player.Wallet.GetAmount("premium"));
			Assert.Equal(0, player.Wallet.GetAmount("regular"));
			Assert.Equal(0, player.Workers);
		}

		[Fact]
		public void TouchingABuildingOpensItsContextMenuWhoseCollectButtonFillsTheWallet()
		{
			// The save holds a finished level 1 hall with its income ready and a level 1 bank with
			// a capacity of 1000.
			StartWorld(museum => FinishedHallAndBank(museum, 1));
			ExhibitState hall = Find<ExhibitState>();

			Tap(hall.transform.position);
			ExhibitContextMenu menu = Find<ExhibitContextMenu>();
			Assert.Equal("Exhibit_Context_P(Clone)", menu.gameObject.name);
			// Tapping the hall, which is already in focus, leaves the camera where it was.
			Assert.Equal(new Vector3(0, 0, -60), Camera.main.transform.position);
			Assert.Equal("+40", menu.collectText.text);

			menu.OnCollectButton();
			// 500 plus 40 stays within the cap. Collecting closes the menu and empties the
			// building.
			Assert.Equal(540, GeneralManager.Instance.Player.Wallet.GetAmount("regular"));
			Assert.False(menu.gameObject.activeSelf);
			Assert.Equal(0, hall.GetComponent<BuildingCollect>().CollectAmount());

			Tap(hall.transform.position);
			Assert.True(menu.gameObject.activeSelf);
			// A tap on empty ground at (50, 0, 0) closes an open menu.
			Tap(new Vector3(50, 0, 0));
			Assert.False(menu.gameObject.activeSelf);

			// Its upgrade button opens the upgrade window for the hall.
			Tap(hall.transform.position);
			menu.OnUpgradeButton();
			Assert.False(menu.gameObject.activeSelf);
			Assert.True(DialogModalManager.instance.GetUpgradeModalController().gameObject.activeSelf);
			// The hall at level 1 asks 600 for level 2.
			Assert.Equal("600", DialogModalManager.instance.GetUpgradeModalController().coinsAmount.text);
		}

		[Fact]
		public void AnIslandLockOpeningUnlocksTheIslandAddsItsXPAndShowsThePlotsFootprint()
		{
			// The hall is replaced by one on island "isle", which is locked until 100 XP. Before
			// the unlock the plot has no model.
			Server.SetTable("ExhibitConfig", "{\"hall\": {\"Uid\": \"hall\", \"Island\": \"isle\", \"Prefabs\": [\"Hall_0\"]}}");
			Server.SetTable("IslandConfig", "{\"isle\": {\"Uid\": \"isle\", \"PlayerXP\": 40}}");
			Server.SetTable("LockItemConfig", "{\"l\": {\"Target\": \"isle\", \"TargetType\": 5, \"Type\": 0, \"Value_1\": \"1\"}}");
			StartWorld();
			ExhibitState hall = Find<ExhibitState>();
			Assert.Equal(0, hall.transform.childCount);

			// One frame after the XP, the island unlocks, its 40 PlayerXP brings the total from
			// 100 to 140, and the hall's Hall_0 footprint is cloned under it.
			GeneralManager.Instance.PlayerManager.AddXPToPlayer(100);
			RunFrames(1);
			Assert.Equal(new[] { "isle" }, GeneralManager.Instance.Player.PlayerDO.Museum.UnlockedIslands);
			Assert.Equal(140, GeneralManager.Instance.PlayerManager.CurrentXP);
			Assert.Equal("Hall_0(Clone)", hall.transform.GetChild(0).gameObject.name);
		}

		/// <summary>Starts the world with a finished lab and a camera at the given zoom level, and opens the lab window from the lab's context menu.</summary>
		CameraUpgradeController OpenLab(int zoom)
		{
			Server.SetTable("LabConfig", "{\"lab\": {\"Uid\": \"lab\", \"Prefabs\": [\"Lab_0\", \"Lab_1\"]}}");
			// ZoomPlayerXP has two entries, so zoom can rise from 0 to 1 (30 XP) and from 1 to 2
			// (60 XP), but not past 2.
			Server.SetTable("CameraConfig", "{\"cam\": {\"ZoomPlayerXP\": [30, 60], \"StabilityPlayerXP\": [5], \"CapacityPlayerXP\": [5]}}");
			StartWorld(museum =>
			{
				museum.Buildings = new List<PBBuilding> { new PBBuilding { Uid = "lab", UniqueId = "lab-1", State = Building.FINISHED, UpgradeLevel = 1 } };
				GeneralManager.Instance.Player.PlayerDO.Cameras = new Dictionary<string, PBCamera> { { "cam", new PBCamera { Zoom = zoom } } };
				// The lab is placed and its templates are registered inside the save callback,
				// because BuildWorld makes only the fixed buildings.
				Place<LabState>("lab", new Vector3(-30, 0, 0));
				var prefabs = new GameObject("LabPrefabs");
				prefabs.SetActive(false);
				Prefab(prefabs, "Lab_1");
				GameObject menuObject = Prefab(prefabs, "Lab_Context_P");
				var menu = menuObject.AddComponent<LabContextMenu>();
				menu.normalView = Prefab(menuObject, "Normal");
				menu.upgradingView = Prefab(menuObject, "Upgrading");
				menu.regionImageAnchor = Prefab(menuObject, "Region").transform;
			});
			Tap(new Vector3(-30, 0, 0));
			Find<LabContextMenu>().OnBuildButton();
			CameraUpgradeController lab = DialogModalManager.instance.GetCameraUpgradeController();
			Assert.True(lab.gameObject.activeSelf);
			return lab;
		}

		[Fact]
		public void TheLabUpgradesTheCamerasZoomWhichIsSavedAndAddsItsXP()
		{
			// Raising zoom from 0 to 1 adds the first entry, 30 XP. After three seconds, the save
			// written to local slot 0 holds zoom 1.
			OpenLab(0).OnZoomUpgradeButton();
			Assert.Equal(1, GeneralManager.Instance.Player.PlayerDO.Cameras["cam"].Zoom);
			Assert.Equal(30, GeneralManager.Instance.PlayerManager.CurrentXP);
			Engine.Run(3, 0.25f);
			GeneralManager.Instance.PlayerManager.Save();
			Assert.Equal(1, LocalGameSave.Load(0).Cameras["cam"].Zoom);
		}

		[Fact]
		public void ACameraAttributeAtItsLastConfiguredLevelIsNotRaised()
		{
			// Zoom 2 has no next entry, so the button leaves the zoom and the XP unchanged.
			OpenLab(2).OnZoomUpgradeButton();
			Assert.Equal(2, GeneralManager.Instance.Player.PlayerDO.Cameras["cam"].Zoom);
			Assert.Equal(0, GeneralManager.Instance.PlayerManager.CurrentXP);
		}

		[Fact]
		public void TheTooltipFollowsConstructionCompletionAndIncome()
		{
			StartWorld(museum => museum.Bank = new PBBank { Uid = "Bank", UpgradeLevel = 1 });
			ExhibitState hall = Find<ExhibitState>();
			Assert.False(hall.HasTooltip());

			// The hall's first level takes 20 seconds, shown as "20s", and an instant finish costs
			// 10 premium.
			hall.StartConstruction();
			RunFrames(2);
			ConstructionTooltip construction = Find<ConstructionTooltip>();
			Assert.Equal("20s", construction.timeLeftLabel.text);
			Assert.Equal("10", construction.instantFinishLabel.text);

			// Calling the confirmation handler directly completes the build without a premium
			// window. The construction tooltip gives way to the complete tooltip.
			hall.OnInstantFinishConfirmation();
			RunFrames(1);
			Assert.Null(Find<ConstructionTooltip>());
			Find<CompleteTooltip>().OnTap();
			RunFrames(1);
			Assert.False(hall.HasTooltip());

			// The income fills in 0.05 minutes.
			Engine.Run(4, 0.25f);
			// 0.05 minutes is 3 seconds, so 4 seconds fill the income. 500 minus the 100 price
			// plus 40 gives 440.
			Find<CollectTooltip>().OnTap();
			RunFrames(1);
			Assert.False(hall.HasTooltip());
			Assert.Equal(440, GeneralManager.Instance.Player.Wallet.GetAmount("regular"));
		}

		[Fact]
		public void WhatTheBankCannotHoldStaysInTheBuilding()
		{
			StartWorld(museum => FinishedHallAndBank(museum, 2));
			bool failed = false;
			BuildingCollect.CollectFailed onFailed = () => failed = true;
			// The event is static, so the handler is removed in finally to keep it from firing in
			// later tests.
			BuildingCollect.OnCollectFailed += onFailed;
			try
			{
				BuildingCollect collect = Find<ExhibitState>().GetComponent<BuildingCollect>();
				// Spending 17 leaves 483. The 40 income would reach 523, so only 37 fit under the
				// cap of 520, 3 stay in the building, and OnCollectFailed fires.
				GeneralManager.Instance.Player.Wallet.IncSpentAmount("regular", 17);
				collect.CollectNow();
				Assert.True(failed);
				Assert.Equal(520, GeneralManager.Instance.Player.Wallet.GetAmount("regular"));
				Assert.Equal(3, collect.CollectAmount());
			}
			finally
			{
				BuildingCollect.OnCollectFailed -= onFailed;
			}
		}

		[Fact]
		public void ABankBuiltOnItsPlotRaisesTheRegularCapSoAnExhibitsIncomeCanBeCollected()
		{
			// With no bank in the save the cap is 0, so collecting leaves 500 and the income
			// waits.
			StartWorld(museum => museum.Buildings = new List<PBBuilding> { new PBBuilding { Uid = "hall", UniqueId = "hall-1", State = Building.FINISHED, UpgradeLevel = 1, CollectState = 1 } });
			IPlayer player = GeneralManager.Instance.Player;
			BuildingCollect collect = Find<ExhibitState>().GetComponent<BuildingCollect>();
			collect.CollectNow();
			Assert.Equal(500, player.Wallet.GetAmount("regular"));

			BankState bank = Find<BankState>();
			// Tapping the empty bank plot opens the upgrade window. Building costs 100 (leaving
			// 400) and 11 seconds pass its 10.
			Tap(bank.transform.position);
			RunFrames(1);
			DialogModalManager.instance.GetUpgradeModalController().OnUpgradeButton();
			Engine.Run(11, 0.25f);
			Find<CompleteTooltip>().OnTap();
			Assert.Same(bank.BuildingDO, player.PlayerDO.Museum.Bank);
			Assert.Equal(1000, GeneralManager.Instance.PlayerManager.GetCurrentBankCapacity());
			// With a capacity of 1000, the waiting 40 fits: 400 plus 40.
			collect.CollectNow();
			Assert.Equal(440, player.Wallet.GetAmount("regular"));
		}

		[Fact]
		public void TheParkingLotsContextMenuOpensTheUpgradeWindowWithItsFigures()
		{
			// The parking lot at level 1 holds 30 visitors and 45 at level 2, shown as "+15", for
			// a price of 600.
			StartWorld(museum => museum.Buildings = new List<PBBuilding> { new PBBuilding { Uid = "parking", UniqueId = "parking-1", State = Building.FINISHED, UpgradeLevel = 1 } });
			Tap(Find<ParkingLotState>().transform.position);
			ParkingLotContextMenu menu = Find<ParkingLotContextMenu>();
			menu.OnUpgradeButton();
			UpgradeModalController modal = DialogModalManager.instance.GetUpgradeModalController();
			Assert.True(modal.gameObject.activeSelf && modal.statsView_1.activeSelf);
			Assert.Equal("UPGRADE_VISITORS", modal.extraStatLabel.textId);
			Assert.Equal(new[] { "30", "+15", "600" }, new[] { modal.extraStatPrevLabel.text, modal.extraStatNextLabel.text, modal.coinsAmount.text });
			modal.Close();

			// A menu with a collect button on a building that collects nothing shows no amount.
			menu.collectButton = new GameObject("Collect").AddComponent<Button>();
			menu.collectTextPanel = new GameObject("CollectPanel");
			Tap(Find<ParkingLotState>().transform.position);
			Assert.True(menu.gameObject.activeSelf);
			Assert.False(menu.collectTextPanel.activeSelf);
		}

		[Fact]
		public void AConstructionUnderWayIsSavedAndGoesOnAfterARestart()
		{
			StartWorld();
			Find<ExplorerState>().StartConstruction();
			// Three seconds into a ten-second build, the game is saved, and the test waits until
			// the server holds the save.
			Engine.Run(3, 0.25f);
			GeneralManager.Instance.PlayerManager.Save();
			string uid = RPCService.GetUID();
			Assert.True(RunUntil(() => !string.IsNullOrEmpty(Server.GetSavedGame(uid))));
			// The plot not built is not written into the save.
			Assert.Null(GeneralManager.Instance.Player.PlayerDO.Museum.Buildings);

			Restart();
			Engine.RegisterScene("World", BuildWorld);
			StartWorld();
			ExplorerState explorer = Find<ExplorerState>();
			Assert.True(explorer.IsUnderConstructionOrUpgrading());
			// About 7 seconds should remain, so a wide range allows for time that passes across
			// the restart.
			Assert.InRange(explorer.ConstructionRemainingTime(), 1f, 8f);
			Assert.Equal(1, GeneralManager.Instance.Player.Workers);
			Assert.True(Find<ExhibitState>().IsEmpty());
		}

		[Fact]
		public void TheWorldOpensOnTheArchipelagoWithoutTheHUDAndATapOnAnIslandFocusesItWithTheHUD()
		{
			Server.SetTable("DailySnapConfig", "{\"DailySnap\": {\"PlayerLevel\": 0}}");
			// The daily snap ends an hour after now. This test sets saved itself and skips
			// StartWorld's tap, so the world stays on the archipelago with the HUD hidden.
			saved = museum => GeneralManager.Instance.Player.PlayerDO.DailySnap = new PBDailySnap { EndTime = GeneralManager.Instance.TimeManager.CurrentTimeStamp() + 3600 };
			StartGame();
			RunFrames(2);
			GameObject rootHUD = DialogModalManager.instance.GetWorldHUDController().rootHUD;
			Assert.False(rootHUD.activeSelf);

			// A tap on ground with no island does not focus anything.
			Tap(new Vector3(50, 0, 0));
			Assert.False(rootHUD.activeSelf);
			Tap(Find<ExplorerState>().transform.position);
			Assert.True(rootHUD.activeSelf);
			Assert.Equal(new Vector3(100, 0, -60), Camera.main.transform.position);

			// The map button leaves for the archipelago and hides; back on an island it shows again.
			MuseumHUD hud = DialogModalManager.instance.GetWorldHUDController();
			// The Ferris wheel comes up at login and is closed first, so the map button can be
			// reached.
			Find<FerrisWheelController>().Close();
			Engine.Run(3, 0.1f);
			hud.OnMapClicked();
			Assert.False(hud.mapButton.activeSelf);
			Tap(Find<ExplorerState>().transform.position);
			Assert.True(hud.mapButton.activeSelf);

			// The daily snap button's loop animation restarts with the island view: the earlier loop stops.
			Engine.Run(5, 0.1f);
			Assert.True(hud.dailySnapAnimator.IsTriggerSet("loop"));
		}

		[Fact]
		public void ADragMovesTheCameraAndHidesTheHUDWhoseIdleTimeRestartsWhenItEnds()
		{
			StartWorld();
			MuseumHUD hud = DialogModalManager.instance.GetWorldHUDController();
			var drag = Camera.main.GetComponent<ScreenTransformGesture>();

			// The hall starts at the screen point (640, 360) and ends under the dragged touch at
			// (540, 400). The HUD hides while the drag lasts.
			drag.Begin(new Vector2(640, 360));
			drag.Move(new Vector2(540, 400));
			RunFrames(1);
			Assert.False(hud.rootHUD.activeSelf);
			// The hall stays under the touch.
			Vector3 hall = Camera.main.WorldToScreenPoint(Vector3.zero);
			Assert.Equal(540, hall.x, 2);
			Assert.Equal(400, hall.y, 2);

			drag.End();
			RunFrames(1);
			Assert.True(hud.rootHUD.activeSelf);
			// After the drag ends, the HUD stays up until secondsToHide seconds of idle time pass:
			// one second short it shows, one second past it hides.
			Engine.Step(hud.secondsToHide - 1);
			Assert.True(hud.rootHUD.activeSelf);
			Engine.Step(2);
			Assert.False(hud.rootHUD.activeSelf);
		}

		[Fact]
		public void AFriendsGiftLiesInTheWorldAndPaysOnceWhenTappedAndAccepted()
		{
			Server.SetTable("SocialGiftRewardConfig", "{\"default\": {\"Uid\": \"default\", \"RegularWeight\": 1, \"Regular\": [10, 11]},"
				+ "\"start\": {\"Uid\": \"start\", \"PlayerLevel\": 0, \"PremiumWeight\": 1, \"Premium\": [4, 5]}}");
			MinoVo.Social.User receiver = null;
			// The sender logs in with a fresh custom id, names itself "Ann" and sends a gift to
			// the receiver's account.
			MinoVo.Social.Authorizer.LoginWithCustomID("player-" + Guid.NewGuid().ToString("N"), user => receiver = user, null, true);
			StartGame();
			MinoVo.Social.localUser.displayName = "Ann";
			GeneralManager.Instance.SocialGiftManager.SendGift(receiver);
			string sender = MinoVo.Social.localUser.playFabId;

			Restart();
			// Setting the stored RPCService uid to the receiver's custom id makes the restarted
			// game load as the receiver.
			PlayerPrefs.SetString("RPCService/UID", receiver.customId);
			PlayerPrefs.Save();
			Engine.RegisterScene("World", BuildWorld);
			StartWorld();
			IPlayer player = GeneralManager.Instance.Player;
			PBWorldDrop drop = Assert.Single(player.Museum.WorldDrops.Drops);
			Assert.Equal(new[] { sender, "Ann" }, new[] { drop.Data["from"], drop.Data["from_name"] });
			long premium = player.Wallet.GetAmount("premium");
			// Tapping the drop at the island's position opens the gift window. Accepting pays 4
			// premium once and removes the drop, so a second tap opens nothing.
			Tap(new Vector3(0, 20, 0));
			SocialGiftStackController window = Find<SocialGiftStackController>();
			Assert.Equal("Ann", window.fromNameText.text);
			window.OnAcceptButton();
			RunFrames(1);
			Assert.Equal(premium + 4, player.Wallet.GetAmount("premium"));
			Assert.Empty(player.Museum.WorldDrops.Drops);
			Tap(new Vector3(0, 20, 0));
			Assert.Null(Find<SocialGiftStackController>());

			string uid = RPCService.GetUID(), before = Server.GetSavedGame(uid);
			GeneralManager.Instance.PlayerManager.Save();
			// After the save reaches the server and the game restarts, the gift stays recorded in
			// Gifts, but no drop is laid again.
			Assert.True(RunUntil(() => Server.GetSavedGame(uid) != before));
			Restart();
			Engine.RegisterScene("World", BuildWorld);
			StartWorld();
			Assert.Single(GeneralManager.Instance.SocialGiftManager.Gifts);
			Assert.Empty(GeneralManager.Instance.Player.Museum.WorldDrops.Drops);
		}
	}
}
