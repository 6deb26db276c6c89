/*
 * Sends gifts to friends through the social inbox and turns received gifts into currency rewards.
 * The unopened count starts from the museum's gift world drops, grows when Init's asynchronous
 * inbox load returns, and shrinks on AcceptGift. A reward comes from the reward config with the
 * highest PlayerLevel the player has reached, rolled by weight between premium, tickets and
 * regular. It falls back to the default config when today's amount of the rolled currency is over
 * its daily limit. Init also resets those daily amounts when the stored day of the year changes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Inbox = MinoVo.Social.Inbox;
using Gift = MinoVo.Social.Inbox.Gift;
using InboxItem = MinoVo.Social.Inbox.InboxItem;
using User = MinoVo.Social.User;
using UnityEngine.Events;
using UnityEngine;
using System.Collections;
using PBConfig;


public class SocialGiftManager : ISocialGiftManager, ISocialGiftManagerPredicates {

	/// <summary>
	/// Day of the year on which the daily gift amounts were last reset, kept in PlayerPrefs. The
	/// default 0 never equals a real DayOfYear (1 to 366), so the first Init always resets.
	/// </summary>
	private static int ShownDay { get { return PlayerPrefs.GetInt("SocialGift/Day", 0); } set { PlayerPrefs.SetInt("SocialGift/Day", value); } }

	private IPlayer player;
	private IDictionary giftRewardConfigs;
	private SocialConfig socialConfig;
	private SocialGiftRewardConfig defaultConfig;

	private List<MinoVo.Social.Inbox.Gift> giftsReceived;
	private ITimeManager timeManager;
	private int unopenedGifts;
	private IMuseum museum;
	private PlayerObjectivesManager playerObjectivesManager;

	public event GiftsLoaded OnGiftsLoaded;

	public SocialGiftManager(IConfig config, IPlayer player, ITimeManager timeManager, PlayerObjectivesManager playerObjectivesManager){
		this.timeManager = timeManager;
		this.player = player;
		museum = player.Museum;
		giftRewardConfigs = config.Get<SocialGiftRewardConfig>();
		socialConfig = config.Get<SocialConfig>()["Social"] as SocialConfig;
		this.playerObjectivesManager = playerObjectivesManager;
		defaultConfig = giftRewardConfigs["default"] as SocialGiftRewardConfig;
		// Stays null until the inbox load succeeds; HasNewGifts checks for that.
		giftsReceived = null;

		if (museum.WorldDrops != null && museum.WorldDrops.Drops != null)
		{
			foreach (var drop in museum.WorldDrops.Drops)
			{
				if (drop.Type == PBGame.PBWorldDrop.DropType.GIFT)
				{
					unopenedGifts++;
				}
			}
		}
	}

	public List<Gift> Gifts
	{
		get { return giftsReceived; }
	}

	public void Init () {
		Inbox.GetInboxItems(InboxItem.Type.Gift, OnGiftsLoadedFromSocial, OnGiftsFailed);
		ResetGiftRewardIfDayChanged();
	}

	public int GiftsUnopened () {
		return unopenedGifts;
	}

	public bool HasGifts () {
		return unopenedGifts > 0;
	}

	public bool HasNewGifts () {
		return giftsReceived != null && giftsReceived.Count > 0;
	}

	public bool CanSendGiftTo(string friendUid) {
		var timeSinceLastGift = player.GetTimeSinceLastGift(friendUid);
		// The comparison is strictly greater: a friend becomes available only once more than
		// CooldownTimeGifts has passed since the last gift.
		return timeSinceLastGift > socialConfig.CooldownTimeGifts;

	}

	public float GetGiftCooldownPercent(string friendUid)
	{
		var timeSinceLastGift = player.GetTimeSinceLastGift(friendUid);
		// Rises past 1 after the cooldown ends; 1800 elapsed of 3600 gives 0.5.
		return (timeSinceLastGift * 1f) / socialConfig.CooldownTimeGifts;
	}

	public int GetCooldownRemainingTime( string friendUid ) {
		var timeSinceLastGift = player.GetTimeSinceLastGift(friendUid);
		// Goes negative once the cooldown has passed.
		return Convert.ToInt32(socialConfig.CooldownTimeGifts - timeSinceLastGift);
	}

	public List<string> GetThankYouAllFriends(){
		List<string> uids = new List<string>();
		if (museum.WorldDrops == null || museum.WorldDrops.Drops == null)
			return uids;
		
		foreach (var drop in museum.WorldDrops.Drops)
		{
			if( drop.Type != PBGame.PBWorldDrop.DropType.GIFT ) continue;

			uids.Add( drop.Data["from"] );
		}

		return uids;
	}

	public void SendGift(User friend){
		SendGift(friend.playFabId);
	}

	public void SendThankYouGift(string friendUid){
		// Differs from SendGift only in the counter and objective message it records.
		player.NumGiftsThankyouSent++;
		var gift = CreateGift();
		// Both result callbacks are null, so AddGiftSent records the send without waiting to learn
		// whether it worked.
		Inbox.SendGift(friendUid, gift, null, null);
		player.AddGiftSent(friendUid);
		playerObjectivesManager.TrackProgress(ObjectiveMessages.SOCIAL_THANKS_SENT, 1f);
	}

	public void SendGift(string friendUid){
		var gift = CreateGift();
		Inbox.SendGift(friendUid, gift, null, null);
		player.AddGiftSent(friendUid);
		player.NumGiftsSent++;
		playerObjectivesManager.TrackProgress(ObjectiveMessages.SOCIAL_GIFT_SENT, 1f);
	}


	public Dictionary<string, int> AcceptGift(string friendUid){
		// The reward is credited here and returned, so what is shown is what was credited.
		var reward = AcceptReward(friendUid);
		player.NumGiftsAccepted++;
		
		// Clamped at 0, so accepting when no gifts are counted leaves the count at 0.
		unopenedGifts--;
		unopenedGifts = Mathf.Max(0, unopenedGifts);

		return reward;
	}

	public Dictionary<string, int> AcceptAllRewards () {
		var reward = new Dictionary<string, int>();
		if (museum.WorldDrops == null || museum.WorldDrops.Drops == null)
			return reward;
		// Each gift drop's reward is rolled separately and summed per currency. Premium 5, premium
		// 3 and regular 100 give premium 8 and regular 100.
		foreach (var drop in museum.WorldDrops.Drops)
		{
			if( drop.Type != PBGame.PBWorldDrop.DropType.GIFT ) continue;
			Dictionary<string,int> thisReward = AcceptReward(drop.Data["from"]);
			player.NumGiftsAccepted++;
			foreach (var currency in thisReward.Keys) {
				if (!reward.ContainsKey(currency)) {
					reward[currency] = 0;
				}
				reward[currency] += thisReward[currency];
			}
		}
		return reward;
	}
	
	public Dictionary<string, int> AcceptReward(string friendUid){
		// Each currency in the rolled reward is credited through AddSocialGiftReward. A roll that
		// found no config credits nothing.
		var reward = GetGiftReward();

		foreach (var currency in reward.Keys)
		{
			player.AddSocialGiftReward( currency, reward[currency]);
		}
		return reward;
	}

	public Dictionary<string, int> GetGiftReward()
	{
		var reward = new Dictionary<string, int>();
		SocialGiftRewardConfig configToUse = null;
		// Picks the highest PlayerLevel not above the player's level and skips "default". With
		// configs for 1, 5 and 10 and a level-7 player, the level-5 config wins. If none is
		// eligible, configToUse stays null and the reward is empty.
		foreach (SocialGiftRewardConfig config in giftRewardConfigs.Values)
		{
			if (config.Uid.Equals("default")) continue;
			if (config.PlayerLevel <= player.CurrentLevel)
			{
				if (configToUse == null || (configToUse != null && configToUse.PlayerLevel < config.PlayerLevel) )
				{
					configToUse = config;
				}
			}
		}

		reward = GetRandomRewardFromConfig( configToUse );

		if (reward.Count > 0)
		{
			var rolled = reward.First();
			// A roll yields at most one currency, so only the first entry is checked. The default
			// roll that replaces it isn't checked again.
			if (HasExceededSocialGiftReward(rolled.Key))
			{
				reward = GetRandomRewardFromConfig(defaultConfig);
			}
		}

		return reward;
	}

	private Dictionary<string, int> GetRandomRewardFromConfig (SocialGiftRewardConfig configToUse)
	{
		var reward = new Dictionary<string, int>();
		if (configToUse != null)
		{
			var weightSum = configToUse.PremiumWeight + configToUse.TicketsWeight + configToUse.RegularWeight;

			// Int Range excludes its upper bound, so adding 1 makes rand run from 1 to weightSum.
			// With weights 10, 30 and 60, rolls 1–10 give premium, 11–40 tickets and 41–100
			// regular.
			int rand = UnityEngine.Random.Range(1,weightSum+1);
			string currency = null;
			bool chosen = false;
			int value =0;
			chosen = rand <= configToUse.PremiumWeight;
			if (chosen)
			{
				currency = "premium"; 
				// The amount ranges also exclude their upper bound, so bounds of 5 and 10 yield 5
				// to 9.
				value = UnityEngine.Random.Range((int)configToUse.Premium[0],(int)configToUse.Premium[1]);
			}
			else
			{
				rand -= configToUse.PremiumWeight;
			}
			
			if (!chosen)
			{
				chosen = rand <= configToUse.TicketsWeight;
				if (chosen)
				{
					currency = "tickets"; 
					value = UnityEngine.Random.Range(configToUse.Tickets[0],configToUse.Tickets[1]);
					chosen = true;
				}
				else
				{
					rand -= configToUse.TicketsWeight;
				}
			}

			if (!chosen)
			{
				chosen = rand <= configToUse.RegularWeight;
				if (chosen)
				{
					currency = "regular"; 
					value = UnityEngine.Random.Range((int)configToUse.Regular[0],(int)configToUse.Regular[1]);
					chosen = true;
				}
				else
				{
					rand -= configToUse.RegularWeight;
				}
			}

			if (chosen)
			{
				reward[currency] = value;
			}
		}

		return reward;
	}

	private void ResetGiftRewardIfDayChanged () {
		var date = timeManager.GetCurrentDateTime();
		int currentDay = date.DayOfYear;
		int shownDay = ShownDay;
		// Only the day of the year is compared, and it comes from the time manager's server-based
		// clock rather than the device clock.
		if (shownDay != currentDay) {
			ShownDay = currentDay;
			player.ResetSocialGiftsReward();
			PlayerPrefs.Save();
		}
		
	}
	
	private bool HasExceededSocialGiftReward(string currency){
		int amount = player.GetSocialAmountLastDay(currency);
		bool exceeded = false;
		
		switch(currency){
		case "premium":
			// The check uses the amount already credited today with greater-than, so landing
			// exactly on the limit still allows another roll of that currency.
			exceeded = amount > socialConfig.LimitPremiumPerDay;
			break;
		case "regular":
			exceeded = amount > socialConfig.LimitCoinsPerDay;
			break;
		case "tickets":
			exceeded = amount > socialConfig.LimitTicketsPerDay;
			break;
		}

		return exceeded;
	}

	private Gift CreateGift(){

		// The payload carries the sender's display name, the thumbnail and the current timestamp
		// as a whole number.
		return Gift.Create(new Dictionary<string, object>{
			{"from_name", MinoVo.Social.localUser.displayName},
			{"from_thumbnail", MinoVo.Social.localUser.thumbnail},
			{"date", (long)timeManager.CurrentTimeStamp()}
		});
	}

	private void OnGiftsLoadedFromSocial ( List<InboxItem> gifts ) {
		// The event fires before unopenedGifts is increased, so a listener reading GiftsUnopened
		// sees the count without this batch.
		giftsReceived = gifts.Cast<Gift>().ToList();
		if (OnGiftsLoaded != null)
		{
			OnGiftsLoaded(giftsReceived);
		}

		if (giftsReceived.Count > 0)
		{
			playerObjectivesManager.TrackProgress(ObjectiveMessages.SOCIAL_GIFT_RECEIVED, giftsReceived.Count * 1f);
		}

		// Inbox gifts are added on top of the world-drop gifts counted in the constructor.
		unopenedGifts += giftsReceived.Count;
	} 

	private void OnGiftsFailed ( MinoVo.Social.Error error ) {
		Debug.LogError(string.Format("Failed to load gifts: {0} {1}", error.code, error.description ));
	}
}
