// Stand-in for the Unibill app-store billing plug-in. Its store catalogue is made from the products
// Initialise is given: each is titled and described with its own id (also its LocalId) and priced at
// one store price, 0.99 (USD); it then reports ready. Every purchase ends cancelled, as if the buyer
// backed out, unless a test has called Unibiller.CompletePurchasesInTests(true); then the purchase
// completes with a receipt that names the product and a new order id, as the store's purchase data
// does. Nothing in the game, the host or the stand-ins sets that.
using System;
using System.Collections.Generic;
using System.Linq;
using Unibill;

namespace Unibill
{
	public enum PurchaseType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public class ProductDefinition
	{
		public string PlatformSpecificId { get; private set; }
		public PurchaseType Type { get; private set; }

		public ProductDefinition(string platformSpecificId, PurchaseType type)
		{
			PlatformSpecificId = platformSpecificId;
			Type = type;
		}
	}
}

public enum UnibillState
{
	SUCCESS,
	SUCCESS_WITH_ERRORS,
	CRITICAL_ERROR
}

public class PurchasableItem
{
	public string Id { get; internal set; }
	public PurchaseType PurchaseType { get; internal set; }
	public string LocalId { get; internal set; }
	public string localizedTitle { get; internal set; }
	public string localizedDescription { get; internal set; }
	public string localizedPriceString { get; internal set; }
	public decimal priceInLocalCurrency { get; internal set; }
}

public class PurchaseEvent
{
	public PurchasableItem PurchasedItem { get; internal set; }
	public string Receipt { get; internal set; }
}

public static class Unibiller
{
	const decimal StorePrice = 0.99m;

	static readonly List<PurchasableItem> items = new List<PurchasableItem>();
	static bool completePurchases;

	public static event Action<UnibillState> onBillerReady;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;

	public static PurchasableItem[] AllConsumablePurchasableItems
	{
		get { return items.Where(item => item.PurchaseType == PurchaseType.Consumable).ToArray(); }
	}

	public static void Initialise(List<ProductDefinition> products)
	{
		items.Clear();
		foreach (ProductDefinition product in products)
		{
			items.Add(new PurchasableItem
			{
				Id = product.PlatformSpecificId,
				PurchaseType = product.Type,
				LocalId = product.PlatformSpecificId,
				localizedTitle = product.PlatformSpecificId,
				localizedDescription = product.PlatformSpecificId,
				localizedPriceString = "$" + StorePrice,
				priceInLocalCurrency = StorePrice
			});
		}
		if (onBillerReady != null)
			onBillerReady(UnibillState.SUCCESS);
	}

	public static void initiatePurchase(string purchasableId, string developerPayload)
	{
		PurchasableItem item = items.Find(i => i.Id == purchasableId);
		if (item == null)
		{
			if (onPurchaseFailed != null)
				onPurchaseFailed(new PurchasableItem { Id = purchasableId });
		}
		else if (!completePurchases)
		{
			if (onPurchaseCancelled != null)
				onPurchaseCancelled(item);
		}
		else if (onPurchaseCompleteEvent != null)
		{
			string receipt = MiniJSON.Json.Serialize(new Dictionary<string, object> { { "orderId", Guid.NewGuid().ToString("N") }, { "productId", item.Id } });
			onPurchaseCompleteEvent(new PurchaseEvent { PurchasedItem = item, Receipt = receipt });
		}
	}

	/// <summary>Not Unibill API: only a test calls it, to have purchases complete (true) or end cancelled.</summary>
	public static void CompletePurchasesInTests(bool complete)
	{
		completePurchases = complete;
	}
}
