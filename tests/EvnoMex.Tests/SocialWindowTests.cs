/*
 * Tests the social screens in the world scene that ModalScene builds. These are the leaderboard
 * with its global and friends boards and the player's own row, the inbox cells' texts and actions
 * for each inbox type, the inbox window's clearing of old cells, and the gift stack driven by a
 * GiftStackTester. Other players are made by logging in new custom ids and posting their
 * statistics before StartGame. Inbox cells are built by hand from parts and an item whose data
 * names Ann.
 */
using System;
using System.Collections.Generic;
using PBGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MinoVo.Social;

namespace EvnoMex.Tests
{
	public class SocialWindowTests : GameTest
	{
		/// <summary>A child of the window, holding the part the window reads.</summary>
		static T Part<T>(GameObject window, string name) where T : Component
		{
			var go = new GameObject(name);
			go.transform.SetParent(window.transform, false);
			return go.AddComponent<T>();
		}

		static User SocialUserWithScore(int score)
		{
			User user = null;
			// Logs in a new user with a unique id, then posts its AlbumScore, a tenth of it as
			// TotalCaptainPictures and one mastery, and returns the user made.
			Authorizer.LoginWithCustomID("player-" + Guid.NewGuid().ToString("N"), created => user = created, null, true);
			Leaderboards.UpdatePlayerStatistics(new Dictionary<string, int> { { "AlbumScore", score }, { "TotalCaptainPictures", score / 10 }, { "TotalMasteries", 1 } }, null, null);
			return user;
		}

		public SocialWindowTests()
		{
			Engine.RegisterScene("World", () => ModalScene.Build());
		}

		/// <summary>The leaderboard, opened through the dialog modal manager.</summary>
		static SocialLeaderboardController OpenLeaderboard()
		{
			DialogModalManager.instance.ShowSocialLeaderboardModal();
			return UnityEngine.Object.FindObjectOfType<SocialLeaderboardController>();
		}

		[Fact]
		public void LeaderboardShowsBothBoardsWithThePlayersRowAndKeepsThePositions()
		{
			// Two users score 500 and 400, and the first is made the player's friend below; the
			// player posts 300.
			User friend = SocialUserWithScore(500);
			SocialUserWithScore(400);
			Server.SetTable("TextConfigEN", "{\"LEADERBOARD_ME_NAME\": {\"Text\": \"{0} (you)\"}}");
			StartGame();
			Authorizer.localUser.displayName = "Me";
			Authorizer.localUser.thumbnail = "Social_Avatar_03";
			Leaderboards.UpdatePlayerStatistics(new Dictionary<string, int> { { "AlbumScore", 300 }, { "TotalCaptainPictures", 12 }, { "TotalMasteries", 4 } }, null, null);
			Friends.Add(friend.playFabId, null, null);

			SocialLeaderboardController board = OpenLeaderboard();
			Assert.Equal(LeaderboardType.Global, board.activeLeaderboardType);
			Assert.True(board.loopVerticalScrollRect.totalCount >= 3);
			// Only this test's users score above the player.
			Assert.Equal("3", board.mePositionText.text);
			// The name comes from LEADERBOARD_ME_NAME with the display name in {0}; the row also
			// shows captain pictures, masteries and score.
			Assert.Equal(new[] { "Me (you)", "12", "4", "300" }, new[] { board.meNameText.text, board.meCaptainsPicsText.text, board.meMasteriesText.text, board.meScoreText.text });
			Assert.True(board.meStats.activeSelf);
			// The avatar sprite and the end of the loading activity are checked after two frames.
			RunFrames(2);
			Assert.Equal("Social_Avatar_03", board.meAvatarImage.GetComponent<Image>().sprite.name);
			Assert.False(board.leaderboardLoadingActivity.activeSelf);

			// Turning on the friends toggle turns off the global one, which stays interactable for
			// switching back.
			board.friendsLeaderboardToggle.isOn = true;
			Assert.Equal(LeaderboardType.Friends, board.activeLeaderboardType);
			Assert.False(board.globalLeaderboardToggle.isOn);
			Assert.Equal(2, board.loopVerticalScrollRect.totalCount);
			// The friends board holds only the friend and the player, so it has 2 rows and the
			// player is 2nd.
			Assert.Equal("2", board.mePositionText.text);
			Assert.True(board.globalLeaderboardToggle.interactable);

			// Closing stores the last position seen on each board in the player's leaderboard
			// data.
			board.Close();
			IPlayer player = GeneralManager.Instance.Player;
			Assert.Equal(3, player.Leaderboard.LastPositionInGlobal);
			Assert.Equal(2, player.Leaderboard.LastPositionInFriends);
		}

		[Fact]
		public void BoardWithoutThePlayerHidesTheOwnRowAndKeepsTheSavedPosition()
		{
			SocialUserWithScore(200);
			StartGame();
			IPlayer player = GeneralManager.Instance.Player;
			player.Leaderboard.LastPositionInGlobal = 7;

			SocialLeaderboardController board = OpenLeaderboard();
			Assert.True(board.loopVerticalScrollRect.totalCount >= 1);
			// The player posted no score here, so the own row is hidden, and closing keeps the
			// saved position 7 instead of overwriting it.
			Assert.False(board.meStats.activeSelf);
			board.Close();
			Assert.Equal(7, player.Leaderboard.LastPositionInGlobal);
		}

		static InboxCellController InboxCell(InboxType type)
		{
			// The cell is given each text and button part it reads, then initialised with one item
			// whose data has Ann as to_name.
			var cell = new GameObject("InboxCell").AddComponent<InboxCellController>();
			cell.titleText = Part<Text>(cell.gameObject, "Title");
			cell.descriptionText = Part<Text>(cell.gameObject, "Description");
			cell.actionButton = Part<Button>(cell.gameObject, "Action").gameObject;
			cell.actionButtonText = Part<Text>(cell.actionButton, "Label");
			cell.Init(GeneralManager.Instance.SocialManager, new InboxItem { Id = "box-1", Type = type, Title = "Title", Message = "Message", Data = new Dictionary<string, string> { { "to_name", "Ann" } } });
			return cell;
		}

		/// <summary>
		/// Notifications and received requests show the item's own title and message, while the
		/// other kinds build their texts from to_name. The action button shows for notifications
		/// (with an empty label), received requests (Send) and accepted boxes (Claim).
		/// </summary>
		[Theory]
		[InlineData(InboxType.NOTIFICATION, "Title", "Message", true, "")]
		[InlineData(InboxType.FRIENDSHIP_BOX_REQUEST_SENT, "Help Requested", "You request Ann  to send you a friendship box", false, "")]
		[InlineData(InboxType.FRIENDSHIP_BOX_REQUEST_RECEIVED, "Title", "Message", true, "Send")]
		[InlineData(InboxType.FRIENDSHIP_BOX_ACCEPTED, "You got Help", "Ann send you a friendship box", true, "Claim")]
		[InlineData(InboxType.FRIENDSHIP_BOX_CLAIMED, "You got Help", "Ann send you a friendship box", false, "")]
		public void InboxCellShowsItsKindsTextAndAction(InboxType type, string title, string description, bool action, string actionText)
		{
			InboxCellController cell = InboxCell(type);
			Assert.Equal(new[] { title, description, actionText }, new[] { cell.titleText.text, cell.descriptionText.text, cell.actionButtonText.text });
			Assert.Equal(action, cell.actionButton.activeSelf);
		}

		[Fact]
		public void InboxCellActionsSendARequestAndClaimABox()
		{
			var accepted = new List<InboxItem>();
			var opened = new List<InboxItem>();
			InboxCellController request = InboxCell(InboxType.FRIENDSHIP_BOX_REQUEST_RECEIVED);
			request.OnAcceptFriendshipBox += accepted.Add;
			// Sending on a received request raises OnAcceptFriendshipBox with the item and
			// destroys the cell by the next frame; == null uses Unity's equality for destroyed
			// objects.
			request.OnActionButtonClicked();
			RunFrames(1);
			Assert.Equal("box-1", Assert.Single(accepted).Id);
			Assert.True(request == null);

			InboxCellController box = InboxCell(InboxType.FRIENDSHIP_BOX_ACCEPTED);
			box.OnOpenFriendshipbox += opened.Add;
			// Claiming an accepted box raises OnOpenFriendshipbox once and keeps the cell.
			box.OnActionButtonClicked();
			RunFrames(1);
			Assert.Single(opened);
			Assert.False(box == null);
		}

		[Fact]
		public void InboxWindowClearsItsOldCellsWhenShown()
		{
			StartGame();
			var window = new GameObject("Inbox");
			// The window starts inactive with one old cell already under its content, and Show
			// clears it within a frame.
			window.SetActive(false);
			var inbox = window.AddComponent<InboxController>();
			inbox.scrollContent = new GameObject("Content");
			InboxCell(InboxType.NOTIFICATION).transform.SetParent(inbox.scrollContent.transform, false);
			inbox.Show();
			RunFrames(1);
			Assert.Equal(0, inbox.scrollContent.transform.childCount);
		}

		[Fact]
		public void GiftStackShowsTheTopGiftAndAcceptingRemovesIt()
		{
			StartGame();
			IPlayer player = GeneralManager.Instance.Player;
			var testerObject = new GameObject("GiftStackTester");
			// The tester's object stays inactive while its stack is wired, so the component first
			// runs with stackController already set.
			testerObject.SetActive(false);
			var stack = new GameObject("SocialGiftStackModal_P").AddComponent<SocialGiftStackController>();
			stack.fromNameText = stack.gameObject.AddComponent<Text>();
			testerObject.AddComponent<GiftStackTester>().stackController = stack;
			testerObject.SetActive(true);
			Assert.False(stack.gameObject.activeSelf);
			// The stack stays hidden with 4 world drops present; after 10 frames it shows the top
			// gift, from User 3.
			Assert.Equal(4, player.Museum.WorldDrops.Drops.Count);

			RunFrames(10);
			Assert.True(stack.gameObject.activeSelf);
			Assert.Equal("User 3", stack.fromNameText.text);

			// Accepting hides the stack, removes the user_3 drop and counts one accepted gift.
			// Showing again brings up the next gift down, from User 2.
			stack.OnAcceptButton();
			Assert.False(stack.gameObject.activeSelf);
			Assert.Equal(new[] { "user_0", "user_1", "user_2" }, player.Museum.WorldDrops.Drops.ConvertAll(drop => drop.Data["from"]));
			Assert.Equal(1, player.NumGiftsAccepted);
			testerObject.GetComponent<GiftStackTester>().OnShowGifts();
			Assert.Equal("User 2", stack.fromNameText.text);
		}
	}
}
