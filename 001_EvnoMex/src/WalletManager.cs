using System.Collections.Generic;
using PBGame;
using MinoVo;

/// <summary>
/// The player's currencies: each amount is Earned + Bought - Spent, as in the vault.
/// </summary>
public class WalletManager : IWalletManager
{
	private IDictionary<string, PBWalletCurrency> wallet;

	public WalletManager(IDictionary<string, PBWalletCurrency> wallet)
	{
		this.wallet = wallet;
	}

	private PBWalletCurrency GetCurrency(string currencyType)
	{
		return wallet[currencyType] = Util.GET<PBWalletCurrency>(wallet, currencyType);
	}

	public long GetBoughtAndEarned(string currencyType)
	{
		PBWalletCurrency currency = GetCurrency(currencyType);
		return currency.Bought + currency.Earned;
	}

	public void SetBoughtAmount(string currencyType, long amount)
	{
		GetCurrency(currencyType).Bought = amount;
	}

	public void SetEarnedAmount(string currencyType, long amount)
	{
		GetCurrency(currencyType).Earned = amount;
	}
}
