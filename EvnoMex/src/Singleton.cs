using UnityEngine;

/// <summary>
/// The one live instance of T: the one in the scene, or a new object holding it when there is none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// Whether the instance exists and is not destroyed, without making one.
	/// </summary>
	public static bool IsAlive()
	{
		return instance != null || FindObjectOfType(typeof(T)) != null;
	}
}
