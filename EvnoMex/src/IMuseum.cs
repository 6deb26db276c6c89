/// <summary>
/// Interface over the museum's state: its value, world drops, gifts by uid, unlocked mini levels
/// and islands, album openings, artifacts and gift shop items.
/// </summary>
public interface IMuseum
{
	long Value { get; }
	PBGame.PBWorldDrops WorldDrops { get; set; }
	PBGame.PBGift GetGiftById(string uid);
	void AddMiniLevelUnlocked(string levelUid);
	bool IsIslandUnlocked(string islandUid);
	void AddValue(long value);
	int NumberOfPicturesOfAnimal(string animalUid);
	void IncNumTimesAlbumIsOpen(string exhibitUid);
	void AddArtifact(string exhibitUid, string itemUid);
	void AddGiftShopItem(string exhibitUid, string itemUid);
}
