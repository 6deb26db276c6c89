using UnityEngine;

/// <summary>
/// Held by a tour's scene: the level toured and the exhibit it belongs to.
/// </summary>
public class LevelSession : MonoBehaviour
{
	public string levelUid;
	public string exhibitUid;
}
