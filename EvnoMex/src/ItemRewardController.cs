/*
 * Reward screen shown after a level: it lays out one card per item reward in a 3-, 4- or 5-slot
 * panel and waits for the player to pick them. Each pick applies its currency at once, tracks
 * objectives and stores artifacts or gift shop items in the museum. Museum value and XP are summed
 * and applied once the last card is picked, and the exit buttons then appear after a short delay.
 * Close instead forces the remaining picks and goes straight to the world map.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;
using System.Collections.Generic;
using PBConfig;

public class ItemRewardController : MonoBehaviour {
	public delegate void GotoWorldmap();
	public GotoWorldmap OnGotoWorldmap;
	public GameObject rewardButtonPrefab;
	public GameObject threeRewardsPanel;
	public GameObject fourRewardsPanel;
	public GameObject fiveRewardsPanel;
	private float cellAnimationDelayToClose = 0.25f;
	public TourSummaryController tourSummary;
	public GameObject levelSelectButton;
	public GameObject archipelagoButton;
	public GameObject replaykitButton;
	private IPlayer player;
	private IPlayerManager playerManager;
	private LevelSession levelSession;
	private int remainingItems;
	private GameObject panel;
	private PlayerObjectivesManager playerObjectivesManager;
	private bool closing;
	private long museumValueEarned = 0;
	private long playerXPEarned = 0;
	private long coinsEarned = 0;
	private long premiumEarned = 0;
	private long resourcesEarned = 0;
	private Dictionary<string, int> currencyRewards = null;

	private void Start()
	{
		currencyRewards = new Dictionary<string,int> ();
		player = GeneralManager.Instance.Player;
		playerManager = GeneralManager.Instance.PlayerManager;
		levelSession = FindObjectOfType<LevelSession> ();
		playerObjectivesManager = GeneralManager.Instance.PlayerObjectivesManager;
		closing = false;
		
		// Reward counts other than 3, 4 or 5 fall back to the three-slot panel.
		IList<ItemRewardConfig> rewards = GeneralManager.Instance.ItemRewardManager.GetRewards(levelSession.levelUid);
		switch (rewards.Count)
		{
			case 3:
				panel = threeRewardsPanel;
				break;
			case 4:
				panel = fourRewardsPanel;
				break;
			case 5:
				panel = fiveRewardsPanel;
				break;
			default:
				panel = threeRewardsPanel;
				break;
		}
		panel.SetActive(true);
		remainingItems = rewards.Count;
		// With no rewards there is nothing to pick, so the exit buttons are shown right away.
		if (remainingItems > 0)
		{
			PopulateCells (rewards);
		}
		else
		{
			StartCoroutine(CloseOnLastItemSelected());
		}
		Resources.UnloadUnusedAssets ();
	}

	public void SetValuesEarned (long museumValueEarned, long playerXPEarned) {
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
	}

	private void PopulateCells(IList<ItemRewardConfig> rewards)
	{
		int i = 0;
		foreach (ItemRewardConfig reward in rewards) 
		{
			// Reward i goes to panel child i, so the panel needs at least as many children as
			// there are rewards; any extra children stay uninitialised.
			Transform childTransform = panel.transform.GetChild(i);
			ItemRewardCellController cellController = childTransform.GetComponentInChildren<ItemRewardCellController>();
			cellController.OnItemSelected += ItemSelected;
			cellController.Init(reward);
			i++;
		}
	}

	private void ItemSelected(ItemRewardConfig itemReward, int currencyAmount, int museumValue, int playerXp)
	{
		museumValueEarned += museumValue;
		playerXPEarned += playerXp;
		ApplyCurrency(itemReward.CurrencyType, currencyAmount);
		playerObjectivesManager.TrackProgress(ObjectiveMessages.ITEMREWARDS_COLLECT, 1);
		if(IsArtifact(itemReward))
		{
			player.Museum.AddArtifact(levelSession.exhibitUid, itemReward.Uid);
			NotificationCenter.TriggerOnArtifactFound(museumValue, playerXp);
		}
		if(IsGiftShopItem(itemReward))
		{
			player.Museum.AddGiftShopItem(levelSession.exhibitUid, itemReward.Uid);
			NotificationCenter.TriggerOnGiftShopItemFound(museumValue, playerXp);
		}
		remainingItems--;
		// Close sets closing before forcing the remaining picks, so in that path the totals are
		// applied but the exit buttons are not shown.
		if (remainingItems == 0)
		{
			// Totals are applied here once, while currency is applied on every pick in
			// ApplyCurrency.
			playerManager.AddXPToPlayer(playerXPEarned);
			NotificationCenter.TriggerOnMuseumValueIncreased(museumValueEarned);
			if (!closing)
				StartCoroutine(CloseOnLastItemSelected());
		}
	}

	private IEnumerator CloseOnLastItemSelected()
	{
		yield return new WaitForSeconds(cellAnimationDelayToClose);
		archipelagoButton.SetActive(true);

		// The replay button is offered only when ReplayKit reports a recording available.
		if (UnityEngine.iOS.ReplayKit.recordingAvailable ) {
			replaykitButton.SetActive(true);
		}
	}
	
	/// <summary>
	/// Collects the amount for the player and tracks it against the island that holds the level's
	/// exhibit, so that lookup must find an island. Totals are then kept both per bucket (regular,
	/// premium, everything else) and per currency type in currencyRewards.
	/// </summary>
	void ApplyCurrency(string currencyType, int currencyAmount)
	{
		playerManager.Collect (currencyType, currencyAmount);
		string islandUid = null;
		IslandConfig islandConfig = GeneralManager.Instance.IslandManager.getIslandWithThisExhibit(levelSession.exhibitUid);
		islandUid = islandConfig.Uid;
		playerObjectivesManager.TrackProgress(ObjectiveMessages.CollectResourceInIslandMessage(currencyType, islandUid), currencyAmount);
		switch (currencyType)
		{
			case "regular":
				coinsEarned += currencyAmount;
				break;
			case "premium":
				premiumEarned += currencyAmount;
				break;
			default:
				resourcesEarned += currencyAmount;
				break;
		}

		int currencyReward = 0;
		// TryGetValue leaves 0 for a new type, so regular 50 followed by regular 30 stores 80.
		currencyRewards.TryGetValue(currencyType, out currencyReward);
		currencyRewards[currencyType] = currencyReward + currencyAmount;
	}

	public void Close()
	{
		closing = true;
		// Unpicked cards are picked now, so their rewards are still granted before the world map
		// loads.
		if (remainingItems > 0)
		{
			SelectAllItems();
		}
		
		GeneralManager.Instance.LoadWorldmap();
	}

	public bool IsArtifact(ItemRewardConfig itemReward)
	{
		return itemReward.CategoryUid.Equals("Artifact");
	}

	public bool IsGiftShopItem(ItemRewardConfig itemReward)
	{
		return itemReward.CategoryUid.Equals("GiftShopItem");
	}

	private void SelectAllItems()
	{
		// Walks every panel child; cards already picked or never initialised ignore the call.
		foreach (Transform child in panel.transform)
		{
			ItemRewardCellController cellController = child.GetComponentInChildren<ItemRewardCellController>();
			cellController.SelectItem();
		}
	}

	public void OnGoToWoldMap()
	{
		// Any pending recording is discarded before leaving.
		if (UnityEngine.iOS.ReplayKit.recordingAvailable ) {
            UnityEngine.iOS.ReplayKit.Discard();
		}
		GeneralManager.Instance.LoadWorldmap();
		if (OnGotoWorldmap != null)
		{
			OnGotoWorldmap ();
		}
	}

	public void OnGoToLevelSelect()
	{
		GeneralManager.Instance.LoadWorldmap();
		if (OnGotoWorldmap != null)
		{
			OnGotoWorldmap ();
		}
	}

	public void PreviewVideo()
	{
		GeneralManager.Instance.MusicManager.StopAllMusic();
		UnityEngine.iOS.ReplayKit.Preview();
		replaykitButton.SetActive(false);
	}
}
