/// <summary>
/// Interface over wallet currencies: whether a currency belongs to the wallet, its amount, and its
/// spent, earned and bought totals, of which bought and earned can be set.
/// </summary>
public interface IWalletManager
{
	bool IsWalletCurrency(string currencyType);
	long GetAmount(string currencyType);
	long GetBoughtAndEarned(string currencyType);
	void IncSpentAmount(string currencyType, long amount);
	void IncEarnedAmount(string currencyType, long amount);
	void IncBoughtAmount(string currencyType, long amount);
	void SetBoughtAmount(string currencyType, long amount);
	void SetEarnedAmount(string currencyType, long amount);
}
