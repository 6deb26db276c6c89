/*
 * Building state for the explorer: it needs the RPC service as well as the base managers to build
 * its ExplorerBuilding, and it registers that building with the Lua manager. It opens the explorer
 * visit modal for friends requests and reads player XP for the current upgrade level.
 */
using System.Collections.Generic;
using UnityEngine;
using PBConfig;
using PBGame;

public class ExplorerState : BuildingState, IRPCServiceRequired {

    private const string CONTEXT_MENU_PREFAB = "Explorer_Context_P";

     /// <summary>
     /// Must be set before SetBuildingDO, since CreateBuilding passes it, together with
     /// timeManager, into the new ExplorerBuilding.
     /// </summary>
     private IRPCService rpcService;

     public void SetRPCService (IRPCService rpcServiceIn)
     {
         rpcService = rpcServiceIn;
     }

     protected override Building CreateBuilding()
     {
         ExplorerBuilding explorerBuilding = new ExplorerBuilding(config, this.museum, this.player, 
             this.gameObject.name, this.uniqueId, this, playerManager, 
             Singleton<GeneralManager>.Instance.LockManager, rpcService, timeManager, buildingManager, 
             Singleton<GeneralManager>.Instance.LocalNotificationManager, localizationManager); 
         // Every building created here is registered with the Lua manager.
         Singleton<GeneralManager>.Instance.LuaManager.SetExplorer (explorerBuilding);
       
	     return explorerBuilding;
     }

    protected override string GetContextMenuPrefab ()
    {
        return CONTEXT_MENU_PREFAB;
    }
  
    protected override void ShowContextMenu ()
    {
        contextManager.Show(GetContextMenuPrefab(), GetContextMenuPosition(), this);
    }

	public override string GetNPCId()
	{
		return NPCManager.HOBO_ID;
	}

    public ExplorerBuilding ExplorerBuilding
    {
        get
        {
            // The cast assumes building came from this class's CreateBuilding.
            return (ExplorerBuilding)this.building;
        }
    }

	public override bool OnTakeMeThere(IDictionary<string, object> targetParams) {
		// Handles only friends requests for this building, moving the camera and opening the visit
		// modal; all other requests go to the base handler.
		if( BuildingConfig.Uid.Equals( targetParams[TakeMeThere.BUILDING_ID_KEY] ) &&
			targetParams.ContainsKey(TakeMeThere.ACTION_KEY) &&
			TakeMeThere.FRIENDS_ACTION.Equals( targetParams[TakeMeThere.ACTION_KEY] )
		){
			NotificationCenter.TriggerOnCameraFocus(
				this.transform.position, 
				null
			);
            dialogModalManager.ShowExplorerVisitModal(this);
			return true;
        }
        return base.OnTakeMeThere(targetParams);
	}

    public override int GetPlayerXP()
    {
        ExplorerBuildingConfig explorerConfig = (ExplorerBuildingConfig)this.BuildingConfig;
        // Indexed by upgrade level, so level 2 reads PlayerXP[2]; a level outside the array makes
        // the index throw.
        return explorerConfig.PlayerXP[this.UpgradeLevel];
    }
}
