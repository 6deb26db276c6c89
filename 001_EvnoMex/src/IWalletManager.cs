public interface IWalletManager
{
	long GetBoughtAndEarned(string currencyType);
	void SetBoughtAmount(string currencyType, long amount);
	void SetEarnedAmount(string currencyType, long amount);
}
