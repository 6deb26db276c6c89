using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PBConfig;

public class PromotionModalController : MonoBehaviour
{
	/// <summary>
	/// Asks for the promotions' images before the world opens, so the promotion modal can show
	/// them at once. Their downloads go on in the background.
	/// </summary>
	public static IEnumerator PredownloadImage(MonoBehaviour owner)
	{
		GeneralManager generalManager = Singleton<GeneralManager>.Instance;
		RemoteAssetLoader loader = generalManager.GetComponent<RemoteAssetLoader>();
		IDictionary promotions = generalManager.Config.Get<PromotionModalConfig>();
		foreach (PromotionModalConfig promotion in promotions.Values)
		{
			if (!string.IsNullOrEmpty(promotion.Image))
			{
				loader.PreloadAsset(promotion.Image, AssetDownloadManager.Priority.HIGH);
			}
		}
		yield return null;
	}
}
