using UnityEngine;

/// <summary>
/// The window of one quest, from the HUD's quest list; its go button takes the player there.
/// </summary>
public class QuestController : MonoBehaviour
{
	private QuestManager questManager;
	private TakeMeThere takeMeThere;

	public void Init(QuestManager questManager, TakeMeThere takeMeThere)
	{
		this.questManager = questManager;
		this.takeMeThere = takeMeThere;
	}
}
