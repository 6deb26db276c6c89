/// <summary>
/// A callback that receives the state of the building whose construction started.
/// </summary>
public delegate void ConstructionStarted(IBuildingState buildingState);
