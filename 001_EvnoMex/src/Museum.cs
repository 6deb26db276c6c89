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

	public void AddMiniLevelUnlocked(string levelUid)
	{
		if (MuseumDO.MiniLevelsUnlocked == null)
		{
			MuseumDO.MiniLevelsUnlocked = new Dictionary<string, bool>();
		}
		MuseumDO.MiniLevelsUnlocked[levelUid] = true;
	}
}
