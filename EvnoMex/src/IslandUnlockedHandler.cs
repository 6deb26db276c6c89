/// <summary>
/// Delegate taking an island uid; IslandManager.UnlockIsland matches its signature.
/// </summary>
public delegate void IslandUnlockedHandler(string islandUid);
