/*
 * Wraps one saved PBCollection and answers album queries by walking its CollectionData, which maps
 * animal uid to PBAnimalCollection, and each animal's Slots, which map slot index to
 * PBCollectionSlot. Every read goes through GetAnimal or checks for null itself, so a missing
 * CollectionData, animal or Slots map counts as empty. SetAnimalCollectionState is the only method
 * that writes. It creates the data map and the animal record when they are missing, so its changes
 * land in the wrapped object.
 */
using System.Collections.Generic;
using PBGame;

/// <summary>
/// One exhibit's album over its saved PBCollection: per animal, the slots holding its pictures.
/// </summary>
public class Collection
{
	/// <summary>
	/// The wrapper holds this object by reference, so writes here change the object the caller
	/// passed in.
	/// </summary>
	private PBCollection collectionDO;

	public Collection(PBCollection collectionDO)
	{
		this.collectionDO = collectionDO;
	}

	public List<PBPicture> GetAllPictures()
	{
		List<PBPicture> pictures = new List<PBPicture>();
		if (collectionDO.CollectionData == null)
		{
			// With no data map the album has no pictures, so this is an empty list and never null.
			return pictures;
		}
		foreach (PBAnimalCollection animal in collectionDO.CollectionData.Values)
		{
			if (animal.Slots == null)
			{
				continue;
			}
			foreach (PBCollectionSlot slot in animal.Slots.Values)
			{
				if (slot.Picture != null)
				{
					pictures.Add(slot.Picture);
				}
			}
		}
		return pictures;
	}

	/// <summary>
	/// The slot of the animal at that index, or null when it has none saved.
	/// </summary>
	public PBCollectionSlot GetSlot(string animalUid, int slotIdx)
	{
		PBAnimalCollection animal = GetAnimal(animalUid);
		PBCollectionSlot slot = null;
		if (animal != null && animal.Slots != null)
		{
			animal.Slots.TryGetValue(slotIdx, out slot);
		}
		return slot;
	}

	public bool IsSlotEmpty(string animalUid, int slotIdx)
	{
		PBCollectionSlot slot = GetSlot(animalUid, slotIdx);
		// True both when no slot is saved at that index and when a saved slot has no picture.
		return slot == null || slot.Picture == null;
	}

	public int NumberOfFilledSlots(string animalUid)
	{
		// Only slots with a picture count, so an unknown animal or one without a Slots map gives
		// 0.
		int filled = 0;
		PBAnimalCollection animal = GetAnimal(animalUid);
		if (animal != null && animal.Slots != null)
		{
			foreach (PBCollectionSlot slot in animal.Slots.Values)
			{
				if (slot.Picture != null)
				{
					filled++;
				}
			}
		}
		return filled;
	}

	public AnimalCollectionState GetAnimalCollectionState(string animalUid)
	{
		PBAnimalCollection animal = GetAnimal(animalUid);
		// The saved int is cast straight to the enum, and an animal with no record reads as NONE.
		return animal != null ? (AnimalCollectionState)animal.State : AnimalCollectionState.NONE;
	}

	/// <summary>
	/// An animal the album has no record of yet gets one.
	/// </summary>
	public void SetAnimalCollectionState(string animalUid, AnimalCollectionState state)
	{
		PBAnimalCollection animal = GetAnimal(animalUid);
		if (animal == null)
		{
			if (collectionDO.CollectionData == null)
			{
				collectionDO.CollectionData = new Dictionary<string, PBAnimalCollection>();
			}
			// The chained assignment stores the new record and also keeps it in animal, so its
			// state is set below.
			animal = collectionDO.CollectionData[animalUid] = new PBAnimalCollection { AnimalUid = animalUid };
		}
		animal.State = (int)state;
	}

	private PBAnimalCollection GetAnimal(string animalUid)
	{
		PBAnimalCollection animal = null;
		if (collectionDO.CollectionData != null)
		{
			// TryGetValue leaves animal null when the uid has no record.
			collectionDO.CollectionData.TryGetValue(animalUid, out animal);
		}
		return animal;
	}
}
