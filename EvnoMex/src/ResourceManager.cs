/*
 * Keeps the player's resources as PBResource records keyed by type, such as RESOURCE_STONE. A
 * balance is Earned + Bought − Spent, so 40 earned, 10 bought and 15 spent gives 35. Every change
 * goes through a record and then raises the static OnVaultChanged.
 */
using System.Collections.Generic;
using PBGame;
using MinoVo;

public class ResourceManager: IResourceManager
{
	public const string RESOURCE_STONE= "stone";
	public const string RESOURCE_ICE= "ice";
	public const string RESOURCE_CLAY= "clay";

	public delegate void VaultChanged();
	public static event ResourceManager.VaultChanged OnVaultChanged;

	private IDictionary<string,PBResource> vault;

	public ResourceManager(IDictionary<string,PBResource> vault)
	{
		this.vault = vault;
	}

	public long GetAmount(string resourceType){
		// Util.GET's result is written back under the same key before it is read or changed. The
		// Inc and Set methods below fetch their record the same way.
		var resource = vault[resourceType] = Util.GET<PBResource>(vault, resourceType);
		return resource.Earned + resource.Bought - resource.Spent;
	}

	public void IncSpentAmount(string resourceType, long amount){
		var resource = vault[resourceType] = Util.GET<PBResource>(vault, resourceType);
		resource.Spent += amount;
		VaultUpdated();
	}

	public void IncEarnedAmount(string resourceType, long amount){
		var resource = vault[resourceType] = Util.GET<PBResource>(vault, resourceType);
		resource.Earned += amount;
		VaultUpdated();
	}

	public void IncBoughtAmount(string resourceType, long amount){
		var resource = vault[resourceType] = Util.GET<PBResource>(vault, resourceType);
		resource.Bought += amount;
		VaultUpdated();
	}

	public void SetBoughtAmount(string resourceType, long amount){
		var resource = vault[resourceType] = Util.GET<PBResource>(vault, resourceType);
		resource.Bought = amount;
		VaultUpdated();
	}

	private void VaultUpdated(){
		if (OnVaultChanged!= null)
		{
			OnVaultChanged();
		}
	}

}
