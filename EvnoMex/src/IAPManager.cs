/*
 * Bridges the game's IAP configuration and the Unibill store. The constructor turns each config
 * that has a Google id into a consumable product definition, registers store callbacks and starts
 * the biller. When the biller reports ready, store items that match a config are indexed by id and
 * by category, sorted by config order, and OnIAPManagerReady fires. A completed purchase sends its
 * receipt and expected rewards to the server for verification. Only a successful verification
 * grants currency or bundle contents and records the purchase. Item lookups made before readiness
 * find nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Unibill;

public class IAPManager
{
	/// <summary>
	/// Values match the numeric Type stored in each IAP config; for non-bundle purchases the same
	/// number is sent to the server as currency_type.
	/// </summary>
	public enum IAPType
	{
		PREMIUM_CURRENCY = 0,
		REGULAR_CURRENCY = 1,
		BUNDLE = 2
	}

	public delegate void IAPManagerReady();
	public IAPManagerReady OnIAPManagerReady;

	/// <summary>
	/// Store items keyed by Google id, filled only in onBillerReady.
	/// </summary>
	private IDictionary<string, PurchasableItem> items;
	private IDictionary<string, List<PurchasableItem>> itemsByCategory;
	private bool ready;
	private IDictionary iapConfigs;
	private IDictionary iapCategories;
	/// <summary>
	/// Maps Google id to config; GetProducts fills it during construction, and the purchase and
	/// verification handlers look configs up here.
	/// </summary>
	private IDictionary<string, PBConfig.IAPConfig> platformIAPConfigs;
	private IWalletManager walletManager;
	private IResourceManager resourceManager;
	private IRPCService rpcService;
	private PlayerObjectivesManager playerObjectivesManager;
	private IPlayer player;

	public IAPManager(IConfig config, IPlayer player, IWalletManager walletManager, IResourceManager resourceManager, IRPCService rpcService, PlayerObjectivesManager playerObjectivesManager, IPlayerManager playerManager)
	{
		ready = false;
		this.player = player;
		this.walletManager = walletManager;
		this.resourceManager = resourceManager;
		this.rpcService = rpcService;
		this.playerObjectivesManager = playerObjectivesManager;
		
		iapConfigs = config.Get<PBConfig.IAPConfig>();
		iapCategories = config.Get<PBConfig.IAPCategoryConfig>();
		items = new Dictionary<string, PurchasableItem>();
		itemsByCategory = new Dictionary<string, List<PurchasableItem>>();
		platformIAPConfigs = new Dictionary<string, PBConfig.IAPConfig>();

		// Handlers are attached before Initialise so they are in place when the biller starts
		// reporting; Reset detaches them.
		Unibiller.onBillerReady += onBillerReady;
		Unibiller.onPurchaseCancelled += onCancelled;
		Unibiller.onPurchaseFailed += onFailed;
		Unibiller.onPurchaseCompleteEvent += onPurchased;

		// GetProducts also fills platformIAPConfigs as a side effect.
		Unibiller.Initialise(GetProducts());

		sortedCategories = new List<PBConfig.IAPCategoryConfig>();
		if (iapCategories != null)
		{
			foreach (PBConfig.IAPCategoryConfig category in iapCategories.Values)
			{
				sortedCategories.Add(category);
			}
			// Ascending Order, so GetAllCategories returns categories in display order.
			sortedCategories.Sort(new CompareCategories());
		}
		
	}

	public void Reset()
	{
		Unibiller.onBillerReady -= onBillerReady;
		Unibiller.onPurchaseCancelled -= onCancelled;
		Unibiller.onPurchaseFailed -= onFailed;
		Unibiller.onPurchaseCompleteEvent -= onPurchased;
	}

	public bool Ready
	{
		get
		{
			return ready;
		}
	}

	private List<PBConfig.IAPCategoryConfig> sortedCategories;
	public class CompareCategories : IComparer<PBConfig.IAPCategoryConfig>
	{
		public int Compare(PBConfig.IAPCategoryConfig cat1, PBConfig.IAPCategoryConfig cat2) 
		{
			return cat1.Order.CompareTo(cat2.Order);
		}
	}

	public IList<PBConfig.IAPCategoryConfig> GetAllCategories()
	{
		return sortedCategories;
	}

	public IList<PurchasableItem> GetPurchasableItems(string category)
	{
		List<PurchasableItem> categoryItems;
		// An unknown category gets a fresh empty list; a known one returns the stored list itself.
		return itemsByCategory.TryGetValue(category, out categoryItems) ? categoryItems : new List<PurchasableItem>();
	}

	public PurchasableItem GetPurchasableItem(string id)
	{
		PurchasableItem item = null;
		if (items.ContainsKey(id))
		{
			item = items[id];
		}
		return item;
	}

	/// <summary>
	/// Maps a config id to its Google id and then to the store item. Returns null when configs are
	/// missing, the id is unknown, or the biller has not yet reported ready.
	/// </summary>
	public PurchasableItem GetPurchasableItemByConfigId(string id)
	{
		if (iapConfigs == null)
		{
			return null;
		}

		if (!iapConfigs.Contains(id))
		{
			return null;
		}

		PBConfig.IAPConfig config = iapConfigs[id] as PBConfig.IAPConfig;

		string platformId = GetPlatformId(config);

		return GetPurchasableItem(platformId);

	}

	public IDictionary<string, PBConfig.IAPConfig> GetPlatformIAPConfigs()
	{
		return platformIAPConfigs;
	}

	/// <summary>
	/// The Google id is the single key used for products, items and platformIAPConfigs.
	/// </summary>
	private string GetPlatformId(PBConfig.IAPConfig iapConfig)
	{
		return iapConfig.GoogleId;
	}

	private List<ProductDefinition> GetProducts()
	{
		List<ProductDefinition> products = new List<ProductDefinition>();
		foreach (PBConfig.IAPConfig iapConfig in iapConfigs.Values)
		{
			string platformId = GetPlatformId(iapConfig);

			// Configs without a Google id are never offered to the store. If two configs share an
			// id, both definitions are added but the later config wins in the map.
			if (!string.IsNullOrEmpty(platformId))
			{
				products.Add(new ProductDefinition(platformId, PurchaseType.Consumable));
				platformIAPConfigs[platformId] = iapConfig;
			}
		}
		return products;
	}

	private void onBillerReady(UnibillState state)
	{
		// Other states leave ready false and raise no callback.
		if (state == UnibillState.SUCCESS || state == UnibillState.SUCCESS_WITH_ERRORS)
		{
			foreach(PurchasableItem item in Unibiller.AllConsumablePurchasableItems)
			{
				// A failure on one item is logged and the loop continues with the rest.
				try
				{
					// Store items with no matching config are ignored.
					if (platformIAPConfigs.ContainsKey(item.Id))
					{
						PBConfig.IAPConfig itemConfig = platformIAPConfigs[item.Id];
						if (!itemsByCategory.ContainsKey(itemConfig.Category))
						{
							itemsByCategory[itemConfig.Category] = new List<PurchasableItem>();
						}
						itemsByCategory[itemConfig.Category].Add(item);
						items[item.Id] = item;
					}
				} catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
			ComparePurchasableItem comparePurchasableItem = new ComparePurchasableItem(platformIAPConfigs);
			foreach(string category in itemsByCategory.Keys)
			{
				itemsByCategory[category].Sort(comparePurchasableItem);
			}
			// Set only after every category is sorted, so a listener sees ordered lists.
			ready = true;
			if (OnIAPManagerReady != null)
			{
				OnIAPManagerReady();
			}
		}
	}

	public class ComparePurchasableItem : IComparer<PurchasableItem>
	{
		public ComparePurchasableItem(IDictionary<string, PBConfig.IAPConfig> iapConfigs)
		{
			this.iapConfigs = iapConfigs;
		}

		/// <summary>
		/// Sorts ascending by config Order; both ids must be in the map, which holds for items
		/// added in onBillerReady.
		/// </summary>
		public int Compare(PurchasableItem i1, PurchasableItem i2) 
		{
			PBConfig.IAPConfig config1 = iapConfigs[i1.Id];
			PBConfig.IAPConfig config2 = iapConfigs[i2.Id];
			return config1.Order - config2.Order;
		}

		private IDictionary<string, PBConfig.IAPConfig> iapConfigs;
	}

	private void onPurchased(PurchaseEvent e)
	{
		ActivityDimmer.Hide();
		IList<IDictionary<string, object>> rewardList = new List<IDictionary<string, object>>();

		PBConfig.IAPConfig iapConfig = platformIAPConfigs[e.PurchasedItem.Id];

		// Example: Type 0 with Amount 500 gives one entry with currency_type 0 and amount 500. A
		// bundle with Reward {"gems":"100","coins":"20"} gives two entries, with the string
		// amounts parsed to longs 100 and 20; a non-numeric amount throws here.
		if (iapConfig.Type != (int)IAPType.BUNDLE)
		{
			rewardList.Add(new Dictionary<string, object> {
						{"type", "currency"},
						{"currency_type", iapConfig.Type},
						{"amount", iapConfig.Amount}
					}
			);
		}
		else if (iapConfig.Reward != null)
		{
			IDictionary<string, string> iapRewardMap = iapConfig.Reward;
			foreach (string key in iapRewardMap.Keys)
			{
				rewardList.Add(new Dictionary<string, object> {
						{"type", "currency"},
						{"currency_type", key},
						{"amount", long.Parse(iapRewardMap[key])}
					}
				);
			}
		}

		// Nothing is granted here; rewards are applied in OnVerifyPurchase only after the server
		// confirms the receipt.
		rpcService.AddRequest(RPCFactory.VerifyPurchase(e.Receipt, rewardList, OnVerifyPurchase));
		rpcService.ExecuteRequests();

		// New Analytics
		MinoVo.Analytics.LogTransaction(
			e.PurchasedItem.Id,
			Convert.ToDecimal(iapConfig.PriceUSD),
			"USD",
			e.Receipt,
			null
		);
	}

	private void onCancelled(PurchasableItem item)
	{
		ActivityDimmer.Hide();
		Debug.Log("Purchase cancelled: " + item.Id);
	}


	private void onFailed(PurchasableItem item)
	{
		ActivityDimmer.Hide();
		Debug.Log("Purchase failed: " + item.Id);
	}

	public void InitiatePurchase(string id)
	{
		// The dimmer stays up until onPurchased, onCancelled or onFailed hides it.
		ActivityDimmer.Show();
		Unibiller.initiatePurchase(id, string.Empty);
	}

	private void OnVerifyPurchase(RPCResponse response)
	{
		IDictionary<string,object> result = response.Result as IDictionary<string,object>;
		// The response must be a dictionary holding a boolean success, and product_id must be a
		// key of platformIAPConfigs, or the lookup throws.
		bool success = (bool)result["success"];
		if (success)
		{
			string productId = result["product_id"] as string;
			PBConfig.IAPConfig iapConfig = platformIAPConfigs[productId];
			AssingIAPReward(iapConfig);

			player.AddIAPRecord(iapConfig.Uid, iapConfig.PriceUSD);

			// Each verified purchase counts as one unit of progress for the objective matching its
			// type and uid.
			playerObjectivesManager.TrackProgress(ObjectiveMessages.PurchaseIAP((IAPManager.IAPType)iapConfig.Type, iapConfig.Uid), 1f, null);
		}
		else
		{
			Debug.Log("Invalid Purchase");
		}
	}

	private void AssingIAPReward(PBConfig.IAPConfig iapConfig)
	{
		// Type numbers outside the enum match no case and grant nothing.
		switch ((IAPType)iapConfig.Type)
		{
			case IAPType.PREMIUM_CURRENCY:
				AssignCurrency("premium", iapConfig);
				break;
			case IAPType.REGULAR_CURRENCY:
				AssignCurrency("regular", iapConfig);
				break;
			case IAPType.BUNDLE:
				AssignBundle(iapConfig);
				break;
		}
	}

	private void AssignCurrency(string currency, PBConfig.IAPConfig iapConfig)
	{
		walletManager.IncBoughtAmount(currency, iapConfig.Amount);
	}

	private void AssignBundle(PBConfig.IAPConfig iapConfig)
	{
		if (iapConfig.Reward != null)
		{
			IDictionary<string, string> rewardConfig = iapConfig.Reward;
			foreach (string key in rewardConfig.Keys)
			{
				// Each bundle key goes to the wallet if it names a wallet currency, otherwise to
				// the resource manager, with its amount parsed as a long.
				if (walletManager.IsWalletCurrency(key))
				{
					walletManager.IncBoughtAmount(key, long.Parse(rewardConfig[key]));
				}
				else
				{
					resourceManager.IncBoughtAmount(key, long.Parse(rewardConfig[key]));
				}
			}
		}
	}
}
