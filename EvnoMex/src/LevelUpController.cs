using UnityEngine.UI;

/// <summary>
/// Celebrates the player's new level; once shown, the level-up is no longer pending.
/// </summary>
public class LevelUpController : WindowController
{
	public Text levelText;

	private PBConfig.PlayerLevelConfig playerLevelConfig;

	public void SetPlayerLevelConfig(PBConfig.PlayerLevelConfig playerLevelConfig)
	{
		this.playerLevelConfig = playerLevelConfig;
		levelText.text = playerLevelConfig.Level.ToString("#,##0");
	}

	public override void OnShow()
	{
		Singleton<GeneralManager>.Instance.PlayerManager.MarkLevelUpAsDisplayed();
	}
}
