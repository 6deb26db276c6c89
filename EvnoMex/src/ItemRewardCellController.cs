/*
 * One pickable reward card. Init starts an async high-priority image load and shows the reward
 * name. SelectItem rolls the reward values once, plays the spin animation and reports the values
 * through OnItemSelected.
 */
using UnityEngine;
using Spine.Unity;
using System;
using UnityEngine.UI;
using PBConfig;
using MinoVo;


public class ItemRewardCellController :  MonoBehaviour {

	public Animator animator;
	public Text prizeText;
	public LocalizedText nameText;
	public Image image;
	public Image rewardIcon;
	public delegate void ItemSelected(ItemRewardConfig itemReward, int currencyAmount, int museumValue, int playerXp);
	public event ItemSelected OnItemSelected;
	private bool selected;
	private ItemRewardConfig itemRewardConfig;

	public void Init (ItemRewardConfig itemRewardConfig)
	{
		this.itemRewardConfig = itemRewardConfig;
		RemoteAssetLoader loader = GeneralManager.Instance.GetComponent<RemoteAssetLoader>();
		loader.LoadImageAsync<Sprite>(itemRewardConfig.Image, OnTextureLoaded, AssetDownloadManager.Priority.HIGHEST);
		nameText.SetTextId(itemRewardConfig.Name);
		selected = false;
	}

	public void SelectItem()
	{
		// The selected flag makes each card report only once; a card never given a config is
		// ignored, which lets the controller select every panel child.
		if (!selected  && itemRewardConfig != null) {
			selected = true;
			int currencyAmount = 0;
			int museumValue = 0;
			int playerXp = 0;
			string iconFileCurrency = string.Empty;
			try {
			// Unity's integer Random.Range excludes its upper bound, so a CurrencyAmount of [10,
			// 20] yields 10 to 19; each range is read from the first two entries of its config
			// array.
			currencyAmount = UnityEngine.Random.Range(itemRewardConfig.CurrencyAmount[0], itemRewardConfig.CurrencyAmount[1]);
			museumValue = UnityEngine.Random.Range (itemRewardConfig.MuseumValue [0], itemRewardConfig.MuseumValue [1]);
			playerXp = UnityEngine.Random.Range (itemRewardConfig.PlayerXP [0], itemRewardConfig.PlayerXP [1]);
			animator.SetTrigger ("doSpin");
			animator.SetBool ("CashMoney", itemRewardConfig.CurrencyType.Equals("regular"));
			iconFileCurrency = Util.GetIconForCurrency(itemRewardConfig.CurrencyType);
            rewardIcon.sprite = Resources.Load<Sprite>(iconFileCurrency);
			} finally {
				prizeText.text = "+" + currencyAmount.ToString ();
				OnItemSelected (itemRewardConfig, currencyAmount, museumValue, playerXp);
			}

		}
	}

	public void OnTextureLoaded(UnityEngine.Object sprite) {
		image.sprite = sprite as Sprite;
	}

}
