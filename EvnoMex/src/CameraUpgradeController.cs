using System.Collections.Generic;

/// <summary>
/// The lab's window, where the player's cameras are upgraded. Without a camera named it opens on
/// the latest camera the player got.
/// </summary>
public class CameraUpgradeController : WindowController
{
	public Lab Lab { get; set; }
	public string CurrentCamera { get; private set; }

	public void SetCurrentCamera(string cameraUid)
	{
		IDictionary<string, PBGame.PBCamera> cameras = Singleton<GeneralManager>.Instance.Player.PlayerDO.Cameras;
		if (cameraUid == null && cameras != null)
		{
			foreach (string uid in cameras.Keys)
			{
				cameraUid = uid;
			}
		}
		CurrentCamera = cameraUid;
	}

	public void OnZoomUpgradeButton()
	{
		Upgrade("Zoom");
	}

	public void OnStabilityUpgradeButton()
	{
		Upgrade("Stability");
	}

	public void OnCapacityUpgradeButton()
	{
		Upgrade("Capacity");
	}

	/// <summary>
	/// Raises the attribute of the current camera one level, up to the last level its config gives
	/// XP for, and announces the new level.
	/// </summary>
	private void Upgrade(string attribute)
	{
		if (CurrentCamera == null)
		{
			return;
		}
		PBGame.PBCamera camera = Singleton<GeneralManager>.Instance.Player.PlayerDO.Cameras[CurrentCamera];
		PBConfig.CameraConfig cameraConfig = Singleton<GeneralManager>.Instance.Config.Get<PBConfig.CameraConfig>()[CurrentCamera] as PBConfig.CameraConfig;
		int level;
		switch (attribute)
		{
		case "Zoom":
			if (camera.Zoom >= cameraConfig.ZoomPlayerXP.Count)
				return;
			level = ++camera.Zoom;
			break;
		case "Stability":
			if (camera.Stability >= cameraConfig.StabilityPlayerXP.Count)
				return;
			level = ++camera.Stability;
			break;
		default:
			if (camera.Capacity >= cameraConfig.CapacityPlayerXP.Count)
				return;
			level = ++camera.Capacity;
			break;
		}
		NotificationCenter.TriggerOnCameraUpgraded(cameraConfig, attribute, level);
	}
}
