/*
 * Shows a leaderboard window with two toggles, one per board. Selecting a different board clears
 * the list, locks both toggles and asks the social manager to load that board. The loaded
 * notification fills the recycled scroll list and the local player's own row. OnShow subscribes to
 * that notification and OnClose unsubscribes. On close, the ranks found for the local user are
 * written to the player passed to Init.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static MinoVo.Social;

public class SocialLeaderboardController : WindowController 
{
	public Toggle globalLeaderboardToggle;
	public Toggle friendsLeaderboardToggle;
	public LoopVerticalScrollRect loopVerticalScrollRect;
	public GameObject leaderboardUserStatPrefab;
	public GameObject meStats;
	public Text mePositionText;
	public AsyncImage meAvatarImage;
	public Text meNameText;
	public Text meCaptainsPicsText;
	public Text meMasteriesText;
	public Text meScoreText;
	public GameObject leaderboardLoadingActivity;
    [HideInInspector]
    public Dictionary<string, Sprite> picturesCache = new Dictionary<string, Sprite>();

    private List<Leaderboard> _leaderboards;
	private IPlayer player;
	private ToggleGroup toggleGroup;
	private LeaderboardType _activeLeaderboardType;

    /// <summary>
    /// These are 1-based ranks of the local user, and -1 means not found yet. OnShow does not reset
    /// them, so a rank found during an earlier showing can still be saved on close.
    /// </summary>
    private int positionInFriends = -1;
    private int positionInGlobal = -1;
    
    public LeaderboardType activeLeaderboardType
    {
        get { return _activeLeaderboardType; }
    }

    public void Init(IPlayer player)
    {
        this.player = player;
    }

	void Awake()
	{
		// The first entry leaves type at the enum's default value; the second is Friends.
		_leaderboards = new List<Leaderboard>() 
		{
			new Leaderboard() { toggle = globalLeaderboardToggle },
			new Leaderboard() { type = LeaderboardType.Friends, toggle = friendsLeaderboardToggle },
		};

		// With switch-off disallowed, one toggle stays on once any is selected.
		toggleGroup = this.gameObject.AddComponent<ToggleGroup>();
		toggleGroup.allowSwitchOff = false;

		foreach(var leaderboard in _leaderboards)
		{
			toggleGroup.RegisterToggle(leaderboard.toggle);
			leaderboard.toggle.group = toggleGroup;

			// Copied so each listener keeps the type its entry had during Awake.
			var type = leaderboard.type;
			leaderboard.toggle.onValueChanged.AddListener(active => onToggle(type, active));
		}
	}

	public override void OnShow()
	{
		base.OnShow();

		NotificationCenter.OnLeaderboardLoaded += OnLeaderboardLoaded;

		// Setting the active type to the second entry's type first lets onToggle treat the first
		// toggle's activation as a change of board, so a load starts.
		_activeLeaderboardType = _leaderboards[1].type;
		_leaderboards[0].toggle.isOn = false;
		_leaderboards[0].toggle.isOn = true;
	}

	void onToggle(LeaderboardType type, bool active)
	{
		// Deactivations and re-selecting the board already shown are ignored, so only a real
		// switch starts a load.
		if (active && _activeLeaderboardType != type) 
		{
			Clear();

			foreach(var leaderboard in _leaderboards)
			{
				// The toggles stay locked and the spinner stays visible until OnLeaderboardLoaded
				// receives this same type.
				leaderboard.toggle.interactable = false;
			}
			leaderboardLoadingActivity.SetActive(true);
			
			_activeLeaderboardType = type;
			GeneralManager.Instance.SocialManager.LoadLeaderboard(type);

			Debug.Log(type);	
		}
	}

	void OnLeaderboardLoaded(LeaderboardType type)
	{
		// Results for a board the user has already left are dropped, and the toggles stay locked
		// until the active board's result arrives.
		if (type != _activeLeaderboardType)
			return;

		Clear();
		List<LeaderboardPlayerStats> stats = GeneralManager.Instance.SocialManager.GetLeaderboard(type);
		loopVerticalScrollRect.totalCount = stats.Count;
		loopVerticalScrollRect.RefillCells();
		
		for (int i = 0; i < stats.Count; i++) 
		{
			LeaderboardPlayerStats entry = stats [i];
			// The first entry matching the local user's customId sets the rank, e.g. index 0 gives
			// position 1. With no match, the row hidden by Clear stays hidden.
			if (entry.user.customId == localUser.customId) 
			{
                int position = i + 1;
				SetMeStats(entry, position);
                switch (type)
                {
                    case LeaderboardType.Global:
                    {
                        positionInGlobal = position;
                        break;
                    }
                    case LeaderboardType.Friends:
                    {
                        positionInFriends = position;
                        break;
                    }
                }
				break;
			}
		}

		foreach(var leaderboard in _leaderboards)
		{
			leaderboard.toggle.interactable = true;
		}
		leaderboardLoadingActivity.SetActive(false);
	}

	void Clear()
	{
		loopVerticalScrollRect.ClearCells();
		meStats.SetActive(false);
        picturesCache.Clear();
	}

	void SetMeStats(LeaderboardPlayerStats stats, int position)
	{
		mePositionText.text = position.ToString();
		meNameText.text = string.Format(GeneralManager.Instance.LocalizationManager.getLocalizedText("LEADERBOARD_ME_NAME"), stats.user.displayName);
		// The dictionary indexer throws if any of these three keys is missing.
		meCaptainsPicsText.text = stats.stats["TotalCaptainPictures"].ToString();
		meMasteriesText.text = stats.stats["TotalMasteries"].ToString();
		meScoreText.text = stats.stats["AlbumScore"].ToString();
		meAvatarImage.Load(stats.user.thumbnail);
		meStats.SetActive(true);
	}

	public override void OnClose()
	{
		NotificationCenter.OnLeaderboardLoaded -= OnLeaderboardLoaded;
        // A value of -1 means the user was not on that board, so the stored last position is left
        // unchanged.
        if (positionInFriends != -1)
        {
            player.Leaderboard.LastPositionInFriends = positionInFriends;
        }
        if (positionInGlobal != -1)
        {
            player.Leaderboard.LastPositionInGlobal = positionInGlobal;
        }

        picturesCache.Clear();

		base.OnClose();
	}

    public void OnFriendsListBUtton()
    {
        dialogModalManager.ShowFriendsModal();
        Close();
    }

    public void OnInviteMoreFriendsButton()
    {
        dialogModalManager.ShowSocialInviteFriendsModal();
        Close();
    }

	/// <summary>
	/// Pairs a board type with the toggle that selects it.
	/// </summary>
	public class Leaderboard
	{		
		public LeaderboardType type;
		public Toggle toggle;
	}
}
