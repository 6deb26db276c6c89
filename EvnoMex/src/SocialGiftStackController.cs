using PBGame;
using UnityEngine.UI;

/// <summary>
/// Shows the gift on top of the stack of world drops and who sent it. Accepting it credits its
/// reward and tells the game, which takes the drop away.
/// </summary>
public class SocialGiftStackController : WindowController
{
	public Text fromNameText;

	private WorldDropsManager worldDropsManager;
	private SocialGiftManager socialGiftManager;
	private PBWorldDrop drop;

	public void Init(WorldDropsManager worldDropsManager, SocialGiftManager socialGiftManager)
	{
		this.worldDropsManager = worldDropsManager;
		this.socialGiftManager = socialGiftManager;
	}

	public void SetWorldDrop(PBWorldDrop drop)
	{
		this.drop = drop;
		fromNameText.text = drop.Data["from_name"];
	}

	/// <summary>
	/// Called by the accept button.
	/// </summary>
	public void OnAcceptButton()
	{
		string from = drop.Data["from"];
		socialGiftManager.AcceptGift(from);
		NotificationCenter.TriggerOnAcceptGift(drop);
		Close();
	}
}
