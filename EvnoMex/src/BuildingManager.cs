using System.Collections;
using System.Collections.Generic;
using PBConfig;
using PBGame;

/// <summary>
/// The buildings of the player's museum, as saved in PBMuseum, and their configs.
/// </summary>
public class BuildingManager : IBuildingManager
{
	private IPlayer player;
	private IDictionary[] buildingConfigs;
	private Dictionary<string, BuildingState> buildingStates = new Dictionary<string, BuildingState>();

	public BuildingManager(IConfig config, IPlayer player)
	{
		this.player = player;
		buildingConfigs = new IDictionary[] {
			config.Get<ExhibitConfig>(), config.Get<BankConfig>(), config.Get<LabConfig>(), config.Get<ParkingLotConfig>(),
			config.Get<ShopConfig>(), config.Get<LobbyConfig>(), config.Get<DecorationConfig>(), config.Get<ExplorerBuildingConfig>(),
		};
	}

	/// <summary>
	/// Lobby, ExplorerBuilding and Bank are saved apart from the other buildings.
	/// </summary>
	private IEnumerable<PBBuilding> Buildings()
	{
		PBMuseum museum = player.PlayerDO.Museum;
		if (museum == null)
		{
			yield break;
		}
		if (museum.Buildings != null)
		{
			foreach (PBBuilding building in museum.Buildings)
			{
				yield return building;
			}
		}
		foreach (PBBuilding building in new PBBuilding[] { museum.Lobby, museum.ExplorerBuilding, museum.Bank })
		{
			if (building != null)
			{
				yield return building;
			}
		}
	}

	private PBBuilding GetBuilding(string uid)
	{
		foreach (PBBuilding building in Buildings())
		{
			if (building.Uid == uid)
			{
				return building;
			}
		}
		return null;
	}

	public IBuildingConfig GetBuildingConfig(string uid)
	{
		foreach (IDictionary configs in buildingConfigs)
		{
			if (configs.Contains(uid))
			{
				return (IBuildingConfig)configs[uid];
			}
		}
		return null;
	}

	public string GetBuildingTypeName(int buildingType)
	{
		return ((BuildingType)buildingType).ToString();
	}

	public bool HasBuilding(string uid)
	{
		return GetBuilding(uid) != null;
	}

	/// <summary>
	/// 0 when the museum has no such building.
	/// </summary>
	public int GetBuildingLevel(string uid)
	{
		PBBuilding building = GetBuilding(uid);
		return building != null ? building.UpgradeLevel : 0;
	}

	public int GetAmountBuildingsByType(int buildingType)
	{
		int amount = 0;
		foreach (PBBuilding building in Buildings())
		{
			if (building.Type == buildingType)
			{
				amount++;
			}
		}
		return amount;
	}

	public void AddBuildingState(BuildingState buildingState, string uid)
	{
		buildingStates[uid] = buildingState;
	}

	/// <summary>
	/// The building of the world with that config uid; null when there is none.
	/// </summary>
	public IBuildingState GetBuildingState(string uid)
	{
		BuildingState buildingState;
		return buildingStates.TryGetValue(uid, out buildingState) && buildingState != null ? buildingState : null;
	}

	/// <summary>
	/// The saved data of a building of the world, found by its unique id. A building the save does not
	/// hold yet is an empty plot: new data named after the object, which is saved once built.
	/// </summary>
	public PBBuilding GetBuildingDO(BuildingState buildingState)
	{
		foreach (PBBuilding building in Buildings())
		{
			if (building.UniqueId == buildingState.uniqueId)
			{
				return building;
			}
		}
		PBBuilding buildingDO = buildingState is ExplorerState ? new PBExplorerBuilding() : buildingState is BankState ? new PBBank() : new PBBuilding();
		buildingDO.Uid = buildingState.name;
		buildingDO.UniqueId = buildingState.uniqueId;
		return buildingDO;
	}

	/// <summary>
	/// Writes a new building into the museum's save; the explorer's and the bank's are saved apart.
	/// </summary>
	public void AddBuilding(PBBuilding building)
	{
		foreach (PBBuilding saved in Buildings())
		{
			if (saved == building)
			{
				return;
			}
		}
		PBMuseum museum = player.PlayerDO.Museum ?? (player.PlayerDO.Museum = new PBMuseum());
		if (building is PBExplorerBuilding)
		{
			museum.ExplorerBuilding = (PBExplorerBuilding)building;
		}
		else if (building is PBBank)
		{
			museum.Bank = (PBBank)building;
		}
		else
		{
			if (museum.Buildings == null)
			{
				museum.Buildings = new List<PBBuilding>();
			}
			museum.Buildings.Add(building);
		}
	}
}
