using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Support: keeps the details about the player that a support request carries.
/// </summary>
public class HelpshiftHelper : MonoBehaviour
{
	public bool Initialized { get; private set; }
	public Dictionary<string, string> Metadata { get; private set; }

	public void Initialize()
	{
		Metadata = new Dictionary<string, string>();
		Initialized = true;
	}

	public void SetPlayer(IPlayer player)
	{
		Metadata["uid"] = RPCService.GetUID();
		Metadata["level"] = player.PlayerDO.Level.ToString();
		Metadata["save"] = player.PlayerDO.SaveNumber.ToString();
	}
}
