/*
 * Fills one store product cell and reports a tap as a purchase request carrying the product id
 * given to Init. Init sets the name, amount, price and icons. The optional SetDiscountPrice,
 * SetSaleBadge and SetRibbonBadge calls then turn on extra elements that otherwise stay hidden.
 * The nested PriceLabel splits each price into a currency symbol, a whole part and two-digit
 * cents.
 */
using UnityEngine;
using Spine.Unity;
using System;
using UnityEngine.UI;
using PBConfig;
using System.Text.RegularExpressions;
using MinoVo;

public class IAPCellController : MonoBehaviour {

	[Serializable]
	public struct PriceLabel {
		public Text currency;
		public Text price;
		public Text priceCents;
		public Text underscoreText;

		public void SetPrice(string localizedPrice, decimal priceInLocalCurrency) {
			string currencySymbol = IAPCellController.GetCurrencySymbol(localizedPrice);
			currency.text = currencySymbol;
			price.text = ((int)priceInLocalCurrency).ToString();
			// Cents come from the fractional part of the decimal price: 4.99 gives 99, and 1.05
			// gives 5, shown as 05 by the 0# format; a whole price hides the separator and clears
			// the cents text.
			int cents = (int)((priceInLocalCurrency%1)*100);
			underscoreText.gameObject.SetActive(cents > 0);
			if ( cents > 0)
			{
				priceCents.text =  cents.ToString("0#");
			}
			else
			{
				priceCents.text = string.Empty;
			}
		}
	}

	public PriceLabel currentPrice;
	public PriceLabel scratchedPrice;
	public GameObject scratchedPriceObject;
	public Text saleBadgeText;
	public GameObject saleBadgeObject;
	public Text ribbonBadgeText;
	public GameObject ribbonBadgeObject;
	public Text name;
	public Text amount;
	public AsyncRawImage icon;
	public Image currencyIcon;
	private string id;
	public delegate void Purchase(string id);
	public event Purchase OnPurchase;

	public void Init(string id, string name, string description, string localizedPrice, decimal priceInLocalCurrency,
		int amount, string iconFilename, IAPManager.IAPType iapType)
	{
		this.id = id;
		//clear name
		Regex rgx = new Regex(@"\(.*\)", RegexOptions.IgnoreCase);
		MatchCollection matches = rgx.Matches (name);
		if (matches.Count > 0) {
			Match matched = matches [0];
			name = name.Replace (matched.Value, string.Empty);
		}

		this.name.text = name;
		this.amount.text = amount.ToString ();
		this.amount.gameObject.SetActive(true);
		this.currencyIcon.gameObject.SetActive(true);

		this.currentPrice.SetPrice(localizedPrice, priceInLocalCurrency);
		//display icon
		icon.Load (iconFilename);
		string iconCurrencyFile = null;
		switch (iapType) {
		case IAPManager.IAPType.PREMIUM_CURRENCY:
			iconCurrencyFile = Util.GetIconForCurrency ("premium");
			this.currencyIcon.sprite = Resources.Load<Sprite> (iconCurrencyFile);
			break;
		case IAPManager.IAPType.REGULAR_CURRENCY:
			iconCurrencyFile = Util.GetIconForCurrency ("regular");
			this.currencyIcon.sprite = Resources.Load<Sprite> (iconCurrencyFile);
			break;
		// For bundles, the amount and currency icon switched on above are hidden again.
		case IAPManager.IAPType.BUNDLE:
			this.amount.gameObject.SetActive (false);
			this.currencyIcon.gameObject.SetActive (false);
			break;
		}
	}

	public void SetDiscountPrice (string localizedPrice, decimal priceInLocalCurrency)
	{
		this.scratchedPrice.SetPrice(localizedPrice, priceInLocalCurrency);
		this.scratchedPriceObject.SetActive (true);
	}

	public void SetSaleBadge (string text) {
		this.saleBadgeText.text = GeneralManager.Instance.LocalizationManager.getLocalizedText(text);
		this.saleBadgeObject.SetActive (true);
	}

	public void SetRibbonBadge (string text) {
		this.ribbonBadgeText.text = GeneralManager.Instance.LocalizationManager.getLocalizedText(text);
		this.ribbonBadgeObject.SetActive (true);
	}

	public void Select()
	{
		if (OnPurchase!= null) { 
			OnPurchase(id);
		}
	}

	/// <summary>
	/// Returns the first run of non-digit characters, so '$ 4.99' yields '$ ' including its space;
	/// because the pattern also matches empty text, a price that starts with a digit yields an
	/// empty symbol.
	/// </summary>
	private static string GetCurrencySymbol(string input) {
		string result = string.Empty;
		string patternToFind = "[^0-9]*";
		Regex rgx = new Regex(patternToFind, RegexOptions.IgnoreCase);
		MatchCollection matches = rgx.Matches(input);
		if (matches.Count > 0)
		{
			result = matches[0].ToString();
		}
		return result;
	}
}
