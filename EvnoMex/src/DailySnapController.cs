using System.Text;
using PBGame;
using UnityEngine.UI;

/// <summary>
/// The daily snap: the pictures to take today, each unveiling a letter of the day's keyword.
/// </summary>
public class DailySnapController : WindowController
{
	public Text keywordText;

	/// <summary>
	/// At login while a daily snap is available and some of its letters are still hidden.
	/// </summary>
	public static bool ShouldShow()
	{
		DailySnapManager dailySnapManager = Singleton<GeneralManager>.Instance.DailySnapManager;
		return dailySnapManager.isAvailable && dailySnapManager.DailySnap.CurrentSils != null && dailySnapManager.DailySnap.CurrentSils.Exists(sil => !sil.Unveiled);
	}

	/// <summary>
	/// The keyword shows its unveiled letters; a hidden one is an underscore.
	/// </summary>
	public override void OnShow()
	{
		StringBuilder keyword = new StringBuilder();
		PBDailySnap dailySnap = Singleton<GeneralManager>.Instance.DailySnapManager.DailySnap;
		if (dailySnap != null && dailySnap.CurrentSils != null)
		{
			foreach (PBDailySnapSil sil in dailySnap.CurrentSils)
			{
				keyword.Append(sil.Unveiled ? sil.KeywordLetter : '_');
			}
		}
		keywordText.text = keyword.ToString();
	}

	public void CleanResources()
	{
		keywordText.text = string.Empty;
	}
}
