/*
 * Drives the social login window in the world scene that ModalScene builds. Each test starts the
 * game, sets the Facebook, Google Play and Game Center device accounts, opens the window through
 * the dialog modal manager and presses its buttons. It answers the generic modals that appear by
 * button index. The asserts follow the local user's linked ids, each button's label text id and
 * interactable state, the uid in use after a recovery, and that no activity dimmer is left.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;
using Xunit;
using static MinoVo.Social;
using Object = UnityEngine.Object;

namespace EvnoMex.Tests
{
	/// <summary>
	/// The social login window.
	/// </summary>
	public class SocialLoginTests : GameTest
	{
		/// <summary>
		/// Gives a fresh platform-prefixed id on each call, so accounts made by one test never
		/// match another's.
		/// </summary>
		static string NewId(string platform)
		{
			return platform + "-" + Guid.NewGuid().ToString("N");
		}

		public SocialLoginTests()
		{
			// The World scene loads through ModalScene.Build, which gives every login button a
			// Label child.
			Engine.RegisterScene("World", () => ModalScene.Build());
		}

		static LocalizedText Label(Button button)
		{
			// Reads the LocalizedText under a button, the Label that ModalScene adds.
			return button.GetComponentInChildren<LocalizedText>();
		}

		/// <summary>The login window, opened through the dialog modal manager.</summary>
		static SocialLoginController LoginWindow()
		{
			DialogModalManager.instance.ShowSocialLoginModal();
			return Object.FindObjectOfType<SocialLoginController>();
		}

		static GenericModalController Modal(string title)
		{
			// Takes the generic modal found and fails the test unless its title text id matches.
			GenericModalController modal = Object.FindObjectOfType<GenericModalController>();
			Assert.Equal(title, modal.Title);
			return modal;
		}

		static void Press(GenericModalController modal, int button)
		{
			modal.OnButtonPressed(button);
			// A frame is run after each press before the test reads state.
			RunFrames(1);
		}

		[Fact]
		public void LinkingThroughThePlatformMarksItsButtonLinked()
		{
			StartGame();
			string facebookId = NewId("fb"), googleId = NewId("google");
			FB.DeviceAccount = facebookId;
			((LocalUser)PlayGamesPlatform.Instance.localUser).deviceAccount = googleId;
			((LocalUser)UnityEngine.Social.localUser).deviceAccount = null;
			SocialLoginController login = LoginWindow();
			Assert.Equal("SOCIAL_LOGIN_FACEBOOK", Label(login.facebookButton).textId);
			Assert.Equal("ACCOUNT_LOGIN_TITLE", login.accountTitle.textId);

			// A linked Facebook button is disabled, while a linked Google button stays
			// interactable and is labelled for logout.
			login.OnFacebookButton();
			Assert.Equal(facebookId, Authorizer.localUser.facebookId);
			Assert.Equal("SOCIAL_LOGIN_FACEBOOK_LINKED", Label(login.facebookButton).textId);
			Assert.False(login.facebookButton.interactable);

			login.OnGoogleButton();
			Assert.Equal(googleId, Authorizer.localUser.googleId);
			Assert.Equal("SOCIAL_LOGOUT_GOOGLE", Label(login.googleButton).textId);
			Assert.True(login.googleButton.interactable);
			RunFrames(1);
			Assert.Null(GameObject.Find("ActivityDimmer"));

			// No Game Center account on the device: the link fails and the button stays unlinked.
			login.OnGameCenterButton();
			// With no Game Center account on the device the failure modal appears, and button 1
			// dismisses it.
			Press(Modal("SETTINGS_LOGIN_FAILED"), 1);
			Assert.Null(Authorizer.localUser.gameCenterId);
			Assert.Equal("SOCIAL_LOGIN_GAMECENTER", Label(login.gameCenterButton).textId);
			Assert.Null(GameObject.Find("ActivityDimmer"));

			// Tapping the linked Google button offers the logout; confirming unlinks it.
			bool loggedOut = false;
			// The handler is added only around the logout press and removed before the asserts.
			NotificationCenter.Notification onLogout = () => loggedOut = true;
			NotificationCenter.OnGooglePlayLogout += onLogout;
			login.OnGoogleButton();
			Press(Modal("SETTINGS_ACCOUNT_LOGOUT"), 1);
			NotificationCenter.OnGooglePlayLogout -= onLogout;
			Assert.True(loggedOut);
			Assert.Null(Authorizer.localUser.googleId);
			Assert.Equal("SOCIAL_LOGIN_GOOGLE", Label(login.googleButton).textId);
		}

		[Fact]
		public void PlatformAccountOfAnotherUserIsNotLinked()
		{
			User other = null;
			// Another user is made first and given a Facebook id, which is then set as this
			// device's Facebook account.
			Authorizer.LoginWithCustomID(NewId("other"), user => other = user, null, true);
			other.facebookId = NewId("fb");
			StartGame();
			FB.DeviceAccount = other.facebookId;
			SocialLoginController login = LoginWindow();

			login.OnFacebookButton();
			// Button 2 dismisses the modal and leaves the window open with nothing linked. Button
			// 1 on the same modal closes the window and opens the settings' recover panel.
			Press(Modal("SETTINGS_ACCOUNT_ALREADY_LINKED"), 2);
			Assert.Null(Authorizer.localUser.facebookId);
			Assert.Equal("SOCIAL_LOGIN_FACEBOOK", Label(login.facebookButton).textId);
			Assert.True(login.gameObject.activeSelf);

			// Asking for the account info closes the window for the settings' account panel.
			login.OnFacebookButton();
			Press(Modal("SETTINGS_ACCOUNT_ALREADY_LINKED"), 1);
			Assert.False(login.gameObject.activeSelf);
			Assert.True(Object.FindObjectOfType<SettingsController>().recoverPanel.activeSelf);
		}

		[Fact]
		public void RecoveringAnotherGameAsksFirstThenRestartsIntoIt()
		{
			User other = null;
			Authorizer.LoginWithCustomID(NewId("other"), user => other = user, null, true);
			other.facebookId = NewId("fb");
			StartGame();
			GeneralManager game = GeneralManager.Instance;
			FB.DeviceAccount = other.facebookId;
			SocialLoginController login = LoginWindow();

			// Recover mode switches the buttons to their recover labels.
			login.OnRecoverButton();
			Assert.Equal("SOCIAL_RECOVER_FACEBOOK", Label(login.facebookButton).textId);
			login.OnFacebookButton();
			GenericModalController warning = Modal("SETTINGS_RECOVER_WARNING");
			// While the warning is open the uid is still the current one; only confirming with
			// button 1 switches it to the other user's.
			Assert.NotEqual(other.customId, RPCService.GetUID());

			Press(warning, 1);
			Assert.Equal(other.customId, RPCService.GetUID());
			Assert.True(MinoVoConfig.PicSync.Enabled);
			// After the switch the game reloads: the loading listener completes, and a new
			// GeneralManager is in place with the other user logged in.
			RunFrames(1);
			LoadingListener listener = Object.FindObjectOfType<LoadingListener>();
			Assert.True(RunUntil(() => listener.IsComplete));
			Assert.NotSame(game, GeneralManager.Instance);
			Assert.Same(other, Authorizer.localUser);
		}

		[Fact]
		public void RecoveringTheGameInUseOrAnUnlinkedAccountOnlyTells()
		{
			StartGame();
			string uid = RPCService.GetUID();
			string googleId = NewId("google");
			// The current user's Google id is also the device's, so recovering through Google
			// finds the game already in use. The new Facebook account is linked to nobody.
			Authorizer.localUser.googleId = googleId;
			var play = (LocalUser)PlayGamesPlatform.Instance.localUser;
			play.deviceAccount = googleId;
			FB.DeviceAccount = NewId("fb");
			SocialLoginController login = LoginWindow();
			login.OnRecoverButton();

			login.OnGoogleButton();
			Press(Modal("SETTINGS_RECOVER_WARNING"), 1);
			Press(Modal("SETTINGS_RECOVER_SAME"), 1);
			login.OnFacebookButton();
			Press(Modal("SETTINGS_RECOVER_NOTLINKED"), 1);
			// Neither path switched games: the uid is unchanged and no dimmer is left.
			Assert.Equal(uid, RPCService.GetUID());
			Assert.Null(GameObject.Find("ActivityDimmer"));
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void OnAndroidGoogleAsksForTheAccountsPermissionThroughThePermissionManager(bool grant)
		{
			// The platform is global, so the finally block sets it back to LinuxPlayer.
			Application.platform = RuntimePlatform.Android;
			try
			{
				StartGame();
				string googleId = NewId("google");
				((LocalUser)PlayGamesPlatform.Instance.localUser).deviceAccount = googleId;
				SocialLoginController login = LoginWindow();
				login.OnGoogleButton();
				// On Android the Google link waits for the accounts permission, so no id is linked
				// yet.
				Assert.Null(Authorizer.localUser.googleId);

				// Granting links the Google id. Denying shows a modal, dismissed with button 2,
				// and links nothing.
				Assert.True(AndroidDevice.AnswerPermissionRequest("android.permission.GET_ACCOUNTS", grant));
				if (grant)
					Assert.Equal(googleId, Authorizer.localUser.googleId);
				else
				{
					Press(Modal("PERMISSION_DENIED_LINKGOOGLE_TITLE"), 2);
					Assert.Null(Authorizer.localUser.googleId);
				}
			}
			finally
			{
				Application.platform = RuntimePlatform.LinuxPlayer;
			}
		}
	}
}
