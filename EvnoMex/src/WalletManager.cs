/*
 * Keeps the player's currency amounts in the dictionary passed in, keyed by currency type, and
 * changes that same dictionary in place. Every read and write goes through GetCurrency, which
 * stores back whatever Util.GET returns for the key before handing it on. Changes adjust an
 * entry's Earned, Bought or Spent and then raise the static OnWalletChanged, which reaches
 * listeners whichever instance made the change.
 */
using System.Collections.Generic;
using PBGame;
using MinoVo;

/// <summary>
/// The player's currencies: each amount is Earned + Bought - Spent, as in the vault.
/// </summary>
public class WalletManager : IWalletManager
{
	/// <summary>
	/// The currencies the wallet holds; every other currency is a resource of the vault.
	/// </summary>
	private static readonly string[] walletCurrencies = { "premium", "regular", "tickets" };

	public delegate void WalletChanged();
	public static event WalletChanged OnWalletChanged;

	private IDictionary<string, PBWalletCurrency> wallet;

	public WalletManager(IDictionary<string, PBWalletCurrency> wallet)
	{
		this.wallet = wallet;
	}

	private PBWalletCurrency GetCurrency(string currencyType)
	{
		// Writing the result back under the key before returning it means later calls and other
		// holders of the dictionary see the same entry the caller then changes.
		return wallet[currencyType] = Util.GET<PBWalletCurrency>(wallet, currencyType);
	}

	public bool IsWalletCurrency(string currencyType)
	{
		// Matches the exact, case-sensitive string, so "premium" gives true and "Premium" false.
		return System.Array.IndexOf(walletCurrencies, currencyType) >= 0;
	}

	public long GetAmount(string currencyType)
	{
		PBWalletCurrency currency = GetCurrency(currencyType);
		// Example: with Earned 100, Bought 50 and Spent 30, the amount is 120.
		return currency.Earned + currency.Bought - currency.Spent;
	}

	public void IncSpentAmount(string currencyType, long amount)
	{
		// Spending grows Spent instead of shrinking the other totals, so Earned and Bought keep
		// what GetBoughtAndEarned reads.
		GetCurrency(currencyType).Spent += amount;
		WalletUpdated();
	}

	public void IncEarnedAmount(string currencyType, long amount)
	{
		GetCurrency(currencyType).Earned += amount;
		WalletUpdated();
	}

	public void IncBoughtAmount(string currencyType, long amount)
	{
		GetCurrency(currencyType).Bought += amount;
		WalletUpdated();
	}

	public long GetBoughtAndEarned(string currencyType)
	{
		PBWalletCurrency currency = GetCurrency(currencyType);
		return currency.Bought + currency.Earned;
	}

	public void SetBoughtAmount(string currencyType, long amount)
	{
		// Replaces the total instead of adding to it, unlike the Inc methods; listeners are told
		// either way.
		GetCurrency(currencyType).Bought = amount;
		WalletUpdated();
	}

	public void SetEarnedAmount(string currencyType, long amount)
	{
		GetCurrency(currencyType).Earned = amount;
		WalletUpdated();
	}

	private static void WalletUpdated()
	{
		// When no listener is attached, the event is null and nothing is raised.
		if (OnWalletChanged != null)
		{
			OnWalletChanged();
		}
	}
}
