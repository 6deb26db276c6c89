/// <summary>
/// Interface for spending and collecting currency, checking affordability, buying resources,
/// pricing a resource cost in premium currency, taking and returning workers, and XP progress.
/// </summary>
public interface IPlayerManager
{
	bool Spend(string currencyType, long amount);
	bool Spend(PBConfig.Price price);
	bool CanSpend(string currencyType, long amount);
	long CurrencyAmount(string currencyType);
	bool BuyResource(string currencyType, long amount);
	bool CanConstructOrUpgrade();
	void TakeWorker();
	void ReturnWorker();
	long GetResourceCostInPremium(string currencyType, long amount);
	float XPProgress();
	float GetRegularCurrencyCapacityPercentage();
	void Collect(string currencyType, long amount);
	void AddXPToPlayer(long xp);
}
