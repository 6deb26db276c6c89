using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The window that offers what the player lacks to pay a price, for the premium it costs at the
/// player level's exchange rates.
/// </summary>
public class NotEnoughController : WindowController
{
	/// <summary>
	/// Called once the missing resources are bought, to try again what needed them.
	/// </summary>
	public delegate void ResourcePurchasedCallback();

	public Text premiumCostText;

	private IPlayerManager playerManager;
	private PBConfig.Price price;
	private ResourcePurchasedCallback callback;
	private string itemUid;

	public void Init(IPlayerManager playerManager)
	{
		this.playerManager = playerManager;
	}

	public void SetItemUid(string itemUid)
	{
		this.itemUid = itemUid;
	}

	public void SetPrice(PBConfig.Price price)
	{
		this.price = price;
	}

	public void SetCallback(ResourcePurchasedCallback callback)
	{
		this.callback = callback;
	}

	private long Missing(KeyValuePair<string, long> currency)
	{
		return currency.Value - playerManager.CurrencyAmount(currency.Key);
	}

	private long PremiumCost()
	{
		long cost = 0;
		foreach (KeyValuePair<string, long> currency in price.Currencies)
		{
			cost += playerManager.GetResourceCostInPremium(currency.Key, Missing(currency));
		}
		return cost;
	}

	public override void OnShow()
	{
		premiumCostText.text = PremiumCost().ToString("#,##0");
	}

	/// <summary>
	/// Called by the buy button: buys what is missing with premium, then tries again what needed
	/// it. Without the premium, the store opens instead.
	/// </summary>
	public void OnBuyButtonClicked()
	{
		if (!playerManager.CanSpend("premium", PremiumCost()))
		{
			dialogModalManager.ShowPremiumIAPModal("NotEnough");
			return;
		}
		foreach (KeyValuePair<string, long> currency in new List<KeyValuePair<string, long>>(price.Currencies))
		{
			if (Missing(currency) > 0)
			{
				playerManager.BuyResource(currency.Key, Missing(currency));
			}
		}
		ResourcePurchasedCallback purchased = callback;
		Close();
		if (purchased != null)
		{
			purchased();
		}
	}

	public void CleanResources()
	{
		price = null;
		callback = null;
	}
}
