using System.Collections;
using System.Collections.Generic;
using PBConfig;

/// <summary>
/// The player's cameras (saved in PBPlayer.Cameras) and their configs.
/// </summary>
public class CameraManager : ICameraManager
{
	private IPlayer player;
	private IDictionary cameraConfigs;
	private IDictionary cameraIslandConfigs;
	private ILockManager lockManager;
	private Dictionary<string, CameraConfig> cameras;

	public CameraManager(IPlayer player, IDictionary cameraConfigs, IDictionary cameraIslandConfigs, ILockManager lockManager)
	{
		this.player = player;
		this.cameraConfigs = cameraConfigs;
		this.cameraIslandConfigs = cameraIslandConfigs;
		this.lockManager = lockManager;
	}

	/// <summary>
	/// Pairs each camera the player holds with its config.
	/// </summary>
	public void InitializeCache()
	{
		cameras = new Dictionary<string, CameraConfig>();
		if (player.PlayerDO.Cameras == null)
		{
			return;
		}
		foreach (string uid in player.PlayerDO.Cameras.Keys)
		{
			if (cameraConfigs.Contains(uid))
			{
				cameras[uid] = (CameraConfig)cameraConfigs[uid];
			}
		}
	}
}
