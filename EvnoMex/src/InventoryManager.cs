/*
 * Counts items by key in the dictionary taken from player.Inventory, so every change is made on
 * that dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryManager : IInventoryManager
{
	private IDictionary<string, int> inventory;

	public InventoryManager(IPlayer player)
	{
		inventory = player.Inventory;
	}

	public void AddItem(string key, int amount)
	{
		if (!inventory.ContainsKey(key))
		{
			inventory[key] = 0;
		}
		inventory[key] += amount;
	}

	public int DecreaseAmount(string key, int amount)
	{
		if (inventory.ContainsKey(key))
		{
			// Clamped at zero, so 3 minus 5 stores 0. A missing key is not created and returns 0.
			int newAmount = Mathf.Max(0, inventory[key] - amount);
			inventory[key] = newAmount;
			return newAmount;
		}
		return 0;
	}

	public int GetItemCount(string key)
	{
		int count = 0;
		// On a miss, TryGetValue leaves count at 0.
		inventory.TryGetValue(key, out count);
		return count;
	}
}
