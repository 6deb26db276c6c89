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
}
