using UnityEngine.UI;

/// <summary>
/// Tells the player that every worker is busy, so the named building must wait.
/// </summary>
public class NoWorkersController : WindowController
{
	public Text buildingNameText;

	private IBuildingManager buildingManager;

	public void Init(IBuildingManager buildingManager)
	{
		this.buildingManager = buildingManager;
	}

	public void Init(string buildingName)
	{
		buildingNameText.text = Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText(buildingName);
	}
}
