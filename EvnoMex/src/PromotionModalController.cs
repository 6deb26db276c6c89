using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PBConfig;
using PBGame;

/// <summary>
/// A promotion of the config. A promotion runs for the player from the first time it is shown,
/// for its Duration in seconds.
/// </summary>
public class PromotionModalController : WindowController
{
	public string PromotionId { get; private set; }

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

	private static IDictionary<string, PBPromotionInfo> Shown
	{
		get
		{
			PBPlayer playerDO = Singleton<GeneralManager>.Instance.Player.PlayerDO;
			return playerDO.Promotions ?? (playerDO.Promotions = new Dictionary<string, PBPromotionInfo>());
		}
	}

	/// <summary>
	/// The first promotion not shown yet or still running; null when there is none.
	/// </summary>
	private static string RunningPromotion()
	{
		GeneralManager generalManager = Singleton<GeneralManager>.Instance;
		double now = generalManager.TimeManager.CurrentTimeStamp();
		foreach (DictionaryEntry entry in generalManager.Config.Get<PromotionModalConfig>())
		{
			PBPromotionInfo info;
			if (!Shown.TryGetValue((string)entry.Key, out info) || now < info.Start + ((PromotionModalConfig)entry.Value).Duration)
			{
				return (string)entry.Key;
			}
		}
		return null;
	}

	public static bool ShouldShow()
	{
		return RunningPromotion() != null;
	}

	public void Init()
	{
		Init(RunningPromotion());
	}

	public void Init(string promotionId)
	{
		PromotionId = promotionId;
	}

	public override void OnShow()
	{
		if (PromotionId != null && !Shown.ContainsKey(PromotionId))
		{
			Shown[PromotionId] = new PBPromotionInfo { Start = Singleton<GeneralManager>.Instance.TimeManager.CurrentTimeStamp() };
		}
	}
}
