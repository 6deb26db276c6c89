public interface IMuseum
{
	long Value { get; }
	void AddMiniLevelUnlocked(string levelUid);
	bool IsIslandUnlocked(string islandUid);
	void AddValue(long value);
}
