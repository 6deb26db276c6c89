/*
 * Building state for decorations: it creates a DECORATION DecoBuilding, forces the stored state to
 * FINISHED before the base set-up, and leaves the context menu and construction start empty, so
 * touching a decoration does nothing.
 */
using UnityEngine;
using PBConfig;
using PBGame;

public class DecorationState : BuildingState {

	private const string CONTEXT_MENU_PREFAB = "Bank_Context_P";

    protected override string GetContextMenuPrefab()
    {
        return CONTEXT_MENU_PREFAB;
    }

    public override void SetBuildingDO(PBBuilding buildingDO)
    {
        // Forced before the base call, so the building is created and initialised as FINISHED
        // whatever the stored value was.
        buildingDO.State = Building.FINISHED;
        base.SetBuildingDO(buildingDO);
    }

    protected override void ShowContextMenu()
    {
    }

    protected override Building CreateBuilding()
    {
        return new DecoBuilding(config, this.museum, this.player, this.gameObject.name, this.uniqueId, this, playerManager,
            Singleton<GeneralManager>.Instance.LockManager, buildingManager, 
            Singleton<GeneralManager>.Instance.LocalNotificationManager, localizationManager,
            global::BuildingType.DECORATION);
    }

    /// <summary>
    /// Empty, so the base flow that starts construction and raises OnConstructionStarted never runs
    /// for decorations.
    /// </summary>
    public override void StartConstruction()
    {
    }
}
