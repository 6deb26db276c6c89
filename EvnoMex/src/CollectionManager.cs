using System.Collections.Generic;
using PBConfig;
using PBGame;

/// <summary>
/// The player's album: per exhibit (region), each animal's slots with their pictures and mastery,
/// as saved in PBMuseum.Collections.
/// </summary>
public class CollectionManager : ICollectionManager, IConfigRequired
{
	/// <summary>
	/// A slot's state: seen, unlocked and not seen yet, or seen while it had no picture. Any other
	/// state is a new picture not seen yet.
	/// </summary>
	private const int SLOT_STATE_SEEN = 0;
	private const int SLOT_STATE_UNSEEN = 1;
	private const int SLOT_STATE_NO_IMAGE_SEEN = 6;

	public delegate void AnimalStateClearedHandler(Collection collection, string animalUid);
	/// <summary>
	/// Raised when an animal's news in the album have been seen.
	/// </summary>
	public event AnimalStateClearedHandler AnimalStateCleared;

	public delegate void AvailableSlotsChanged();
	public event AvailableSlotsChanged OnAvailableSlotsChanged;

	private IPlayer player;
	private IConfig config;
	/// <summary>
	/// The album slots the lock manager has unlocked, per collection uid.
	/// </summary>
	private Dictionary<string, HashSet<int>> unlockedSlots = new Dictionary<string, HashSet<int>>();

	public CollectionManager(IPlayer player)
	{
		this.player = player;
	}

	public void SetConfig(IConfig config)
	{
		this.config = config;
	}

	private IEnumerable<PBCollectionSlot> Slots(string exhibitUid)
	{
		PBMuseum museum = player.PlayerDO.Museum;
		if (museum == null || museum.Collections == null)
		{
			yield break;
		}
		foreach (KeyValuePair<string, PBCollection> collection in museum.Collections)
		{
			if ((exhibitUid != null && collection.Key != exhibitUid) || collection.Value.CollectionData == null)
			{
				continue;
			}
			foreach (PBAnimalCollection animal in collection.Value.CollectionData.Values)
			{
				if (animal.Slots == null)
				{
					continue;
				}
				foreach (PBCollectionSlot slot in animal.Slots.Values)
				{
					yield return slot;
				}
			}
		}
	}

	private int CountSlots(string exhibitUid, int minMastery, bool withPicture)
	{
		int count = 0;
		foreach (PBCollectionSlot slot in Slots(exhibitUid))
		{
			if ((!withPicture || slot.Picture != null) && slot.Mastery >= minMastery)
			{
				count++;
			}
		}
		return count;
	}

	public int NumOfPicturesPerRegion(string exhibitUid)
	{
		return CountSlots(exhibitUid, 0, true);
	}

	public int TotalPictures()
	{
		return CountSlots(null, 0, true);
	}

	public float GetTotalScoreByRegion(string exhibitUid)
	{
		PBMuseum museum = player.PlayerDO.Museum;
		if (museum == null || museum.Collections == null || !museum.Collections.ContainsKey(exhibitUid))
		{
			return 0;
		}
		return museum.Collections[exhibitUid].TotalScore;
	}

	public int TotalSlotsWithMinMastery(int mastery)
	{
		return CountSlots(null, mastery, false);
	}

	public int SlotsByExhibitAndMinMastery(string exhibitUid, int mastery)
	{
		return CountSlots(exhibitUid, mastery, false);
	}

	public void UnlockSlot(string collectionUid, int slot)
	{
		if (!unlockedSlots.ContainsKey(collectionUid))
		{
			unlockedSlots[collectionUid] = new HashSet<int>();
		}
		if (unlockedSlots[collectionUid].Add(slot) && OnAvailableSlotsChanged != null)
		{
			OnAvailableSlotsChanged();
		}
	}

	public int TotalAvailableSlots()
	{
		int count = 0;
		foreach (HashSet<int> slots in unlockedSlots.Values)
		{
			count += slots.Count;
		}
		return count;
	}

	/// <summary>
	/// An exhibit without a saved album gets an empty one, which is not saved.
	/// </summary>
	public Collection GetCollection(string exhibitUid)
	{
		PBMuseum museum = player.PlayerDO.Museum;
		PBCollection collectionDO = null;
		if (museum != null && museum.Collections != null)
		{
			museum.Collections.TryGetValue(exhibitUid, out collectionDO);
		}
		return new Collection(collectionDO ?? new PBCollection());
	}

	public bool HasUnlockedNewSlots(string exhibitUid)
	{
		foreach (PBCollectionSlot slot in Slots(exhibitUid))
		{
			if (slot.State == SLOT_STATE_UNSEEN)
			{
				return true;
			}
		}
		return false;
	}

	public bool HasFillNewPictures(string exhibitUid)
	{
		foreach (PBCollectionSlot slot in Slots(exhibitUid))
		{
			if (slot.State != SLOT_STATE_SEEN && slot.State != SLOT_STATE_UNSEEN && slot.State != SLOT_STATE_NO_IMAGE_SEEN)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The album pages of an exhibit, by animal uid.
	/// </summary>
	public IDictionary<string, CollectionConfig> GetCollectionConfig(string exhibitUid)
	{
		Dictionary<string, CollectionConfig> configs = new Dictionary<string, CollectionConfig>();
		foreach (CollectionConfig collectionConfig in config.Get<CollectionConfig>().Values)
		{
			if (collectionConfig.ExhibitUid == exhibitUid)
			{
				configs[collectionConfig.AnimalUid] = collectionConfig;
			}
		}
		return configs;
	}

	/// <summary>
	/// A page's slot requirements, by slot index.
	/// </summary>
	public IList<IList<SlotConfig>> GetSlots(CollectionConfig collectionConfig)
	{
		List<IList<SlotConfig>> slots = new List<IList<SlotConfig>>();
		if (collectionConfig.Slots != null)
		{
			foreach (SlotConfig slotConfig in collectionConfig.Slots)
			{
				while (slots.Count <= slotConfig.Slot)
				{
					slots.Add(new List<SlotConfig>());
				}
				slots[slotConfig.Slot].Add(slotConfig);
			}
		}
		return slots;
	}

	/// <summary>
	/// The indexes of the animal's slots that show in the album: those with a visible requirement.
	/// </summary>
	public List<int> GetVisibleSlots(string exhibitUid, string animalUid)
	{
		List<int> visibleSlots = new List<int>();
		CollectionConfig collectionConfig;
		if (GetCollectionConfig(exhibitUid).TryGetValue(animalUid, out collectionConfig))
		{
			IList<IList<SlotConfig>> slots = GetSlots(collectionConfig);
			for (int i = 0; i < slots.Count; i++)
			{
				foreach (SlotConfig slotConfig in slots[i])
				{
					if (slotConfig.Visible)
					{
						visibleSlots.Add(i);
						break;
					}
				}
			}
		}
		return visibleSlots;
	}

	/// <summary>
	/// -1 when none of the animal's slots shows: the animal is not in the album yet.
	/// </summary>
	public int GetTotalVisibleSlots(string exhibitUid, string animalUid)
	{
		int visibleSlots = GetVisibleSlots(exhibitUid, animalUid).Count;
		return visibleSlots > 0 ? visibleSlots : -1;
	}

	/// <summary>
	/// The slot's news have been seen: it counts as seen, with or without a picture.
	/// </summary>
	public void SetSlotSeen(CollectionConfig collectionConfig, PBCollectionSlot slot)
	{
		slot.State = slot.Picture != null ? SLOT_STATE_SEEN : SLOT_STATE_NO_IMAGE_SEEN;
		if (AnimalStateCleared != null)
		{
			AnimalStateCleared(GetCollection(collectionConfig.ExhibitUid), collectionConfig.AnimalUid);
		}
	}
}
