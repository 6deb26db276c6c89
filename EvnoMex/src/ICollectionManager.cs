/*
 * Interface over the album collections: picture counts and scores per exhibit, slot counts
 * filtered by a minimum mastery, visible slots per animal, unlocking slots and marking them seen,
 * and an event raised when the number of available slots changes.
 */
using System.Collections.Generic;
using PBConfig;
using PBGame;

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
	Collection GetCollection(string exhibitUid);
	IDictionary<string, CollectionConfig> GetCollectionConfig(string exhibitUid);
	IList<IList<SlotConfig>> GetSlots(CollectionConfig collectionConfig);
	List<int> GetVisibleSlots(string exhibitUid, string animalUid);
	int GetTotalVisibleSlots(string exhibitUid, string animalUid);
	void SetSlotSeen(CollectionConfig collectionConfig, PBCollectionSlot slot);
}
