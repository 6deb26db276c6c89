using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads a downloadable texture into the RawImage on its object.
/// </summary>
public class AsyncRawImage : AsyncAssetImage<Texture>
{
	protected override void SetAsset(Texture asset)
	{
		GetComponent<RawImage>().texture = asset;
	}
}
