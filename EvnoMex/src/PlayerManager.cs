/*
 * Owns the player's progression and money on this game object. It spends and credits currencies
 * through the player's wallet or vault, tracks workers against the museum's limit, turns XP from
 * game events into fractional levels, and autosaves. The setters for config, player, lock manager,
 * RPC service and bank manager must run before Start. Start uses them to subscribe to game events,
 * rebuild currentXP from the stored level and build the camera and vehicle managers. Save
 * serialises the player record, stores it locally and queues it to the server; Update calls it
 * every saveInterval seconds, and OnDestroy removes the subscriptions Start added.
 */
using UnityEngine;
using System.Collections;
using System;

public class PlayerManager : MonoBehaviour, IConfigRequired, ILockManagerRequired, IPlayerManager, IPlayerRequired, IRPCServiceRequired
{
	
	public GameObject museum;
	private IConfig config;
	private IPlayer player;
	/// <summary>
	/// Seconds left until the next autosave. Update counts it down, both Update and Save reset it
	/// to saveInterval, and Save's two-second guard measures against it.
	/// </summary>
	private float saveCountdown ;
	public int saveInterval =60;
	
	/// <summary>
	/// Total XP, not XP within the current level. It isn't stored directly: Start rebuilds it from
	/// player.Level and player.ExtraXP through GetXPFromPlayerLevel, and AddXPToPlayer writes those
	/// two back.
	/// </summary>
	private long currentXP;
	/// <summary>
	/// Level configs keyed by the level number as a string, such as "4"; SetConfig fills it.
	/// </summary>
	private System.Collections.IDictionary playerLevelConfig;
	private CameraManager cameraManager;
	private VehicleManager vehicleManager;

	private IRPCService server;

	/// <summary>
	/// Configs for the player's level and the one after. At the highest configured level both hold
	/// the same config, which is how AddXPToPlayer and XPProgress detect the cap.
	/// </summary>
	private PBConfig.PlayerLevelConfig currentLevelConfig;
	private PBConfig.PlayerLevelConfig nextLevelConfig;
	private PBConfig.MuseumConfig museumConfig;
	private ILockManager lockManager;

    private BankManager bankManager;

	public delegate void PlayerXPChanged();
	public static event PlayerManager.PlayerXPChanged OnPlayerXPChanged;

	private bool _disableSaving;
	public bool disableSaving { get { return _disableSaving; } set { _disableSaving = value; } }

	public void SetLockManager( ILockManager lockManager )
	{
		this.lockManager = lockManager;
	}

	public void SetRPCService(IRPCService rpcService){
		server = rpcService;
	}

	public void SetPlayer(IPlayer player){
		this.player= player;
	}

	public IPlayer GetPlayer(){
		return player;
	}

    public void SetBankManager(BankManager bankManager)
    {
        this.bankManager = bankManager;
    }

	// Use this for initialization
	void Start () {

		saveCountdown = saveInterval;

		NotificationCenter.OnCameraUpgraded +=OnCameraUpgraded;
		NotificationCenter.OnConstructionFinished+= OnConstructionFinished;
		AchievementManager.OnObjectiveCompleted+= ObjectiveCompleted;
		NotificationCenter.OnArtifactFound+= OnArtifactFound;
		IslandManager.OnIslandUnlocked+= OnIslandUnlocked;
		Singleton<GeneralManager>.Instance.LockManager.OnAssetsDownloadUnlocked += OnAssetsDownload;

		// InitPlayerLevelConfig must run first, because GetXPFromPlayerLevel reads the two level
		// configs it sets.
		InitPlayerLevelConfig();
		currentXP = GetXPFromPlayerLevel();
		cameraManager = new CameraManager(player, config.Get<PBConfig.CameraConfig>(),config.Get<PBConfig.CameraIslandConfig>(), lockManager);
		cameraManager.InitializeCache();
		vehicleManager = new VehicleManager(player, config.Get<PBConfig.VehicleConfig>());
	}
	
	// Update is called once per frame
	void Update () {
		// Save also resets saveCountdown, so a manual save pushes the next autosave back a full
		// interval.
		saveCountdown -=Time.deltaTime;
		if (saveCountdown<=0)
		{	
			// Update resets the countdown even when Save returned early because saving is disabled
			// or the tutorial is running, so a skipped autosave waits another full interval rather
			// than retrying every frame.
			Save ();
			saveCountdown = saveInterval ;
		}
		
	}

	public void SetConfig(IConfig config){
		this.config = config;
		// playerLevelConfig and museumConfig are read here, not in Start, so SetConfig has to be
		// called before Start and before MaxWorkers.
		playerLevelConfig = config.Get<PBConfig.PlayerLevelConfig>();
		museumConfig = config.Get<PBConfig.MuseumConfig>()["Museum"] as PBConfig.MuseumConfig;
	}

	/*
	 * Save the player configuration
	 */
	public void Save(bool ignoreTutorial=false)
	{
		if( disableSaving ) return;
		// ignoreTutorial lets a caller save while the tutorial runs; disableSaving still blocks
		// that save.
		if (!ignoreTutorial && Tutorial.IsRunning()) return;
		// saveCountdown counts down from saveInterval, so saveInterval - saveCountdown is the seconds
		// since the last reset. With an interval of 60 and saveCountdown at 59, one second has
		// passed and the save is skipped.
		if (saveInterval - saveCountdown < 2) return; // Ensure we don't send a player save request less than 2 seconds after the previous one
		// The save number and time are set before encoding, so the local copy and the server copy
		// carry the same values.
		player.PlayerDO.SaveNumber++;
		player.PlayerDO.SaveTime = Singleton<GeneralManager>.Instance.TimeManager.CurrentTimeStamp();
		// The same serialised bytes go to the local store, and in compressed Base64 form to the
		// server.
		var playerDOSerialized = PBHelper.EncodePBToByteArray(player.PlayerDO);
		var data = PBHelper.BytesToCompressedBase64(playerDOSerialized);
		//Save a copy locally
		LocalGameSave.Store(player, playerDOSerialized);
		server.AddRequest(RPCFactory.SaveGame(data));
		server.ExecuteRequests();
		saveCountdown = saveInterval ;
		
		Debug.Log("Saving Player ");

	}

	/// <summary>
	/// Wallet currencies are charged to the wallet and all others to the vault. Nothing is charged,
	/// and false is returned, when CurrencyAmount is below amount.
	/// </summary>
	public bool Spend(string currencyType, long amount){
		if (CanSpend(currencyType, amount)){
			if (player.Wallet.IsWalletCurrency(currencyType))
				player.Wallet.IncSpentAmount(currencyType,amount);
			else
				player.Vault.IncSpentAmount(currencyType,amount);
			return true;
		}
		return false;

	}


	public bool Spend(PBConfig.Price price){
		// Every currency is checked before any is charged, so a price of 100 regular and 5 premium
		// is paid in full or not at all.
		bool canPay = true;
		foreach( string currency in price.Currencies.Keys ) {
			canPay &= CanSpend(currency, price.Currencies[currency]);
		}

		if( canPay ){
			foreach( string currency in price.Currencies.Keys ) {
				Spend(currency, price.Currencies[currency]);
			}
		}
		return canPay;
	}

    /// <summary>
    /// Returns 0 for a missing currency name and amount unchanged for any currency but "regular".
    /// For "regular", the bank's clamp changes the figure only when wallet plus amount passes the
    /// bank capacity.
    /// </summary>
    public long CanCollect(string currencyType, long amount)
    {
        if (string.IsNullOrEmpty(currencyType))
        {
            Debug.LogError("Trying to collect unknown currency type");
            return 0;
        }
        if (currencyType.Equals("regular"))
        {
            var currentAmount = player.Wallet.GetAmount(currencyType) + amount;
            if (bankManager.ExceedRegularCapacity(currentAmount))
            {
                var allowedAmount = bankManager.ClampRegularCurrencyByCapacity(currentAmount);
                return amount - allowedAmount;
            }
        }
        return amount;
    }

	public void Collect(string currencyType, long amount){
		if (player.Wallet.IsWalletCurrency(currencyType))
            player.Wallet.IncEarnedAmount(currencyType,amount);
		else
			player.Vault.IncEarnedAmount(currencyType,amount);
	}

	/// <summary>
	/// Equal is enough: a balance of 50 can spend 50.
	/// </summary>
	public bool CanSpend(string currencyType, long amount){
		return CurrencyAmount(currencyType) >= amount;
	}

	public long CurrencyAmount(string currencyType){
		if (player.Wallet.IsWalletCurrency(currencyType))
			return player.Wallet.GetAmount(currencyType);
		return player.Vault.GetAmount(currencyType);
	}

	public bool CanConstructOrUpgrade ()
	{
		// The tutorial bypasses the worker limit. Otherwise a job needs a free worker: 2 busy of 3
		// allowed passes, and 3 of 3 fails.
		return Tutorial.IsRunning() || player.Workers < MaxWorkers();
	}

	public int MaxWorkers(){
		return museumConfig.Workers;
	}

	public void TakeWorker ()
	{
		// No limit check happens here; CanConstructOrUpgrade is where the count is compared with
		// MaxWorkers.
		player.Workers++;
	}

	public void ReturnWorker ()
	{
		// The count never drops below zero; a surplus return is logged and ignored.
		if (player.Workers > 0 ){
			player.Workers--;	
		} else {
			Debug.LogError("Trying to return more workers than had been borrowed");
		}
	}

	/// <summary>
	/// The premium price comes from GetResourceCostInPremium. The bought amount is credited as
	/// earned, using the same wallet-or-vault split as Collect.
	/// </summary>
	public bool BuyResource(string currencyType, long amount){
		long premiumToSpend = GetResourceCostInPremium(currencyType, amount);
		if (Spend("premium", premiumToSpend)){
			if (player.Wallet.IsWalletCurrency(currencyType))
				player.Wallet.IncEarnedAmount(currencyType,amount);
			else
				player.Vault.IncEarnedAmount(currencyType,amount);
			return true;
		}
		return false;
	}

	public long GetResourceCostInPremium(string currencyType, long amount){
		if (amount <=0){
			return 0; //No cost
		}
		float exchangeRate = GetExchangeRateForResource(currencyType);
		// Rounds amount/rate with Mathf.Round and charges at least 1. At rate 100, 260 stone costs
		// 3, and 30 stone costs 1 instead of 0.
		return Convert.ToInt64(Mathf.Max(1, Mathf.Round(amount/exchangeRate))); 
	}
	
	private float GetExchangeRateForResource(string currencyType){
		// A currency missing from the current level's ExchangeRates uses a rate of 1, so its
		// premium cost equals the amount.
		float exchangeRate = 1;
		if (currentLevelConfig.ExchangeRates.ContainsKey(currencyType)){
			exchangeRate = currentLevelConfig.ExchangeRates[currencyType];
		}
		return exchangeRate;
	}

	private void InitPlayerLevelConfig ()
	{
		int currentLevel = player.CurrentLevel;
		int nextLevel = currentLevel + 1;
		currentLevelConfig = (PBConfig.PlayerLevelConfig)playerLevelConfig[currentLevel.ToString()];
		// nextLevelConfig starts equal to the current config and is replaced only when a config
		// for the next level exists, so at the top level both fields hold the same config.
		nextLevelConfig = currentLevelConfig;
		
		if (playerLevelConfig.Contains(nextLevel.ToString())) {
			nextLevelConfig = (PBConfig.PlayerLevelConfig)playerLevelConfig[nextLevel.ToString()];
		} 
	}

	public long GetXPFromPlayerLevel(){
		int currentLevel = player.CurrentLevel;
		float levelDecimals = player.Level -currentLevel;
		long currentLevelXP = currentLevelConfig.RequiredXP;
		long nextLevelXP = nextLevelConfig.RequiredXP;	
		// Reverses AddXPToPlayer. Level 4.2 with thresholds 250 and 500 and no ExtraXP gives 250 +
		// round(250 × 0.2) = 300.
		return currentLevelXP + (long) Mathf.Round((nextLevelXP-currentLevelXP) * levelDecimals) + player.ExtraXP;
	}

	/// <summary>
	/// Adds to the running total, raises the level once for each threshold passed, and stores the
	/// result as a fractional level. At level 3 with 200 XP and thresholds 100, 250, 500 for levels
	/// 3, 4, 5, adding 100 gives 300. That passes 250 once and sets Level to 4 + (300 − 250)/(500 −
	/// 250) = 4.2.
	/// </summary>
	public void AddXPToPlayer(long xp) {
		currentXP += xp;

		int playerLevel = player.CurrentLevel;
		int newConfigLevel = playerLevel + 1;
		long currentLevelXP = currentLevelConfig.RequiredXP;
		long nextLevelXP = nextLevelConfig.RequiredXP;
		bool leveledUp = false;

		bool targetLevelReached = currentLevelConfig.Level == nextLevelConfig.Level;

		// Each pass moves one level up. The loop stops when XP is below the next threshold or no
		// config exists past the new level.
		while (currentXP >= nextLevelXP && !targetLevelReached) {
			leveledUp = true;
			newConfigLevel++;
			playerLevel++;
			currentLevelConfig = nextLevelConfig;
			currentLevelXP = nextLevelXP;
			
			if (playerLevelConfig.Contains(newConfigLevel.ToString()))
			{
				nextLevelConfig = (PBConfig.PlayerLevelConfig)playerLevelConfig[newConfigLevel.ToString()];
				nextLevelXP = nextLevelConfig.RequiredXP;
			}
			else
			{
				targetLevelReached = true;
			}
		}

		float levelDecimals = 0;
		if (targetLevelReached) {
			// At the top level there is no next threshold to build a fraction from, so XP above
			// the current threshold is kept in ExtraXP and Level stays whole.
			player.ExtraXP = currentXP - currentLevelXP;
		} else {
			levelDecimals = (float)(currentXP - currentLevelXP)/(float)(nextLevelXP - currentLevelXP);
			player.ExtraXP = 0;
		}
		
		player.Level = playerLevel + levelDecimals;
		
		TriggerOnPlayerXPChanged();
		
		if (leveledUp) {
			// The notification carries the config of the level reached, because the loop has
			// already advanced currentLevelConfig.
			levelUpDirty = true;
			NotificationCenter.TriggerOnPlayerLevelUp(currentLevelConfig);			
		} 
		
	}

	public void IncPlayerLevel ()
	{
		// When a next level exists, adds exactly the XP missing to reach its threshold, so
		// AddXPToPlayer lands at the start of that level with a fraction of 0.
		long toNextLevelXP = nextLevelConfig.RequiredXP - currentXP;
		AddXPToPlayer(toNextLevelXP);
	}

	public void DecPlayerLevel ()
	{
		int oldPlayerLevel = player.CurrentLevel;
		int newConfigLevel = oldPlayerLevel - 1;
		// Steps down only when a config exists for the level below.
		if (playerLevelConfig.Contains(newConfigLevel.ToString())) {
			currentXP -= currentLevelConfig.RequiredXP;
			player.Level = newConfigLevel;
			nextLevelConfig = currentLevelConfig;
			currentLevelConfig = (PBConfig.PlayerLevelConfig) playerLevelConfig[player.Level.ToString()];
			// Do not substract resources
			TriggerOnPlayerXPChanged();
		}
	}

	/// <summary>
	/// Fraction of the way from the current threshold to the next, computed from total XP. 300 XP
	/// between 250 and 500 gives 0.2, and the top level always reports 1.
	/// </summary>
	public float XPProgress ()
	{
		long currentLevelXP = currentLevelConfig.RequiredXP;
		long nextLevelXP = nextLevelConfig.RequiredXP;

		bool targetLevelReached = currentLevelConfig.Level == nextLevelConfig.Level;

		if (!targetLevelReached) {
		return (float)(currentXP - currentLevelXP)/ (float)(nextLevelXP-currentLevelXP);
	}
		return 1;
	}

	public float LevelProgress ( )
	{
		return player.Level - player.CurrentLevel;
	}
	
	private void TriggerOnPlayerXPChanged() {
		// The event is static, so every PlayerManager raises the same listeners; null means none
		// are subscribed.
		if (OnPlayerXPChanged != null)
		{
			OnPlayerXPChanged();
		}
	}
	
	public ICameraManager CameraManager { get { return cameraManager; } }
	public IVehicleManager VehicleManager { get { return vehicleManager; } }

	private void OnCameraUpgraded(PBConfig.CameraConfig cameraConfig, string updatedAttribute, int cameraLevel)
	{
		int playerXP = 0;
		// cameraLevel is the 1-based level just reached and indexes the per-level XP arrays, so
		// level 1 reads entry 0. Any other attribute awards 0 XP but still raises the XP-changed
		// event.
		switch(updatedAttribute)
		{
		case "Zoom":
			playerXP = cameraConfig.ZoomPlayerXP[cameraLevel - 1];
			break;
		case "Stability":
			playerXP = cameraConfig.StabilityPlayerXP[cameraLevel - 1];
			break;
		case "Capacity":
			playerXP = cameraConfig.CapacityPlayerXP[cameraLevel - 1];
			break;
		}
		
		AddXPToPlayer(playerXP);
	}

	private void OnConstructionFinished(IBuildingState buildingState)
	{
		AddXPToPlayer(buildingState.GetPlayerXP());
	}
	
	private void ObjectiveCompleted(PBConfig.AchievementObjectiveConfig objective)
	{
		AddXPToPlayer(objective.PlayerXP);
	}
	
	private void OnArtifactFound(int museumValue, int playerXP) 
	{
		AddXPToPlayer(playerXP);
	}	
	
	private void OnIslandUnlocked(PBConfig.IslandConfig islandConfig)
	{
		AddXPToPlayer(islandConfig.PlayerXP);
	}

	public long CurrentXP{
		get { return currentXP; }
	}	

	public long CurrentLevelXP{
		get { return currentLevelConfig.RequiredXP; }
	}	

	public long NextLevelXP{
		get { return nextLevelConfig.RequiredXP; }
	}	

	void OnDestroy()
	{
		// The events are static and would keep calling this component after it is destroyed, so
		// each handler Start added is removed here.
		NotificationCenter.OnCameraUpgraded -=OnCameraUpgraded;
		NotificationCenter.OnConstructionFinished-= OnConstructionFinished;
		AchievementManager.OnObjectiveCompleted-= ObjectiveCompleted;
		NotificationCenter.OnArtifactFound-= OnArtifactFound;
		IslandManager.OnIslandUnlocked-= OnIslandUnlocked;
		Singleton<GeneralManager>.Instance.LockManager.OnAssetsDownloadUnlocked -= OnAssetsDownload;
	}

    public float GetRegularCurrencyCapacityPercentage()
    {
        // Returns a fraction, not a percentage: 500 coins against a capacity of 1000 gives 0.5.
        return ((float)player.Wallet.GetAmount("regular") / (float)bankManager.GetMaxRegularCapacity());
    }

	/// <summary>
	/// AddXPToPlayer sets this on any level-up, and only MarkLevelUpAsDisplayed clears it, so
	/// several level-ups leave a single pending flag.
	/// </summary>
	private bool levelUpDirty = false;
	public bool IsLevelUpModalPending () {
		return levelUpDirty;
	}
	
	public void MarkLevelUpAsDisplayed () {
		levelUpDirty = false;
	}

	public PBConfig.PlayerLevelConfig GetCurrentLevelConfig(){
		return currentLevelConfig;
	}

    public int GetCurrentBankCapacity()
    {
        return bankManager.GetMaxRegularCapacity();
    }

	private void OnAssetsDownload( int priority )
	{
		// The priority is stored on the player first, and PrepareRequiredFiles is given that
		// stored value.
		player.RequiredFilesCurrentPriority = priority;
		Singleton<GeneralManager>.Instance.Config.PrepareRequiredFiles( player.RequiredFilesCurrentPriority );
	}
}
