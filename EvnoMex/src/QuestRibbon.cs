using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD's ribbon that stands for the quest list while it is closed, counting the quests
/// started since the list was last seen.
/// </summary>
public class QuestRibbon : MonoBehaviour
{
	public Text newQuestsText;

	private QuestManager questManager;

	public void Init(QuestManager questManager)
	{
		this.questManager = questManager;
	}

	public void Show()
	{
		gameObject.SetActive(true);
		newQuestsText.text = questManager.GetRecentStartedQuests().Count.ToString();
	}

	/// <summary>
	/// The callback runs once the ribbon is hidden.
	/// </summary>
	public void Hide(System.Action callback)
	{
		gameObject.SetActive(false);
		callback();
	}
}
