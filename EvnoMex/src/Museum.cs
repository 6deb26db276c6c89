/*
 * Reads and writes the player's saved PBMuseum through the IPlayer it is given. The museum and
 * each of its null collections are created on first use, so callers never see a missing one.
 * AddValue raises MuseumValueManager's event after adding. Artifacts and gift shop items both go
 * through ExhibitData, which makes an exhibit's entry when it has none. Counts read with
 * TryGetValue fall back to 0 for a missing key.
 */
using System.Collections.Generic;
using PBGame;

/// <summary>
/// The player's museum over the saved PBMuseum.
/// </summary>
public class Museum : IMuseum
{
	private IPlayer player;

	public Museum(IPlayer player)
	{
		this.player = player;
	}

	private PBMuseum MuseumDO
	{
		// The new PBMuseum is stored back on the player, so later reads and the saved player share
		// the same object.
		get { return player.PlayerDO.Museum ?? (player.PlayerDO.Museum = new PBMuseum()); }
	}

	public long Value
	{
		get { return MuseumDO.Value; }
	}

	public PBWorldDrops WorldDrops
	{
		get { return MuseumDO.WorldDrops; }
		set { MuseumDO.WorldDrops = value; }
	}

	/// <summary>
	/// The saved gift with that uid, or null.
	/// </summary>
	public PBGift GetGiftById(string uid)
	{
		if (MuseumDO.Gifts == null)
		{
			return null;
		}
		foreach (PBGift gift in MuseumDO.Gifts)
		{
			if (gift.Uid == uid)
			{
				return gift;
			}
		}
		return null;
	}

	public void AddMiniLevelUnlocked(string levelUid)
	{
		if (MuseumDO.MiniLevelsUnlocked == null)
		{
			MuseumDO.MiniLevelsUnlocked = new Dictionary<string, bool>();
		}
		MuseumDO.MiniLevelsUnlocked[levelUid] = true;
	}

	/// <summary>
	/// No island names the museum's own, which is always open.
	/// </summary>
	public bool IsIslandUnlocked(string islandUid)
	{
		return string.IsNullOrEmpty(islandUid) || (MuseumDO.UnlockedIslands != null && MuseumDO.UnlockedIslands.Contains(islandUid));
	}

	public void AddValue(long value)
	{
		// The event fires after the sum, so listeners already read the new Value. A negative value
		// lowers it.
		MuseumDO.Value += value;
		MuseumValueManager.TriggerOnMuseumValueChanged();
	}

	public int NumberOfPicturesOfAnimal(string animalUid)
	{
		int pictures = 0;
		if (MuseumDO.NumPicturesPerAnimal != null)
		{
			MuseumDO.NumPicturesPerAnimal.TryGetValue(animalUid, out pictures);
		}
		return pictures;
	}

	public void IncNumTimesAlbumIsOpen(string exhibitUid)
	{
		PBMuseumStat stats = MuseumDO.Stats ?? (MuseumDO.Stats = new PBMuseumStat());
		stats.NumberOfTimesAlbumWasOpened++;
		if (stats.NumberOfTimesAlbumWasOpenedByLevel == null)
		{
			stats.NumberOfTimesAlbumWasOpenedByLevel = new Dictionary<string, int>();
		}
		int times;
		// An exhibit not yet counted reads 0 here, so its first opening stores 1.
		stats.NumberOfTimesAlbumWasOpenedByLevel.TryGetValue(exhibitUid, out times);
		stats.NumberOfTimesAlbumWasOpenedByLevel[exhibitUid] = times + 1;
	}

	public void AddArtifact(string exhibitUid, string itemUid)
	{
		PBExhibitData exhibitData = ExhibitData(exhibitUid);
		(exhibitData.Artifacts ?? (exhibitData.Artifacts = new List<string>())).Add(itemUid);
	}

	public void AddGiftShopItem(string exhibitUid, string itemUid)
	{
		PBExhibitData exhibitData = ExhibitData(exhibitUid);
		(exhibitData.GiftShopItems ?? (exhibitData.GiftShopItems = new List<string>())).Add(itemUid);
	}

	private PBExhibitData ExhibitData(string exhibitUid)
	{
		if (MuseumDO.ExhibitsData == null)
		{
			MuseumDO.ExhibitsData = new Dictionary<string, PBExhibitData>();
		}
		PBExhibitData exhibitData;
		// A missing exhibit gets a new entry that is stored before it is returned, so the caller's
		// additions are saved with the museum.
		if (!MuseumDO.ExhibitsData.TryGetValue(exhibitUid, out exhibitData))
		{
			exhibitData = MuseumDO.ExhibitsData[exhibitUid] = new PBExhibitData();
		}
		return exhibitData;
	}
}
