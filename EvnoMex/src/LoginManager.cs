/*
 * Runs the startup login. Login queues the Login RPC, loads config and starts DoServerCalls.
 * OnLoginCallback handles the login response: it decodes the saved game, prefers a matching local
 * save when allowed, feeds timing data to the time manager, builds the Player and applies the
 * server wallet. When the request batch finishes, LoginCallback either reports failure or checks
 * the platform's update config, and may show a forced or optional update modal before ResumeLogin
 * counts the login and raises OnLoginCompleted with that player. Server and TimeManager must be
 * set before Login is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using PBGame;
using PBConfig;

public class LoginManager : MonoBehaviour 
{
	private RPCService server;
	private IPlayer player;
	private ITimeManager timeManager;
	private IConfig config;

	public ITimeManager TimeManager
	{
		set 
		{ 
			timeManager = value; 
		}
	}
	
	public RPCService Server 
	{
		set 
		{
			server = value;
		}
	}
	
	public delegate void LoginCompleted(IPlayer player);
	public delegate void LoginFailed();
	
	public event LoginCompleted OnLoginCompleted;
	public event LoginFailed OnLoginFailed;
	
	public void Login(Config config)
	{
		CodeProfiler.Begin("LoginStart");
		Debug.Log("Username: " + RPCService.GetUID());
		server.AddRequest(RPCFactory.Login(OnLoginCallback));
		// The config is loaded and stored here, and GetGameUpdateConfig reads it later in
		// LoginCallback.
		config.Load();
		this.config = config;
		StartCoroutine(DoServerCalls());
	}
	
	private IEnumerator DoServerCalls()
	{
		CodeProfiler.Begin("TotalInitialRPCCalls");
		CodeProfiler.Begin("InitialRPCCall");
		TimeProfiler.Begin("InitialRPCCall");
		yield return 
			StartCoroutine(server.DoAllRequests((result) => {
				TimeProfiler.End("InitialRPCCall");
				CodeProfiler.End("InitialRPCCall");
				LoginCallback(result);
		}));
		CodeProfiler.End("TotalInitialRPCCalls");
	}
	
	private void LoginCallback(bool success) {
		if( success == true ) {
			// Localization starts before any update modal, because those modals show localization
			// keys.
			Singleton<GeneralManager>.Instance.InitLocalizationManager();

			GameUpdateConfig updateConfig = GetGameUpdateConfig();
			
            if ( updateConfig == null){
                ResumeLogin();
                return;
			}

			//Select a random screen
			GameSettings gameSettings = Singleton<GeneralManager>.Instance.GameSettings;
			int screensCount = updateConfig.LoadingScreens != null ? updateConfig.LoadingScreens.Count : 0;
			// Random.Range with int arguments excludes the upper bound, so with 3 screens the
			// index is 0, 1 or 2.
			gameSettings.general.loadingScreen.Value = screensCount > 0 ? updateConfig.LoadingScreens[Random.Range(0, screensCount)] : string.Empty;

			bool forceUpdate = checkForceUpdate(updateConfig); //VERSION < mVERSION
			bool updateAvailable = checkUpdateAvailable(updateConfig);//VERSION< pVERSION 

			// A forced update wins over an optional one. Its modal never calls ResumeLogin, so
			// login does not complete.
			if (forceUpdate)
			{
				ShowForceUpdateModal(updateConfig);
			}
			else if (updateAvailable)
			{
				ShowUpdateAvailableModal(updateConfig, ResumeLogin);
			}
			else
			{
				ResumeLogin();
			}
		} else {
			Debug.LogError("Error making initial server call");
			if (OnLoginFailed != null)
				OnLoginFailed();
		}
	}

	private void ResumeLogin(){
		LoginCounter.IncreaseCount();
		// Hands over the player built in OnLoginCallback, so that callback must already have run.
		OnLoginCompleted(player);
	}

	private GameUpdateConfig GetGameUpdateConfig()
	{
		// Update configs are keyed by platform string. A missing entry returns null, and login
		// then skips the version checks.
		string market = PlatformUtil.GetPlatform(PlatformUtil.IOS_IDENTIFIER);
           
		IDictionary gameUpdateConfig = config.Get<GameUpdateConfig>();
		GameUpdateConfig toReturn = null;
		if(gameUpdateConfig != null && gameUpdateConfig.Contains(market)) {
			toReturn = (GameUpdateConfig)gameUpdateConfig[market];
		}
		
		return toReturn;
	}

	private bool checkForceUpdate(GameUpdateConfig updateConfig){

		// System.Version compares numerically by component, so "1.2" is lower than "1.10". An
		// undefined build part also ranks below 0, so "1.2" is lower than "1.2.0".
		System.Version CurrentVersion = new System.Version(PlatformUtil.GetCFBundleVersion());

		System.Version MinRequiredVersion = new System.Version(updateConfig.MinRequiredVersion);
		
		return CurrentVersion < MinRequiredVersion;
	}

	private bool checkUpdateAvailable(GameUpdateConfig updateConfig)
	{
		System.Version CurrentVersion = new System.Version(PlatformUtil.GetCFBundleVersion());
		System.Version RecommendedVersion = new System.Version(updateConfig.LastVersion);

		return CurrentVersion < RecommendedVersion;
	}
	
	private void OnLoginCallback(RPCResponse response)
	{
		// A failed call has no result; LoginCallback reports the failure.
		if (!response.Success)
			return;
		TimeProfiler.Begin("OnLoginCallback");
        
		IDictionary<string,object> loginResult = (IDictionary<string,object>) response.Result;
		string data = (string) loginResult["saved_game"];
		float sleptTime = System.Convert.ToSingle(loginResult["slept_time"]);
		double serverTime = System.Convert.ToDouble(loginResult["server_time"]);
		double installDate = System.Convert.ToDouble(loginResult["install_date"]);
		// Only the key's presence matters. Its value is never read.
		bool disableLocalSave = loginResult.ContainsKey("disable_local_save");
		
		CodeProfiler.Begin("DecodeSavedGame");
		PBPlayer pbPlayer;
		try 
		{
			// The compressed base64 format is tried first, and any failure falls back to plain
			// base64.
			pbPlayer = PBHelper.DecodeByteArrayPB<PBPlayer>(PBHelper.BytesFromCompressedBase64( data ) );
		}
		catch(System.Exception)
		{
			Debug.Log("Reading save as not compressed file");
			pbPlayer = PBHelper.DecodeByteArrayPB<PBPlayer>(System.Convert.FromBase64String( data ) );
		}
		CodeProfiler.End("DecodeSavedGame");

		bool usedLocalSave = false;

		PBGame.PBPlayer localSave = null;
		
		if (!disableLocalSave)
		  {
		    // A local save is requested for the save number found in the remote save.
		    localSave = LocalGameSave.Load(pbPlayer.SaveNumber);
		  }

		if (localSave != null)
		  {
		    pbPlayer = localSave;
		    // Offline time is recomputed from the local save's timestamp. For example, a server
		    // time of 1000 and a SaveTime of 940 give 60.
		    sleptTime = (float) (serverTime - pbPlayer.SaveTime);
		    usedLocalSave = true;
		    Debug.Log("Using local game save");
		  }
		else
		  {
		    Debug.Log("Using remote game save");
		  }

		LogGameLoad(usedLocalSave, pbPlayer.SaveNumber);
		
		//Get slept time and set it to the Time Manager
		timeManager.SetMuseumOfflineTime(sleptTime);
		// These are set before the Player is created, because SetTimeManager and CleanShownDialogs
		// come after.
		timeManager.LastServerTimeStamp = serverTime;
		timeManager.InstallDate = installDate;

		Player tempPlayer = new Player();
		tempPlayer.SetProtoBufObject(pbPlayer);
		player = tempPlayer;
		player.SetTimeManager(timeManager);
		player.CleanShownDialogs(sleptTime);
		
		IDictionary wallet = (IDictionary)loginResult["wallet"];
		
		UpdateWallet(wallet);
		
		CodeProfiler.End("LoginStart");
		TimeProfiler.End("OnLoginCallback");
	}
	
	private void UpdateWallet(IDictionary wallet)
	{
		// The server's premium amount always replaces the bought premium amount.
		long premiumAmount = System.Convert.ToInt64(wallet["premium"]);
		player.Wallet.SetBoughtAmount("premium", premiumAmount);
		
		// This one-time migration is guarded by the "NewWallet" flag. It moves the amount
		// GetBoughtAndEarned reports for regular and tickets into earned and zeroes the bought
		// part.
		if ( !player.Flags.ContainsKey("NewWallet") ) {
			//We need to convert the wallet to the new format
			//move all bought currency to the earned 
			long regularAmount = player.Wallet.GetBoughtAndEarned("regular");
			player.Wallet.SetEarnedAmount("regular", regularAmount);
			player.Wallet.SetBoughtAmount("regular", 0);
			
			long ticketsAmount = player.Wallet.GetBoughtAndEarned("tickets");
			player.Wallet.SetEarnedAmount("tickets", ticketsAmount);
			player.Wallet.SetBoughtAmount("tickets", 0);

			player.Flags["NewWallet"] = "Y";
		}
		
		// Runs after the migration, so bought amounts sent by the server overwrite the zeroed
		// values.
		if(wallet.Contains("regular")) {
			long regularAmount = System.Convert.ToInt64(wallet["regular"]);
			player.Wallet.SetBoughtAmount("regular", regularAmount);
		}

		if(wallet.Contains("tickets")) {
			long ticketsAmount = System.Convert.ToInt64(wallet["tickets"]);
			player.Wallet.SetBoughtAmount("tickets", ticketsAmount);
		}
	}
	
	private void LogGameLoad(bool usedLocalSave, int saveNumber)
	{
	}
	
	private void ShowForceUpdateModal(GameUpdateConfig config)
	{
		GenericModalController.CreateTemporary("GENERIC_UPDATE_TITLE", config.ForceUpdateMessage, delegate(int buttonPressed){
			// The only button opens the store URL. Nothing here resumes login.
			Application.OpenURL(config.UpdateURL);
		}, "GENERIC_UPDATE_BUTTON", null, false); //Hiding cancel button
	}
	
	private void ShowUpdateAvailableModal(GameUpdateConfig config, ResumeLoginCallback callback)
	{
		GenericModalController.CreateTemporary("GENERIC_UPDATE_SOFT_TITLE", config.SimpleUpdateMessage, delegate(int buttonPressed){
			// The main button leaves for the store without resuming. Any other button continues
			// the login.
			if(buttonPressed == GenericModalController.MAIN_BUTTON) {
				Application.OpenURL(config.UpdateURL);
			} else {
				callback.Invoke();
			}
		}, "GENERIC_UPDATE_BUTTON", "GENERIC_UPDATE_BUTTON_LATER", false);
	}

	private delegate void ResumeLoginCallback();
		
}
