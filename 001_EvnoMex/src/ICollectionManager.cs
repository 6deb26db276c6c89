public interface ICollectionManager
{
	int NumOfPicturesPerRegion(string exhibitUid);
	int TotalPictures();
	float GetTotalScoreByRegion(string exhibitUid);
	int TotalSlotsWithMinMastery(int mastery);
	int SlotsByExhibitAndMinMastery(string exhibitUid, int mastery);
	void UnlockSlot(string collectionUid, int slot);
	int TotalAvailableSlots();
	event CollectionManager.AvailableSlotsChanged OnAvailableSlotsChanged;
}
