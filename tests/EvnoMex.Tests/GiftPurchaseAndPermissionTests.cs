using System;
using System.Collections.Generic;
using System.Linq;
using static MinoVo.Social;
using PBGame;
using UnityEngine;
using Xunit;
using Permission = MinoVo.PermissionUtil.Permission;

namespace EvnoMex.Tests
{
	public class GiftPurchaseAndPermissionTests : GameTest
	{
		/// <summary>
		/// The user is read straight after the login call, so this relies on the callback having
		/// run before the call returns.
		/// </summary>
		static User NewSocialUser()
		{
			User user = null;
			Authorizer.LoginWithCustomID("friend-" + Guid.NewGuid().ToString("N"), created => user = created, null, true);
			return user;
		}

		/// <summary>
		/// Each sender id becomes a GIFT drop whose data names the sender under the key from.
		/// </summary>
		static PBWorldDrops GiftDrops(params string[] senders)
		{
			return new PBWorldDrops { Drops = senders.Select(uid => new PBWorldDrop { Type = PBWorldDrop.DropType.GIFT, Data = new Dictionary<string, string> { { "from", uid } } }).ToList() };
		}

		[Fact]
		public void GiftToAFriendReachesTheirInboxAndStartsTheCooldown()
		{
			User friend = NewSocialUser();
			StartGame();
			string sender = Authorizer.localUser.playFabId;
			SocialGiftManager gifts = GeneralManager.Instance.SocialGiftManager;
			TimeManager time = GeneralManager.Instance.TimeManager;
			// Pinning a whole-second send time as the server time lets the cooldown's edge be
			// tested exactly.
			double sentAt = Math.Floor(time.CurrentTimeStamp());
			time.LastServerTimeStamp = sentAt;
			Assert.True(gifts.CanSendGiftTo(friend.playFabId));
			gifts.SendGift(friend);
			Assert.False(gifts.CanSendGiftTo(friend.playFabId));
			Assert.Equal(1, GeneralManager.Instance.Player.NumGiftsSent);
			// The cooldown (86400 s) must be passed, not just reached.
			time.LastServerTimeStamp = sentAt + 86400;
			Assert.False(gifts.CanSendGiftTo(friend.playFabId));
			time.LastServerTimeStamp = sentAt + 86401;
			Assert.True(gifts.CanSendGiftTo(friend.playFabId));

			// Restarting and storing the friend's custom id as the UID logs the next start in as
			// the friend.
			Restart();
			PlayerPrefs.SetString("RPCService/UID", friend.customId);
			StartGame();
			gifts = GeneralManager.Instance.SocialGiftManager;
			Assert.Equal(sender, Assert.Single(gifts.Gifts).from);
			Assert.Equal(1, gifts.GiftsUnopened());
		}

		[Fact]
		public void AcceptedGiftsPayWithinTheDailyLimitUntilANewDay()
		{
			// The config caps premium at 7 a day and offers reward sets by player level. At level
			// 1 the one set pays, not the sets for levels 0 and 5.
			Server.SetTable("SocialConfig", "{\"Social\": {\"CooldownTimeGifts\": 60, \"LimitPremiumPerDay\": 7}}");
			Server.SetTable("SocialGiftRewardConfig", "{\"default\": {\"Uid\": \"default\", \"RegularWeight\": 1, \"Regular\": [10, 11]}," +
				"\"start\": {\"Uid\": \"start\", \"PlayerLevel\": 0, \"TicketsWeight\": 1, \"Tickets\": [3, 4]}," +
				"\"one\": {\"Uid\": \"one\", \"PlayerLevel\": 1, \"PremiumWeight\": 1, \"Premium\": [5, 6]}," +
				"\"five\": {\"Uid\": \"five\", \"PlayerLevel\": 5, \"RegularWeight\": 1, \"Regular\": [99, 100]}}");
			StartGame();
			IPlayer player = GeneralManager.Instance.Player;
			SocialGiftManager gifts = GeneralManager.Instance.SocialGiftManager;
			player.Level = 1;
			player.Museum.WorldDrops = GiftDrops("a", "b", "c");
			long premium = player.Wallet.GetAmount("premium"), regular = player.Wallet.GetAmount("regular");

			// The level 1 config gives 5 premium; once the day's premium (10) is over the limit (7),
			// the default config is used.
			Dictionary<string, int> reward = gifts.AcceptAllRewards();
			Assert.Equal(new Dictionary<string, int> { { "premium", 10 }, { "regular", 10 } }, reward);
			Assert.Equal(premium + 10, player.Wallet.GetAmount("premium"));
			Assert.Equal(regular + 10, player.Wallet.GetAmount("regular"));
			Assert.Equal(3, player.NumGiftsAccepted);

			// Init on the same day keeps the premium already counted, so the default set pays.
			// Moving server time a day on and calling Init again lets premium pay once more.
			gifts.Init();
			Assert.Equal(new Dictionary<string, int> { { "regular", 10 } }, gifts.AcceptReward("a"));
			TimeManager time = GeneralManager.Instance.TimeManager;
			time.LastServerTimeStamp = time.CurrentTimeStamp() + 86400;
			gifts.Init();
			Assert.Equal(new Dictionary<string, int> { { "premium", 5 } }, gifts.AcceptReward("a"));

			// An accepted gift pays the reward it gives back to be shown.
			premium = player.Wallet.GetAmount("premium");
			Assert.Equal(new Dictionary<string, int> { { "premium", 5 } }, gifts.AcceptGift("a"));
			Assert.Equal(premium + 5, player.Wallet.GetAmount("premium"));
		}

		[Fact]
		public void ThankYousGoBackToTheSendersOfTheGifts()
		{
			User[] senders = { NewSocialUser(), NewSocialUser() };
			StartGame();
			string me = Authorizer.localUser.playFabId;
			IPlayer player = GeneralManager.Instance.Player;
			SocialGiftManager gifts = GeneralManager.Instance.SocialGiftManager;
			// With no world drops, both lists come back empty rather than failing.
			player.Museum.WorldDrops = null;
			Assert.Empty(gifts.GetThankYouAllFriends());
			Assert.Empty(gifts.AcceptAllRewards());
			player.Museum.WorldDrops = GiftDrops(senders[0].playFabId, senders[1].playFabId);
			// This drop's type is not GIFT, so only the two gift senders get thank-yous.
			player.Museum.WorldDrops.Drops.Add(new PBWorldDrop { Type = 1, Data = new Dictionary<string, string> { { "from", "not-a-gift" } } });

			foreach (string uid in gifts.GetThankYouAllFriends())
				gifts.SendThankYouGift(uid);
			Assert.Equal(2, player.NumGiftsThankyouSent);
			// A thank-you also starts the gift cooldown toward that sender.
			Assert.False(gifts.CanSendGiftTo(senders[1].playFabId));

			foreach (User sender in senders)
			{
				// Logging in as each sender shows a single gift in their inbox, sent by the local
				// user.
				Authorizer.LoginWithCustomID(sender.customId, null, null, false);
				List<Inbox.InboxItem> items = null;
				Inbox.GetInboxItems(Inbox.InboxItem.Type.Gift, found => items = found, null);
				Assert.Equal(me, Assert.Single(items).from);
			}
		}

		[Fact]
		public void StoreIsReadyWithCategoriesAndItemsInTheirOrder()
		{
			StartGame();
			IAPManager store = GeneralManager.Instance.IAPManager;
			Assert.True(store.Ready);
			// Categories come back by their Order values, and a category's items in their
			// configured order.
			Assert.Equal(new[] { 1, 2 }, store.GetAllCategories().Select(category => category.Order));
			Assert.Equal(new[] { "com.example.museum.premium_small", "com.example.museum.premium_large" }, store.GetPurchasableItems("premium").Select(item => item.Id));
			Assert.Equal("com.example.museum.starter_bundle", store.GetPurchasableItemByConfigId("starter_bundle").Id);
		}

		[Fact]
		public void PurchaseNotCompletedByTheStoreEndsCancelledAndGrantsNothing()
		{
			StartGame();
			IPlayer player = GeneralManager.Instance.Player;
			long premium = player.Wallet.GetAmount("premium");
			// Without the store completing it, the purchase ends cancelled: nothing is paid,
			// verify_purchase is never called, and no activity dimmer is left.
			GeneralManager.Instance.IAPManager.InitiatePurchase("com.example.museum.premium_small");
			RunFrames(10);
			Assert.Equal(premium, player.Wallet.GetAmount("premium"));
			Assert.DoesNotContain("verify_purchase", Server.Calls);
			Assert.Null(GameObject.Find("ActivityDimmer"));
		}

		[Fact]
		public void CompletedPurchasesAreVerifiedByTheServerAndPaid()
		{
			StartGame();
			IPlayer player = GeneralManager.Instance.Player;
			IAPManager store = GeneralManager.Instance.IAPManager;
			// Purchases complete only while this is on; the finally block turns it off so a
			// failure here doesn't carry into other tests.
			Unibiller.CompletePurchasesInTests(true);
			try
			{
				store.InitiatePurchase("com.example.museum.premium_small");
				store.InitiatePurchase("com.example.museum.starter_bundle");
			}
			finally
			{
				Unibiller.CompletePurchasesInTests(false);
			}
			// Verification goes through the server over several frames, so the test waits until
			// both purchases are in the history.
			Assert.True(RunUntil(() => player.PlayerDO.IAPHistory != null && player.PlayerDO.IAPHistory.Count == 2));
			Assert.Equal(25 + 100 + 50, player.Wallet.GetAmount("premium"));
			Assert.Equal(200, player.Vault.GetAmount("stone"));
			Assert.Equal(3.98, player.PlayerDO.TotalIAPUSD, 6);
			Assert.Equal("starter_bundle", player.PlayerDO.MaxIAPBought);

			// The server's wallet holds the premium bought: the next login brings it.
			Restart();
			StartGame();
			// The 175 is the 25 + 100 + 50 paid before the restart.
			Assert.Equal(175, GeneralManager.Instance.Player.Wallet.GetBoughtAndEarned("premium"));
		}

		[Fact]
		public void AnsweredPermissionRequestReachesTheManagerAndGrantsThePermission()
		{
			AndroidPermissionManager permissions = ISN_Singleton<AndroidPermissionManager>.Instance;
			Assert.Same(permissions, AndroidPermissionManager.Instance);
			var granted = new List<Permission>();
			permissions.OnPermissionGranted += granted.Add;
			Assert.False(permissions.HasPermission(Permission.GET_ACCOUNTS));
			permissions.RequestPermission(Permission.GET_ACCOUNTS);
			// A request alone grants nothing. The device answer below raises OnPermissionGranted,
			// and only then does HasPermission turn true, for that permission alone.
			Assert.False(permissions.HasPermission(Permission.GET_ACCOUNTS));

			Assert.True(AndroidDevice.AnswerPermissionRequest("android.permission.GET_ACCOUNTS", true));
			Assert.Equal(new[] { Permission.GET_ACCOUNTS }, granted);
			Assert.True(permissions.HasPermission(Permission.GET_ACCOUNTS));
			Assert.False(permissions.HasPermission(Permission.READ_PHONE_STATE));
		}

		[Fact]
		public void PermissionResultSkipsOtherPermissionsAndStatuses()
		{
			AndroidPermissionManager permissions = ISN_Singleton<AndroidPermissionManager>.Instance;
			var granted = new List<Permission>();
			var denied = new List<Permission>();
			permissions.OnPermissionGranted += granted.Add;
			permissions.OnPermissionDenied += denied.Add;
			// Only the denial fires: CAMERA is skipped as another permission and ASK_LATER as
			// another status.
			permissions.OnRequestPermissionResult("[{\"permission\": \"android.permission.CAMERA\", \"status\": \"PERMISSION_GRANTED\"}," +
				"{\"permission\": \"android.permission.READ_PHONE_STATE\", \"status\": \"PERMISSION_DENIED\"}," +
				"{\"permission\": \"android.permission.GET_ACCOUNTS\", \"status\": \"ASK_LATER\"}]");
			Assert.Empty(granted);
			Assert.Equal(new[] { Permission.READ_PHONE_STATE }, denied);
		}
	}
}
