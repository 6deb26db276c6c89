using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads a downloadable sprite into the Image on its object.
/// </summary>
public class AsyncImage : AsyncAssetImage<Sprite>
{
	protected override void SetAsset(Sprite asset)
	{
		GetComponent<Image>().sprite = asset;
	}
}
