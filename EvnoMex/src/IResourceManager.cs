/// <summary>
/// Interface over resource amounts, tracking spent, earned and bought totals; bought can also be
/// set.
/// </summary>
public interface IResourceManager
{
	long GetAmount(string resourceType);
	void IncSpentAmount(string resourceType, long amount);
	void IncEarnedAmount(string resourceType, long amount);
	void IncBoughtAmount(string resourceType, long amount);
	void SetBoughtAmount(string resourceType, long amount);
}
