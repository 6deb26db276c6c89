using UnityEngine;

public class WorldmapControls : MonoBehaviour
{
	public enum StartMode
	{
		MuseumView,
		ArchipelagoView
	}

	/// <summary>
	/// The view the world map opens in when the world scene starts.
	/// </summary>
	public static StartMode startMode = StartMode.MuseumView;
}
