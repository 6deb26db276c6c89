using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD's list of the player's active quests. Its close button asks the HUD to close it.
/// </summary>
public class QuestListController : MonoBehaviour
{
	public delegate void CloseList();
	public event CloseList OnCloseList;

	public Text questCountText;

	private QuestController questController;
	private QuestManager questManager;

	public void Init(QuestController questController, QuestManager questManager)
	{
		this.questController = questController;
		this.questManager = questManager;
	}

	public void Show()
	{
		gameObject.SetActive(true);
		questCountText.text = questManager.GetActiveQuests().Count.ToString();
	}

	/// <summary>
	/// The callback, if any, runs once the list is hidden.
	/// </summary>
	public void Hide(System.Action callback)
	{
		gameObject.SetActive(false);
		if (callback != null)
		{
			callback();
		}
	}

	/// <summary>
	/// Called by the close button.
	/// </summary>
	public void OnCloseButtonClicked()
	{
		if (OnCloseList != null)
		{
			OnCloseList();
		}
	}
}
