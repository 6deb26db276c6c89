public interface IMuseum
{
	long Value { get; }
	PBGame.PBWorldDrops WorldDrops { get; set; }
	void AddMiniLevelUnlocked(string levelUid);
}
