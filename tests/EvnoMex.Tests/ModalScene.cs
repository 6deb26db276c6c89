/*
 * Builds the world scene's dialog modal manager for tests. Build creates the manager inactive and
 * makes one prefab object per entry of the name-to-type table, writing each into the manager's
 * public field of that name. It then patches the few prefabs that need more than empty parts.
 * Build<T> and Fill call each other, so each public GameObject, component, Material and
 * game-struct field declared by the game's own types gets its own child or value, down the whole
 * tree of field types. The prefabs sit under an inactive holder and only the manager is switched
 * on, at the end; Cells reads filled cells back from a content object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace EvnoMex.Tests
{
	/// <summary>
	/// What the world scene holds for the dialog modal manager: the manager with its windows' prefabs,
	/// the screens it loads from Resources, and the HUD's flying resource and collect effect managers.
	/// </summary>
	public static class ModalScene
	{
		/// <summary>
		/// Each key must be the exact name of a public GameObject field of DialogModalManager,
		/// because Build looks it up with GetField. Each value is the component that prefab
		/// carries; canvasAtFrontPrefab uses Transform to get a bare object.
		/// </summary>
		static readonly Dictionary<string, Type> prefabs = new Dictionary<string, Type>
		{
			{ "albumModalPrefab", typeof(CollectionController) }, { "archipelagoHudPrefab", typeof(ArchipelagoHUD) },
			{ "debugModalPrefab", typeof(DebugController) }, { "dialogModalPrefab", typeof(DialogModalController) },
			{ "genericModalPrefab", typeof(GenericModalController) }, { "iapModalPrefab", typeof(IAPController) },
			{ "labModalPrefab", typeof(CameraUpgradeController) }, { "levelUpModalPrefab", typeof(LevelUpController) },
			{ "noMoreCurrencyModalPrefab", typeof(NotEnoughController) }, { "noMoreWorkersModalPrefab", typeof(NoWorkersController) },
			{ "premiumConfirmationModalPrefab", typeof(PremiumConfirmationController) }, { "settingsModalPrefab", typeof(SettingsController) },
			{ "upgradeModalPrefab", typeof(UpgradeModalController) }, { "worldHudPrefab", typeof(MuseumHUD) },
			{ "noMoreRollsModalPrefab", typeof(NotEnoughRollsController) }, { "canvasAtFrontPrefab", typeof(Transform) },
			{ "feedbackModalPrefab", typeof(FeedbackController) }, { "promotionModalPrefab", typeof(PromotionModalController) },
			{ "socialLoginModalPrefab", typeof(SocialLoginController) }, { "socialSetupProfilePrefab", typeof(SocialSetupProfileController) },
			{ "socialInviteFriendsPrefab", typeof(SocialInviteFriendsController) }, { "socialFriendsPrefab", typeof(SocialFriendsController) },
			{ "dailySnapModalPrefab", typeof(DailySnapController) }, { "ferrisWheelModalPrefab", typeof(FerrisWheelController) },
			{ "adsEarnedRollsModalPrefab", typeof(AdsEarnedRollsController) }
		};

		/// <summary>Builds the manager and what it reads into the scene being built; its Awake runs last.</summary>
		public static DialogModalManager Build()
		{
			LocalizationAndMusicTests.RegisterDefaultFonts();
			var holder = new GameObject("Prefabs");
			// While the holder stays inactive, no prefab object built under it is active in the
			// hierarchy, so none of their Awake or OnEnable methods run here.
			holder.SetActive(false);
			new GameObject("HUDFlyingResources", typeof(HUDFlyingResourceManager));
			new GameObject("HUDCollectEffects", typeof(HUDCollectEffectManager));
			var managerObject = new GameObject("DialogModalManager");
			// The manager stays inactive until every prefab field is written, so its Awake first
			// sees them filled.
			managerObject.SetActive(false);
			DialogModalManager manager = managerObject.AddComponent<DialogModalManager>();
			// The generic Build<T> is found by its parameter list and closed over each table type
			// with MakeGenericMethod, since the type is only known at run time.
			MethodInfo build = typeof(ModalScene).GetMethod(nameof(Build), new[] { typeof(string), typeof(Transform), typeof(bool) });
			foreach (var prefab in prefabs)
			{
				var window = (Component)build.MakeGenericMethod(prefab.Value).Invoke(null, new object[] { prefab.Key, holder.transform, true });
				// GetField returns null for a key with no matching public field, and SetValue then
				// throws.
				typeof(DialogModalManager).GetField(prefab.Key).SetValue(manager, window.gameObject);
			}

			// The generic fill leaves these prefabs with empty parts only, so the rest is added by
			// hand: a QuestController on the HUD's quest prefab, and the album's two cell prefabs,
			// fitter and list content. The store gets its offer and category cells, and the
			// upgrade window's unlock panel is moved under a new Unlocks child.
			MuseumHUD hud = manager.worldHudPrefab.GetComponent<MuseumHUD>();
			hud.questModalPrefab.AddComponent<QuestController>();
			CollectionController album = manager.albumModalPrefab.GetComponent<CollectionController>();
			album.cellPrefab = Build<CollectionAnimalCellController>("AnimalCell", holder.transform).gameObject;
			album.requirementCellPrefab = Build<CollectionRequirementCellController>("SlotCell", holder.transform).gameObject;
			album.scrollContent.AddComponent<ContentSizeFitter>();
			album.horizontalCellList.content = album.requirementsScrollContent.transform;
			IAPController store = manager.iapModalPrefab.GetComponent<IAPController>();
			IAPCellController cell = Build<IAPCellController>("Offer", holder.transform);
			// The offer cell's scratched price and badge objects start hidden.
			cell.scratchedPriceObject.SetActive(false);
			cell.saleBadgeObject.SetActive(false);
			cell.ribbonBadgeObject.SetActive(false);
			store.cellPrefab = cell.gameObject;
			store.catCellPrefab = Build<IAPCategoryCell>("Category", holder.transform).gameObject;
			UpgradeModalController upgrade = manager.upgradeModalPrefab.GetComponent<UpgradeModalController>();
			var unlocks = new GameObject("Unlocks");
			unlocks.transform.SetParent(upgrade.transform, false);
			upgrade.unlockIconsPanel.transform.SetParent(unlocks.transform, false);
			SocialLoginController login = manager.socialLoginModalPrefab.GetComponent<SocialLoginController>();
			// Each login button gets a Label child with a LocalizedText; SocialLoginTests reads a
			// button's text id from it.
			foreach (Button button in new[] { login.facebookButton, login.gameCenterButton, login.googleButton })
				Build<LocalizedText>("Label", button.transform);
			// These screens are loaded by path, not held in manager fields, so they are registered
			// under their Resources paths.
			Resources.Register("Screens/SocialLeaderboard_Panel", Build<SocialLeaderboardController>("SocialLeaderboard_Panel", holder.transform).gameObject);
			Resources.Register("Screens/Popcorn_Panel", Build<PopcornController>("Popcorn_Panel", holder.transform).gameObject);
			Resources.Register("Screens/SocialGiftStackModal_P", Build<SocialGiftStackController>("SocialGiftStackModal_P", holder.transform).gameObject);

			managerObject.SetActive(true);
			return manager;
		}

		/// <summary>
		/// What a prefab holds: an object with the component, and for each of the game's component,
		/// object and material fields a child (or value) of its own, filled the same way.
		/// </summary>
		public static T Build<T>(string name, Transform parent, bool active = true) where T : Component
		{
			var go = new GameObject(name, typeof(RectTransform));
			go.SetActive(active);
			go.transform.SetParent(parent, false);
			// AsyncImage and AsyncRawImage objects get an Image or RawImage on the same object
			// before the component itself is added.
			if (typeof(T) == typeof(AsyncImage))
				go.AddComponent<Image>();
			if (typeof(T) == typeof(AsyncRawImage))
				go.AddComponent<RawImage>();
			// A Transform cannot be added with AddComponent, so for T of Transform the object's
			// own transform is returned, which gives a bare child object.
			T component = typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
			if (component is Text text)
				text.font = Resources.Load<Font>("Arial");
			Fill(component, go.transform);
			return component;
		}

		/// <summary>
		/// Fills target's public instance fields, putting new children under parent. Build&lt;T&gt;
		/// calls this on each component it makes, and this calls Build&lt;T&gt; for component
		/// fields, so every nested part is filled the same way.
		/// </summary>
		static void Fill(object target, Transform parent)
		{
			MethodInfo build = typeof(ModalScene).GetMethod(nameof(Build), new[] { typeof(string), typeof(Transform), typeof(bool) });
			foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type type = field.FieldType;
				// Only fields declared in the game's own assembly are filled; public fields
				// inherited from UnityEngine types are left as they are.
				if (field.DeclaringType.Assembly != typeof(GeneralManager).Assembly)
					continue;
				// A GameObject field gets a bare child named after the field. A component field
				// gets a child built through Build<T> with the field's type, which is then filled
				// in turn.
				if (type == typeof(GameObject))
					field.SetValue(target, Build<Transform>(field.Name, parent).gameObject);
				else if (typeof(Component).IsAssignableFrom(type))
					field.SetValue(target, build.MakeGenericMethod(type).Invoke(null, new object[] { field.Name, parent, true }));
				else if (type == typeof(Material))
					field.SetValue(target, new Material());
				else if (type.IsValueType && type.Assembly == typeof(GeneralManager).Assembly && !type.IsEnum)
				{
					// For a struct of the game's assembly that is not an enum, GetValue returns a
					// boxed copy. The copy is filled and written back, since filling it alone
					// would not change the field.
					object value = field.GetValue(target);
					Fill(value, parent);
					field.SetValue(target, value);
				}
			}
		}

		/// <summary>
		/// Returns the T on each direct child of content, in child order, skipping children without
		/// one; grandchildren are not searched.
		/// </summary>
		public static List<T> Cells<T>(GameObject content) where T : Component
		{
			return Enumerable.Range(0, content.transform.childCount).Select(i => content.transform.GetChild(i).GetComponent<T>()).Where(c => c != null).ToList();
		}
	}
}
