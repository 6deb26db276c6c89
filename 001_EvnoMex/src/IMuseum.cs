public interface IMuseum
{
	long Value { get; }
	void AddMiniLevelUnlocked(string levelUid);
}
