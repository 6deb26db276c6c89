/// <summary>
/// A callback that receives the state of the building whose construction finished.
/// </summary>
public delegate void ConstructionFinished(IBuildingState buildingState);
