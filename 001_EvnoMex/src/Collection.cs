using System.Collections.Generic;
using PBGame;

/// <summary>
/// One exhibit's album over its saved PBCollection: per animal, the slots holding its pictures.
/// </summary>
public class Collection
{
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
}
