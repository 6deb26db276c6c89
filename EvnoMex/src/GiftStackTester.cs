/*
 * Builds a set of gift drops in memory and drives a SocialGiftStackController with them, with no
 * server involved. Awake creates the drops and hands them to the player's museum and to a
 * WorldDropsManager added at runtime. It also sets a local social user. OnEnable then waits a
 * quarter second and shows the newest drop. Accepting a gift removes it through the same manager,
 * and OnResetGifts rebuilds the whole list.
 */
using System.Collections;
using System.Collections.Generic;
using PBGame;
using UnityEngine;

public class GiftStackTester : MonoBehaviour {

	public SocialGiftStackController stackController;

	private WorldDropsManager worldDropsManager;

	private PBWorldDrops dropDOs;

	public int numberOfGifts = 4;

	private void Awake() {
		GeneralManager generalManager = GeneralManager.Instance;
		GenerateGifts ();
		generalManager.Player.Museum.WorldDrops = dropDOs;
		worldDropsManager = gameObject.AddComponent<WorldDropsManager>();
		worldDropsManager.SetTimeManager(generalManager.TimeManager);
		worldDropsManager.islands = new List<IslandDropsManager>().ToArray();

		stackController.Init (worldDropsManager, generalManager.SocialGiftManager);
		stackController.gameObject.SetActive(false);

		//fake login
		MinoVo.Social.User user = new MinoVo.Social.User("testing", "Dev", "", null, null, null, null);
		MinoVo.Social.localUser = user;

		NotificationCenter.OnAcceptGift += OnAcceptGift;
	}



	private void OnEnable () {
		StartCoroutine (ShowGifts ());
	}

	private IEnumerator ShowGifts () {
		yield return new WaitForSeconds (0.25f);
		OnShowGifts ();
	}

	public void OnShowGifts () {
		// Reads the list back from the manager, so drops it has removed are not shown again; the
		// last entry is the one displayed.
		dropDOs = worldDropsManager.dropDOs;
		if(dropDOs.Drops.Count > 0)
		{
			stackController.SetWorldDrop(dropDOs.Drops[dropDOs.Drops.Count-1]);
			stackController.Show();
		}
	}

	public void OnResetGifts () {
		GenerateGifts ();
		worldDropsManager.dropDOs = dropDOs;
		worldDropsManager.flushDropsDo();
		if(dropDOs.Drops.Count > 0)
		{
			stackController.SetWorldDrop(dropDOs.Drops[dropDOs.Drops.Count-1]);
			stackController.Show();
		}
	}

	private void GenerateGifts () {
		dropDOs = new PBWorldDrops();
		dropDOs.Drops = new List<PBWorldDrop>();

		for(int i=0; i < numberOfGifts; i++)
		{
			PBWorldDrop drop = new PBWorldDrop();
			drop.Type = PBWorldDrop.DropType.GIFT;
			drop.Data = new Dictionary<string, string>{
				{ "from", string.Format("user_{0}", i)},
				{ "from_name", string.Format("User {0}", i)},
				{ "from_thumbnail", string.Format("Social_Avatar_{0:00}", 1 + i%6)},
				{ "date", string.Format("1234{0}", i)},
			};
			dropDOs.Drops.Add(drop);
		}

	}

	private void OnDestroy () {
		NotificationCenter.OnAcceptGift -= OnAcceptGift;
	}

	private void OnAcceptGift (PBWorldDrop drop) {
		worldDropsManager.RemoveDrop(drop);
	}
}
