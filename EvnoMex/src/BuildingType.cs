/// <summary>
/// Building kinds; Building.Init saves each value as an int in the building's saved Type.
/// </summary>
public enum BuildingType
{
	EXHIBIT = 0,
	DECORATION = 1,
	PARKING = 2,
	BANK = 3,
	LAB = 4,
	EXPLORER = 5,
}
