/// <summary>
/// Interface over inventory item counts, kept under item keys.
/// </summary>
public interface IInventoryManager
{
	void AddItem(string key, int amount);
	int DecreaseAmount(string key, int amount);
	int GetItemCount(string key);
}
