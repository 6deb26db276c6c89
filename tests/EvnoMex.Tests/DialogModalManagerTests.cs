/*
 * Tests the dialog modal manager in a world scene that holds only ModalScene's windows.
 * beforeWorld lets a test change the player before the scene builds, and StartWorld starts the
 * game and runs one frame before returning the manager. The tests cover the order of login
 * windows, the back key, the HUD, take-me-there routing and the music setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PBGame;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace EvnoMex.Tests
{
	public class DialogModalManagerTests : GameTest
	{
		/// <summary>What happens in the game as the world opens, before its objects wake.</summary>
		Action beforeWorld;

		public DialogModalManagerTests()
		{
			Engine.RegisterScene("World", () =>
			{
				// The hook runs before Build, so its XP or Ferris wheel record is in place when
				// the windows come up.
				if (beforeWorld != null)
					beforeWorld();
				ModalScene.Build();
			});
		}

		DialogModalManager StartWorld()
		{
			StartGame();
			RunFrames(1);
			return DialogModalManager.instance;
		}

		/// <summary>The Ferris Wheel, played today, does not come up at login.</summary>
		static void PlayedFerrisWheelToday()
		{
			// Played once, with the current timestamp, counts as played today.
			GeneralManager.Instance.Player.PlayerDO.FerrisWheel = new PBFerrisWheel { NumTimesPlayed = 1, LastTimePlayed = (long)GeneralManager.Instance.TimeManager.CurrentTimeStamp() };
		}

		static T Shown<T>() where T : WindowController
		{
			return Object.FindObjectOfType<T>();
		}

		[Fact]
		public void TheManagerBringsUpTheHUDAndItsWindowsAndAPendingLevelUpOnceTheQueueUnlocks()
		{
			// 100 XP before the world reaches level 1, so the HUD shows level 1 at once. The
			// level-up window waits one frame for the queue to unlock, and then the pending flag
			// clears.
			beforeWorld = () => GeneralManager.Instance.PlayerManager.AddXPToPlayer(100);
			DialogModalManager manager = StartWorld();
			MuseumHUD hud = manager.GetWorldHUDController();
			Assert.True(hud.gameObject.activeSelf);
			Assert.Equal("1", hud.playerLevelText.text);
			Assert.False(manager.GetUpgradeModalController().gameObject.activeSelf);
			Assert.Null(Shown<LevelUpController>());

			RunFrames(1);
			Assert.Equal("1", Shown<LevelUpController>().levelText.text);
			Assert.False(GeneralManager.Instance.PlayerManager.IsLevelUpModalPending());
		}

		/// <summary>The locks are evaluated once the world has started; the login windows follow.</summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void AtLoginTheFerrisWheelShowsUnlessPlayedTodayAndThenARunningPromotion(bool playedToday)
		{
			// The promotion runs for an hour. Fifteen frames let the login windows come up: the
			// Ferris wheel takes the slot unless it was played today, and a promotion that shows
			// is recorded in the player's Promotions.
			Server.SetTable("PromotionModalConfig", "{\"spring\": {\"Duration\": 3600}}");
			if (playedToday)
				beforeWorld = PlayedFerrisWheelToday;
			StartWorld();
			RunFrames(15);
			Assert.Equal(!playedToday, Shown<FerrisWheelController>() != null);
			Assert.Equal(playedToday, Shown<PromotionModalController>() != null);
			Assert.Equal(playedToday, GeneralManager.Instance.Player.PlayerDO.Promotions != null && GeneralManager.Instance.Player.PlayerDO.Promotions.ContainsKey("spring"));
		}

		[Fact]
		public void BackGoesToTheTopmostWindowAndWithNoneOpenAsksToQuit()
		{
			// The Ferris wheel is marked as played so no login window covers the ones opened here.
			beforeWorld = PlayedFerrisWheelToday;
			DialogModalManager manager = StartWorld();
			bool confirmed = false, cancelled = false;
			manager.ShowSettingsModal();
			manager.ShowPremiumConfirmation(5, () => confirmed = true, () => cancelled = true);

			// Escape closes the topmost window first: the premium confirmation, which runs its
			// cancel callback and not its confirm, and then the settings.
			Input.PressKey(KeyCode.Escape);
			RunFrames(1);
			Assert.True(cancelled && !confirmed);
			Assert.Null(Shown<PremiumConfirmationController>());
			Assert.NotNull(Shown<SettingsController>());
			Input.PressKey(KeyCode.Escape);
			RunFrames(1);
			Assert.Null(Shown<SettingsController>());

			// With no window open, Escape asks to quit. The main button dismisses the prompt
			// without quitting, and the secondary button quits.
			Input.PressKey(KeyCode.Escape);
			RunFrames(1);
			GenericModalController prompt = Shown<GenericModalController>();
			Assert.Equal("QUIT_APP_TIT", prompt.Title);
			prompt.OnButtonPressed(GenericModalController.MAIN_BUTTON);
			Assert.False(Application.quitRequested);
			Input.PressKey(KeyCode.Escape);
			RunFrames(1);
			Shown<GenericModalController>().OnButtonPressed(GenericModalController.SECONDARY_BUTTON);
			Assert.True(Application.quitRequested);
		}

		[Fact]
		public void TheHUDFollowsTheWalletAndVaultHidesWhenIdleAndItsButtonsOpenTheirWindows()
		{
			MuseumHUD hud = StartWorld().GetWorldHUDController();
			PlayerManager playerManager = GeneralManager.Instance.PlayerManager;
			// 61 seconds of idle time hide the HUD, and collecting brings it back. The stone text
			// shows "1,234" at once, while the regular ticker counts from 500 to 1,500.
			Engine.Run(61, 1f / 3f);
			Assert.False(hud.rootHUD.activeSelf);

			playerManager.Collect("stone", 1234);
			playerManager.Collect("regular", 1000);
			Assert.True(hud.rootHUD.activeSelf);
			Assert.Equal("1,234", hud.resourceStoneText.text);
			Engine.Run(10, 0.25f);
			Assert.Equal("1,500", hud.hudTickersController.regularTicker.text.text);

			hud.OnPremiumButtonClicked();
			Assert.NotNull(Shown<IAPController>());
			hud.OnEverythingElseButtonClicked();
			Assert.NotNull(Shown<SettingsController>());
			hud.OnSocialButtonClicked();
			Assert.NotNull(Shown<SocialLoginController>());
			hud.OnPopcornButtonClicked();
			Assert.NotNull(Shown<PopcornController>());
		}

		[Fact]
		public void TakeMeThereToTheMuseumsStoreOpensItOnTheCategoryAsked()
		{
			DialogModalManager manager = StartWorld();
			// Only the building id "Museum" handles the show_iap action. For "hall" the call
			// returns false and nothing opens. The part after the colon picks the bundles
			// category.
			Assert.False(manager.OnTakeMeThereBuilding(new Dictionary<string, object> { { TakeMeThere.BUILDING_ID_KEY, "hall" }, { TakeMeThere.ACTION_KEY, "show_iap:bundles" } }));
			Assert.Null(Shown<IAPController>());

			Assert.True(manager.OnTakeMeThereBuilding(new Dictionary<string, object> { { TakeMeThere.BUILDING_ID_KEY, "Museum" }, { TakeMeThere.ACTION_KEY, "show_iap:bundles" } }));
			RunFrames(1);
			Assert.Equal("IAP_BUNDLES", Shown<IAPController>().titleText.textId);
		}

		[Fact]
		public void TheSettingsMusicSwitchMutesTheMusicAndIsKeptAcrossARestart()
		{
			StartWorld().ShowSettingsModal();
			Assert.True(Shown<SettingsController>().musicToggle.isOn);
			// Music is on at first. Turning it off mutes every AudioSource on the music manager,
			// and the setting is still off after a restart.
			Shown<SettingsController>().musicToggle.isOn = false;
			Assert.All(GeneralManager.Instance.MusicManager.GetComponents<AudioSource>(), s => Assert.True(s.mute));

			Restart();
			Engine.RegisterScene("World", () => ModalScene.Build());
			StartWorld().ShowSettingsModal();
			Assert.False(Shown<SettingsController>().musicToggle.isOn);
			Assert.All(GeneralManager.Instance.MusicManager.GetComponents<AudioSource>(), s => Assert.True(s.mute));
		}
	}
}
