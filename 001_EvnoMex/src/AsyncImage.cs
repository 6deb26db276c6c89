using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An image on the same object whose sprite is loaded by name; no name leaves it blank.
/// </summary>
public class AsyncImage : MonoBehaviour
{
	public void Load(string imageName)
	{
		GetComponent<Image>().sprite = string.IsNullOrEmpty(imageName) ? null : Resources.Load<Sprite>(imageName);
	}
}
