public interface IMuseum
{
	long Value { get; }
	PBGame.PBWorldDrops WorldDrops { get; set; }
	void AddMiniLevelUnlocked(string levelUid);
	bool IsIslandUnlocked(string islandUid);
	void AddValue(long value);
}
