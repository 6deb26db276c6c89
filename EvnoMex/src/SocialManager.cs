using System;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using static MinoVo.Social;

/// <summary>
/// The player's social account: follows the social user once it is loaded, links it with Facebook,
/// Game Center and Google, and loads the leaderboards, ranked by album score.
/// </summary>
public class SocialManager : ISocialManager
{
	private const string LEADERBOARD_STATISTIC = "AlbumScore";

	private Dictionary<LeaderboardType, List<LeaderboardPlayerStats>> leaderboards = new Dictionary<LeaderboardType, List<LeaderboardPlayerStats>>();

	public User LocalUser { get; private set; }

	public void Init()
	{
		NotificationCenter.OnSocialUserLoaded += OnSocialUserLoaded;
		OnSocialUserLoaded();
	}

	private void OnSocialUserLoaded()
	{
		LocalUser = Authorizer.localUser;
	}

	public void LoadLeaderboard(LeaderboardType type)
	{
		LoadLeaderboard(type, null);
	}

	private void LoadLeaderboard(LeaderboardType type, Action onLoaded)
	{
		Leaderboards.GetLeaderboard(type, LEADERBOARD_STATISTIC, stats =>
		{
			leaderboards[type] = stats;
			NotificationCenter.TriggerOnLeaderboardLoaded(type);
			if (onLoaded != null)
				onLoaded();
		}, error => Debug.LogError(error.description));
	}

	/// <summary>
	/// Loads the global and the friends board; once both are in, the leaderboards are loaded.
	/// </summary>
	public void LoadLeaderboards()
	{
		int pending = 2;
		Action onLoaded = () =>
		{
			if (--pending == 0)
				NotificationCenter.TriggerOnLeaderboardsLoaded();
		};
		LoadLeaderboard(LeaderboardType.Global, onLoaded);
		LoadLeaderboard(LeaderboardType.Friends, onLoaded);
	}

	/// <summary>
	/// The social buttons are shown once the social user is loaded.
	/// </summary>
	public bool ShouldShowSocialButton()
	{
		return LocalUser != null;
	}

	public bool HasFriendRequest()
	{
		bool hasRequest = false;
		if (LocalUser != null)
		{
			Inbox.GetInboxItems(Inbox.InboxItem.Type.FriendRequest, items => hasRequest = items.Count > 0, null);
		}
		return hasRequest;
	}

	/// <summary>
	/// Asks Facebook friends to play; the request carries where it was sent from.
	/// </summary>
	public void SendInvite(string source)
	{
		FB.AppRequest(GeneralManager.Instance.LocalizationManager.getLocalizedText("SOCIAL_INVITE_MESSAGE"), data: source);
	}

	/// <summary>
	/// Null until the board has been loaded.
	/// </summary>
	public List<LeaderboardPlayerStats> GetLeaderboard(LeaderboardType type)
	{
		List<LeaderboardPlayerStats> stats;
		leaderboards.TryGetValue(type, out stats);
		return stats;
	}

	/// <summary>
	/// Each link signs in to the platform, then links its account to the social user. An account
	/// linked to another user asks whether to open the account info, and the answer goes to
	/// onAlreadyLinked.
	/// </summary>
	public void LinkFacebookAccount(Action onLinked, GenericModalController.GenericModalResult onAlreadyLinked)
	{
		ActivityDimmer.Show();
		Authorizer.FacebookLogin(() => Link(localUser.LinkFacebookAccount, onLinked, onAlreadyLinked), LinkFailed);
	}

	public void LinkGameCenterAccount(Action onLinked, GenericModalController.GenericModalResult onAlreadyLinked)
	{
		ActivityDimmer.Show();
		UnityEngine.Social.localUser.Authenticate(success =>
		{
			if (success)
				Link(localUser.LinkGameCenterAccount, onLinked, onAlreadyLinked);
			else
				LinkFailed(null);
		});
	}

	public void LinkGoogleAccount(Action onLinked, GenericModalController.GenericModalResult onAlreadyLinked)
	{
		ActivityDimmer.Show();
		PlayGamesPlatform.Instance.Authenticate(success =>
		{
			if (success)
				Link(localUser.LinkGoogleAccount, () => { NotificationCenter.TriggerOnGooglePlayLogin(); onLinked(); }, onAlreadyLinked);
			else
				LinkFailed(null);
		});
	}

	private void Link(Action<Action, Action<Error>> link, Action onLinked, GenericModalController.GenericModalResult onAlreadyLinked)
	{
		link(() =>
		{
			ActivityDimmer.Hide();
			onLinked();
		}, error =>
		{
			if (error.code != ErrorCode.AccountAlreadyLinked)
			{
				LinkFailed(error);
				return;
			}
			ActivityDimmer.Hide();
			GenericModalController.CreateTemporary("SETTINGS_ACCOUNT_ALREADY_LINKED", "SETTINGS_ACCOUNT_ALREADY_LINKED_DESC", onAlreadyLinked, "SETTINGS_ACCOUNT_INFO", "GENERIC_CANCEL");
		});
	}

	private void LinkFailed(Error error)
	{
		ActivityDimmer.Hide();
		GenericModalController.CreateTemporary("SETTINGS_LOGIN_FAILED", "SETTINGS_LOGIN_FAILED_DESC");
	}
}
