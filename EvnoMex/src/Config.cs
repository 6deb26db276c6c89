/*
 * Loads game configuration tables through a config RPC, keeps them in memory as string-keyed
 * dictionaries, and caches each table's base64 data on disk with a metadata map of table name to
 * content hash. Load first checks the cached metadata against SHA-1 hashes of the files in the
 * persistent and bundled folders. It then requests every registered table, sending the stored hash
 * where one survives. OnConfigLoaded takes each table from the response or, when the response
 * omits it, from the cached file for the stored hash; it then loads the bundle index, text and
 * required-files tables, saves the metadata and raises a static completion or failure event.
 * PrepareRequiredFiles later reads the cached required-files list to start asset preloads.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using PBConfig;
using BundleIndex;
using System.Security.Cryptography;


public class Config : IConfig
{
	public delegate void LoadingCompleted ();
	/// <summary>
	/// Static, so handlers hear completion from every Config instance and stay attached until
	/// removed.
	/// </summary>
	public static event LoadingCompleted OnLoadingCompleted;

	public delegate void LoadingFailed ();
	/// <summary>
	/// Raised only when the response reports failure; no metadata is saved in that case.
	/// </summary>
	public static event LoadingFailed OnLoadingFailed;

	private string configMetadataFile;
    private string configMetadataBundleFile;
    /// <summary>
    /// Table name to cached content hash. It is assigned only in ReadConfigMetadata, so Load must
    /// run before PrepareRequiredFiles or any parse step that reads it.
    /// </summary>
    private PBConfigMetadataDict configMetadataDict;
	private RemoteAssetLoader ral;
	private IDictionary<string, object> result;
	/// <summary>
	/// Table name to its records, each keyed by string; filled by ParseConfig, ReadConfig, Add and
	/// UpdateConfig.
	/// </summary>
	private Dictionary<string, IDictionary> configs = new Dictionary<string, IDictionary>();
	private string persistentDataPath = Application.persistentDataPath;
    private string bundleDataPath = Application.streamingAssetsPath;

    /// <summary>
    /// Parsed in this order in OnConfigLoaded. BundleIndexConfig sits first, and every entry is
    /// parsed before the bundle index is handed to the asset loader. A type not listed here is
    /// neither requested nor parsed, except the text and required-files tables, which are handled
    /// separately.
    /// </summary>
    private List<IConfigType> configTypes = new List<IConfigType>() {
        new ConfigType<BundleIndexConfig>(),
        new ConfigType<PBConfig.ExhibitConfig>(),
        new ConfigType<PBConfig.ShopConfig>(),
        new ConfigType<PBConfig.LockItemConfig>(),
        new ConfigType<PBConfig.LevelConfig>(),
        new ConfigType<PBConfig.LobbyConfig>(),
        new ConfigType<PBConfig.AchievementConfig>(),
        new ConfigType<PBConfig.ItemRewardConfig>(),
        new ConfigType<PBConfig.ItemRewardCategoryConfig>(),
        new ConfigType<PBConfig.PictureScoreConfig>(),
        new ConfigType<PBConfig.DecorationConfig>(),
        new ConfigType<PBConfig.PlayerLevelConfig>(),
        new ConfigType<PBConfig.CollectionConfig>(),
        new ConfigType<PBConfig.ExplorerBuildingConfig>(),
        new ConfigType<PBConfig.AnimalConfig>(),
        new ConfigType<PBConfig.BankConfig>(),
        new ConfigType<PBConfig.DialogConfig>(),
        new ConfigType<PBConfig.CameraConfig>(),
        new ConfigType<PBConfig.LabConfig>(),
        new ConfigType<PBConfig.ParkingLotConfig>(),
        new ConfigType<PBConfig.MuseumConfig>(),
        new ConfigType<PBConfig.MarketConfig>(),
        new ConfigType<PBConfig.MarketCategoryConfig>(),
        new ConfigType<PBConfig.IslandConfig>(),
        new ConfigType<PBConfig.IAPConfig>(),
        new ConfigType<PBConfig.GiftRewardConfig>(),
        new ConfigType<PBConfig.SocialGiftRewardConfig>(),
        new ConfigType<PBConfig.LocalNotificationConfig>(),
        new ConfigType<PBConfig.LevelUnlockedItemsConfig>(),
        new ConfigType<PBConfig.BuildingUnlockedItemsConfig>(),
        new ConfigType<PBConfig.LockReasonConfig>(),
        new ConfigType<PBConfig.MusicConfig>(),
        new ConfigType<PBConfig.VisitorConfig>(),
        new ConfigType<PBConfig.CameraIslandConfig>(),
        new ConfigType<PBConfig.GameUpdateConfig>(),
        new ConfigType<PBConfig.QuestConfig>(),
        new ConfigType<PBConfig.QuestCategoryConfig>(),
        new ConfigType<PBConfig.WorldDropRewardConfig>(),
        new ConfigType<PBConfig.WorldDropsConfig>(),
        new ConfigType<PBConfig.PromotionButtonConfig>(),
        new ConfigType<PBConfig.PromotionModalConfig>(),
        new ConfigType<PBConfig.IAPCategoryConfig>(),
        new ConfigType<PBConfig.SocialConfig>(),
        new ConfigType<PBConfig.DailySnapConfig>(),
        new ConfigType<PBConfig.DailySnapWeightsConfig>(),
        new ConfigType<PBConfig.EncounterToursConfig>(),
        new ConfigType<PBConfig.DailySnapPrizeConfig>(),
        new ConfigType<PBConfig.DailySnapCategoryConfig>(),
        new ConfigType<PBConfig.AdsConfig>(),
        new ConfigType<PBConfig.PopcornConfig>(),
    };

	/// <summary>
	/// Leaves the asset loader and metadata paths unset, so only Add, Get, HasConfig and
	/// UpdateConfig are usable on such an instance.
	/// </summary>
	public Config()
	{
	}

	public Config(RemoteAssetLoader ral)
	{
	    // The writable copy lives in the persistent folder; the streaming-assets copy is the
	    // read-only fallback.
	    this.configMetadataFile = string.Format("{0}/{1}.bin", this.persistentDataPath, "ConfigMeta");
	    this.configMetadataBundleFile = string.Format("{0}/{1}.bin", this.bundleDataPath, "ConfigMeta");
		this.ral = ral;
	}

	/// <summary>
	/// Takes the last dot-separated segment of the type name, e.g. PBConfig.ShopConfig gives
	/// ShopConfig. This matches ConfigType.GetName, so Get&lt;T&gt; finds what Parse stored.
	/// </summary>
	private string GetKey<T>()
	{
		string[] nameParts = typeof(T).ToString().Split('.');
		return nameParts[nameParts.Length - 1];
	}

	public void Add (string key, System.Collections.IDictionary records)
	{
		// Dictionary.Add throws on a key already present, unlike the parse paths, which overwrite.
		configs.Add(key, records);
	}

	public virtual System.Collections.IDictionary Get(string key)
	{
		// A missing table yields a new empty dictionary rather than null; use HasConfig to tell
		// absent from empty.
		if (!configs.ContainsKey(key))
		{
			return new System.Collections.Generic.Dictionary<string, PBConfig.PBConfig>();
		}
		return configs[key];
	}

	public virtual System.Collections.IDictionary Get<T>() where T : class
	{
		string key = this.GetKey<T>();
		return this.Get(key);
	}

	public virtual bool HasConfig(string key)
	{
		return configs.ContainsKey(key);
	}

	public void Load()
	{
		CodeProfiler.Begin("ReadConfigMetadata");
		this.ReadConfigMetadata();
		CodeProfiler.End("ReadConfigMetadata");

		Dictionary<string, object> requestParams = new Dictionary<string, object>();

		foreach (IConfigType type in this.configTypes)
		{
			requestParams[type.GetName()] = string.Empty;
		}

		// These two are requested alongside the registered types but parsed by their own steps in
		// OnConfigLoaded.
		requestParams["RequiredFilesConfig2"] = string.Empty;
		requestParams[LocalizationManager.GetSystemLanguageTextConfigName()] = string.Empty;

		// Only names already in the request get a hash; metadata for tables no longer requested
		// stays in the map but is not sent.
		foreach (string configName in this.configMetadataDict.Keys)
		{
			if (requestParams.ContainsKey(configName))
			{
				requestParams[configName] = this.configMetadataDict[configName].Hash;
			}
		}

		// Queued on the GeneralManager singleton's RPCService; OnConfigLoaded runs when the
		// response arrives.
		RPCRequest request = RPCFactory.Config(requestParams, this.OnConfigLoaded);
		Singleton<GeneralManager>.Instance.GetComponent<RPCService>().AddRequest(request);
	}

	private void OnConfigLoaded(RPCResponse response)
	{
		CodeProfiler.Begin("OnConfigLoaded");
		// Cast before the success check, so the result is stored even for a failed response.
		this.result = (IDictionary<string, object>)response.Result;

		if (!response.Success)
		{
			CodeProfiler.End("OnConfigLoaded");
			if (OnLoadingFailed != null)
			{
				OnLoadingFailed();
			}
		}
		else
		{
			TimeProfiler.Begin("OnConfigLoaded");

			foreach (IConfigType type in this.configTypes)
			{
				// Each table comes from the response when present, otherwise from its cached file.
				type.Parse(this.result, this);
			}

			// Runs after the loop so BundleIndexConfig, parsed first, is already in this config.
			this.ral.LoadBundleIndex(this);

    		// The text table's name depends on the system language, so it is not in configTypes.
    		this.ParseConfig<TextConfig>(result, LocalizationManager.GetSystemLanguageTextConfigName());

    		CodeProfiler.Begin("EnquequeRequiredFiles");
			this.UpdateRequiredFilesConfig(result);
			CodeProfiler.End("EnquequeRequiredFiles");

			// Saved last, after every step has recorded its new hash, so the file reflects this
			// whole load.
			this.SaveConfigMetadata();

			CodeProfiler.End("OnConfigLoaded");
			TimeProfiler.End("OnConfigLoaded");

			if (OnLoadingCompleted != null)
			{
				OnLoadingCompleted();
			}
		}
	}

	/// <summary>
	/// A response entry must carry filename, hash and data keys. The data is deserialized into the
	/// in-memory map, written to disk as base64, and its hash is recorded. Without an entry, the
	/// table falls back to ReadConfig using the stored hash.
	/// </summary>
	private void ParseConfig<TProto>(IDictionary<string, object> result, string configName = null)
	{
	    if (configName == null)
	    {
	        configName = this.GetKey<TProto>();
	    }

		if (result.ContainsKey(configName))
		{
			var param = (IDictionary<string, object>)result[configName];
			string filename = (string)param["filename"];
			string hash = (string)param["hash"];

			string configBase64 = (string)param["data"];

			CodeProfiler.Begin("DeserializeConfig" + configName);
	        IDictionary<string, TProto> dict = PBConfigSerializerWrapper.DeserializeConfigStringBase64<TProto>(configBase64);
			CodeProfiler.End("DeserializeConfig" + configName);

	        // Indexer assignment replaces any earlier dictionary for this name.
	        this.configs[configName] = (IDictionary)dict;

			CodeProfiler.Begin("SaveConfig" + configName);
	        // ReadConfig later looks for {name}-{hash}.bin, so the cached copy is found again only
	        // when the response's filename follows that pattern.
	        this.SaveConfigBase64(filename, configBase64);
			CodeProfiler.End("SaveConfig" + configName);

			if (!this.configMetadataDict.ContainsKey(configName))
			{
				this.configMetadataDict[configName] = new PBConfigMetadata();
			}
			this.configMetadataDict[configName].Hash = hash;
		}
		else
		{
			this.ReadConfig<TProto>(configName);
		}
	}

	/// <summary>
	/// Merges records into an existing table: matching keys are replaced, new keys are added and
	/// others are kept. The stored dictionary must be an IDictionary&lt;string, T&gt;, or the cast
	/// throws. When the table is absent, the passed dictionary itself is stored.
	/// </summary>
	public void UpdateConfig<T>(System.Collections.IDictionary newObjects) where T : PBConfig.PBConfig
	{
		string key = this.GetKey<T>();

		if (this.configs.ContainsKey(key))
		{
			IDictionary<string, T> oldObjects = (IDictionary<string, T>)this.configs[key];

			foreach (string newKey in newObjects.Keys)
			{
				oldObjects[newKey] = (T)newObjects[newKey];
			}
		}
		else
		{
			this.configs[key] = newObjects;
		}
	}

	private void SaveConfigBase64(string filename, string configBase64)
	{
	    // The filename comes from the RPC response, so it is checked against the persistent folder
	    // first. A rejected name leaves the parsed table in memory but writes nothing.
	    string filePath = string.Format("{0}/{1}", this.persistentDataPath, filename);
	    if (!this.IsInsidePersistentDataPath(filePath))
	    {
	        Debug.LogWarning("Configuration file: " + filename + " is outside the data folder, not saved.");
	        return;
	    }
	    using (StreamWriter file = new StreamWriter(filePath))
	    {
	        file.Write(configBase64);
	    }
	}

	private bool IsInsidePersistentDataPath(string filePath)
	{
	    // GetFullPath resolves segments such as .. before the prefix test, e.g. ../x.bin resolves
	    // outside and is rejected. The trailing slash stops a sibling folder like data2 matching a
	    // base of data, and the length check excludes the folder itself.
	    string basePath = Path.GetFullPath(this.persistentDataPath + "/");
	    string fullPath = Path.GetFullPath(filePath);
	    return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, System.StringComparison.Ordinal);
	}

    /// <summary>
    /// Does nothing without metadata, and leaves the map untouched when neither read returns a
    /// dictionary, so Get then returns an empty one. E.g. ShopConfig with hash ab12 tries
    /// persistentDataPath/ShopConfig-ab12.bin, then the same name under streaming assets.
    /// </summary>
    private void ReadConfig<TProto>(string configName)
	{
        if (this.configMetadataDict.ContainsKey(configName))
        {
        	string hash = this.configMetadataDict[configName].Hash;

        	string bundleFileName = string.Format("{0}/{1}-{2}.bin", this.bundleDataPath, configName, hash);
            string persistentFileName = string.Format("{0}/{1}-{2}.bin", this.persistentDataPath, configName, hash);
            CodeProfiler.Begin("ReadConfig" + configName);
            IDictionary<string, TProto> dict = PBConfigSerializerWrapper.DeserializeConfigBase64<TProto>(persistentFileName);
            if (dict == null)
            {
                dict = PBConfigSerializerWrapper.DeserializeConfigBase64<TProto>(bundleFileName);
            }
            CodeProfiler.End("ReadConfig" + configName);

            if (dict != null)
            {
                this.configs[configName] = (IDictionary)dict;
            }
        }
	}

	private void SaveConfigMetadata()
	{
	    PBConfigSerializerWrapper.SerializeConfigMetadata(this.configMetadataDict, this.configMetadataFile);
	}

	/// <summary>
	/// True only when the file exists and its SHA-1 matches. BitConverter gives upper-case pairs
	/// like 3F-A0, which become 3fa0, and the comparison is ordinal, so stored hashes must be
	/// lower-case hex without separators.
	/// </summary>
	private bool VerifyFile(string configName, string storedHash, string filePath)
	{
		bool result = true;

		result = File.Exists(filePath);

		if (!result)
		{
			Debug.LogWarning("Configuration file: " + configName + "-" + storedHash + ".bin not found.");
		}

		if (result)
		{
			using (FileStream fs = File.OpenRead(filePath))
			{
				SHA1 sha1 = new SHA1CryptoServiceProvider();
				string fileHash = System.BitConverter.ToString(sha1.ComputeHash(fs));

				fileHash = fileHash.Replace("-", string.Empty).ToLower();
				result = string.Equals(fileHash, storedHash);

				if (!result)
				{
					Debug.LogWarning("Configuration file: " + configName + " hash differs: {'shouldBe': '" + fileHash + "', 'current': '" + storedHash + "'}");
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Falls back from the persistent metadata file to the bundled one, then to an empty map. An
	/// entry is kept if its persistent or bundled file matches its hash. A bad persistent file is
	/// deleted, and an entry with neither is dropped, so the next request sends an empty hash for
	/// it.
	/// </summary>
	private void ReadConfigMetadata()
	{
	    this.configMetadataDict = PBConfigSerializerWrapper.DeserializeConfigMetadata(this.configMetadataFile);
	    if (this.configMetadataDict == null)
	    {
	        this.configMetadataDict = PBConfigSerializerWrapper.DeserializeConfigMetadata(this.configMetadataBundleFile);
	    }

	    if (this.configMetadataDict == null)
	    {
	        this.configMetadataDict = new PBConfigMetadataDict();
	    }

		IDictionary<string, string> removeFromBundle = new Dictionary<string, string>();
		IDictionary<string, string> removeFromPersistent = new Dictionary<string, string>();

		CodeProfiler.Begin("ValidatingConfigHash");
		foreach (string configName in this.configMetadataDict.Keys)
		{
		    string persistentFileName = string.Format("{0}/{1}-{2}.bin", this.persistentDataPath, configName, this.configMetadataDict[configName].Hash);
		    bool persistentResult = this.VerifyFile(configName, this.configMetadataDict[configName].Hash, persistentFileName);
		    if (!persistentResult)
		    {
    			removeFromPersistent[configName] = persistentFileName;
		    }
		    else
		    {
		    	continue;
		    }
		    string bundleFileName = string.Format("{0}/{1}-{2}.bin", this.bundleDataPath, configName, this.configMetadataDict[configName].Hash);
		    bool bundleResult = this.VerifyFile(configName, this.configMetadataDict[configName].Hash, bundleFileName);
		    if (!bundleResult)
		    {
    			removeFromBundle[configName] = bundleFileName;
		    }
		}
		CodeProfiler.End("ValidatingConfigHash");

		foreach (KeyValuePair<string, string> pair in removeFromPersistent)
		{
		    // Only persistent files are deleted; bundled files are never touched.
		    File.Delete(pair.Value);
		}

		// Removal waits until enumeration of the map's Keys has finished.
		foreach (KeyValuePair<string, string> pair in removeFromBundle)
		{
		    configMetadataDict.Remove(pair.Key);
		}
	}

	/// <summary>
	/// Handles the required-files table as a list. When present in the response, it is saved and
	/// its hash recorded for PrepareRequiredFiles, but it is not added to the in-memory map.
	/// Nothing is read when it is absent.
	/// </summary>
	private void UpdateRequiredFilesConfig(IDictionary<string, object> result)
	{
	    string configName = this.GetKey<RequiredFilesConfig2>();
	    IList<RequiredFilesConfig2> list = null;

		if (result.ContainsKey(configName))
		{
			var param = (IDictionary<string, object>)result[configName];
			string filename = (string)param["filename"];
			string hash = (string)param["hash"];

			string configBase64 = (string)param["data"];

			CodeProfiler.Begin("DeserializeConfig" + configName);
			list = PBConfigSerializerWrapper.DeserializeConfigListStringBase64<RequiredFilesConfig2>(configBase64);
			CodeProfiler.End("DeserializeConfig" + configName);

			CodeProfiler.Begin("SaveConfig" + configName);
	        this.SaveConfigBase64(filename, configBase64);
			CodeProfiler.End("SaveConfig" + configName);

			if (!this.configMetadataDict.ContainsKey(configName))
			{
				this.configMetadataDict[configName] = new PBConfigMetadata();
			}
			this.configMetadataDict[configName].Hash = hash;
		}

	}

	/// <summary>
	/// Reads the cached list, persistent copy first, then bundled. Priority 0 entries always
	/// preload; others preload only when their Priority is at least the argument, e.g. with 2,
	/// entries of 0, 2 and 3 load and 1 is skipped. Every preload uses NORMAL download priority.
	/// </summary>
	public void PrepareRequiredFiles(int priority)
	{
	    string configName = this.GetKey<RequiredFilesConfig2>();
	    IList<RequiredFilesConfig2> list = null;

        if (this.configMetadataDict.ContainsKey(configName))
        {
        	string hash = this.configMetadataDict[configName].Hash;

        	string resourcesFileName = string.Format("{0}/{1}-{2}.bin", this.bundleDataPath, configName, hash);
        	string persistentFileName = string.Format("{0}/{1}-{2}.bin", this.persistentDataPath, configName, hash);
            CodeProfiler.Begin("ReadConfig" + configName);
        	list = PBConfigSerializerWrapper.DeserializeConfigListBase64<RequiredFilesConfig2>(persistentFileName);
        	if (list == null)
        	{
            	list = PBConfigSerializerWrapper.DeserializeConfigListBase64<RequiredFilesConfig2>(resourcesFileName);
        	}
            CodeProfiler.End("ReadConfig" + configName);
        }

		if (list != null)
		{
			string log = string.Empty;
			foreach (var require in list)
			{
			    if (require.Priority >= priority || require.Priority == 0)
			    {
					this.ral.PreloadAsset(require.Filename, AssetDownloadManager.Priority.NORMAL);
			    }

				log += require.Filename + "    (" + require.Priority + ")\n";
			}
		}
	}

	/// <summary>
	/// Lets the non-generic configTypes list hold one entry per table type and still call the
	/// generic ParseConfig&lt;T&gt;.
	/// </summary>
	private interface IConfigType
	{
		string GetName();
		void Parse(IDictionary<string, object> result, Config cfg);
	}

	private class ConfigType<T> : IConfigType
	{
		public string GetName()
		{
			string[] nameParts = typeof(T).ToString().Split('.');
			return nameParts[nameParts.Length - 1];
		}

		public void Parse(IDictionary<string, object> result, Config cfg)
		{
			// Passes its name explicitly; it equals GetKey<T>, so the stored key matches Get<T>.
			cfg.ParseConfig<T>(result, this.GetName());
		}
	}
}
