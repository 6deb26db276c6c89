using System.Collections;
using PBConfig;
using PBGame;

/// <summary>
/// The museum's bank: how much regular currency the player can hold at the bank's upgrade level.
/// </summary>
public class BankManager
{
	private IPlayer player;
	private IDictionary bankConfigs;

	public BankManager(IConfig config, IPlayer player)
	{
		this.player = player;
		bankConfigs = config.Get<BankConfig>();
	}

	/// <summary>
	/// 0 while the museum has no bank.
	/// </summary>
	public int GetMaxRegularCapacity()
	{
		PBBank bank = player.PlayerDO.Museum != null ? player.PlayerDO.Museum.Bank : null;
		if (bank == null)
		{
			return 0;
		}
		return ((BankConfig)bankConfigs[bank.Uid]).RegularCapacity[bank.UpgradeLevel];
	}

	public bool ExceedRegularCapacity(long amount)
	{
		return amount > GetMaxRegularCapacity();
	}

	/// <summary>
	/// The part of the amount above the capacity, which the bank cannot hold.
	/// </summary>
	public long ClampRegularCurrencyByCapacity(long amount)
	{
		return amount - GetMaxRegularCapacity();
	}
}
