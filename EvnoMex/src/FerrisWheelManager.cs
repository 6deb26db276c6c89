using PBGame;

/// <summary>
/// The player's Ferris Wheel, saved in PBFerrisWheel: it is played once a day (UTC), and the
/// golden ticket pictures give re-spins on top.
/// </summary>
public class FerrisWheelManager
{
	private IPlayer player;
	private ITimeManager timeManager;

	public FerrisWheelManager(IPlayer player, ITimeManager timeManager)
	{
		this.player = player;
		this.timeManager = timeManager;
	}

	public PBFerrisWheel FerrisWheel
	{
		get { return player.PlayerDO.FerrisWheel ?? (player.PlayerDO.FerrisWheel = new PBFerrisWheel()); }
	}

	public bool PlayedToday()
	{
		return FerrisWheel.NumTimesPlayed > 0 && MinoVo.Util.UnixTimeStampToDateTime(FerrisWheel.LastTimePlayed).Date == MinoVo.Util.UnixTimeStampToDateTime(timeManager.CurrentTimeStamp()).Date;
	}

	/// <summary>
	/// Re-spins earned by golden ticket pictures and not used yet.
	/// </summary>
	public bool HasReSpins()
	{
		return FerrisWheel.CurrentReSpinTry < FerrisWheel.ReSpinTries;
	}

	/// <summary>
	/// The wheel's outcome follows its seed, so a new spin draws a new one.
	/// </summary>
	public void NewSpin()
	{
		FerrisWheel.RandomSeed = UnityEngine.Random.Range(1, int.MaxValue);
	}
}
