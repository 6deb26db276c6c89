/*
 * Exercises the player manager and the lock manager on a started game. It covers autosaving to the
 * local file and the server and loading back after a restart, paying prices whole and buying
 * resources with premium, and the bank's cap on regular currency. It also covers XP and levels,
 * workers, and locks opened by level, by predicates over the save, and through cyclic building
 * requirements. Tests that need their own config set tables on the server before StartGame.
 * StartPlayerManager runs one frame after starting before handing out the manager.
 */
using System.Collections.Generic;
using PBConfig;
using PBGame;
using UnityEngine;
using Xunit;

namespace EvnoMex.Tests
{
	public class PlayerAndLockTests : GameTest
	{
		PlayerManager StartPlayerManager()
		{
			StartGame();
			RunFrames(1);
			return GeneralManager.Instance.PlayerManager;
		}

		/// <summary>
		/// Takes names and amounts in turns, as in Price("regular", 200, "stone", 40). Amounts must
		/// be boxed ints because of the cast, a repeated name keeps its last amount, and an odd
		/// count throws on the missing amount.
		/// </summary>
		static Price Price(params object[] pairs)
		{
			var currencies = new Dictionary<string, long>();
			for (int i = 0; i < pairs.Length; i += 2)
				currencies[(string)pairs[i]] = (int)pairs[i + 1];
			return new Price { Currencies = currencies };
		}

		[Fact]
		public void AutosaveReachesTheServerAndComesBackAtTheNextStart()
		{
			PlayerManager playerManager = StartPlayerManager();
			playerManager.Collect("stone", 7);
			// Runs saveInterval times 30 frames; by then the autosave has run and the local save
			// carries SaveNumber 1.
			RunFrames(playerManager.saveInterval * 30);
			Assert.Equal(1, LocalGameSave.Load(0).SaveNumber);
			// Within 2 seconds of the last save nothing is saved.
			playerManager.Save();
			Assert.Equal(1, GeneralManager.Instance.Player.PlayerDO.SaveNumber);
			string uid = RPCService.GetUID();
			// Waits until the server holds a save for this uid, so the start after the restart can
			// read it back.
			Assert.True(RunUntil(() => !string.IsNullOrEmpty(Server.GetSavedGame(uid))));

			Restart();
			StartGame();
			IPlayer player = GeneralManager.Instance.Player;
			// The loaded save carries SaveNumber 1 and the 7 stone collected before the restart.
			Assert.Equal(1, player.PlayerDO.SaveNumber);
			Assert.Equal(7, player.Vault.GetAmount("stone"));
		}

		[Fact]
		public void PricesArePaidWholeAndCurrenciesLandInWalletOrVault()
		{
			PlayerManager playerManager = StartPlayerManager();
			IPlayer player = GeneralManager.Instance.Player;
			playerManager.Collect("stone", 30);
			playerManager.Collect("tickets", 5);
			Assert.Equal(30, player.Vault.GetAmount("stone"));
			Assert.Equal(15, player.Wallet.GetAmount("tickets"));

			// Stone 40 exceeds the 30 held, so the whole price fails and regular stays at 500.
			// With stone 30 both parts are paid, leaving regular 300 and stone 0.
			Assert.False(playerManager.Spend(Price("regular", 200, "stone", 40)));
			Assert.Equal(500, player.Wallet.GetAmount("regular"));
			Assert.True(playerManager.Spend(Price("regular", 200, "stone", 30)));
			Assert.Equal(300, player.Wallet.GetAmount("regular"));
			Assert.Equal(0, player.Vault.GetAmount("stone"));

			// Premium buys at the level's rate, at least 1, and a currency without a rate costs its amount.
			Assert.True(playerManager.BuyResource("stone", 260));
			Assert.True(playerManager.BuyResource("clay", 10));
			Assert.Equal(21, player.Wallet.GetAmount("premium"));
			Assert.Equal(260, player.Vault.GetAmount("stone"));
			Assert.Equal(30, playerManager.GetResourceCostInPremium("ice", 30));
			// A purchase the premium cannot cover fails and leaves the 260 stone unchanged.
			Assert.False(playerManager.BuyResource("stone", 10000));
			Assert.Equal(260, player.Vault.GetAmount("stone"));
		}

		[Fact]
		public void RegularCurrencyIsCappedByTheBanksCapacity()
		{
			// The bank below is at upgrade level 1, which reads 600 from this table, the capacity
			// GetCurrentBankCapacity reports.
			Server.SetTable("BankConfig", "{\"Bank\": {\"RegularCapacity\": [0, 600]}}");
			PlayerManager playerManager = StartPlayerManager();
			GeneralManager.Instance.Player.PlayerDO.Museum = new PBMuseum { Bank = new PBBank { Uid = "Bank", UpgradeLevel = 1 } };
			// With 500 regular already held, only 100 of 300 fits under the 600 capacity, while 50
			// fits whole; tickets are not capped at all.
			Assert.Equal(100, playerManager.CanCollect("regular", 300));
			Assert.Equal(50, playerManager.CanCollect("regular", 50));
			Assert.Equal(300, playerManager.CanCollect("tickets", 300));
			Assert.Equal(600, playerManager.GetCurrentBankCapacity());
		}

		[Fact]
		public void XPRaisesSeveralLevelsAtOnceAndGoesToExtraXPAtTheTop()
		{
			PlayerManager playerManager = StartPlayerManager();
			IPlayer player = GeneralManager.Instance.Player;
			var reached = new List<int>();
			// The handler is kept in a variable so the finally block can take it off the static
			// event and no later test runs it.
			NotificationCenter.PlayerLevelUp onLevelUp = config => reached.Add(config.Level);
			NotificationCenter.OnPlayerLevelUp += onLevelUp;
			try
			{
				// The first 300 XP reach level 2 only, leave Level at 2.2 and a level-up modal
				// pending. The next 400 reach level 3, the top here, and the 200 left past it go
				// to ExtraXP while XPProgress reads 1.
				playerManager.AddXPToPlayer(300);
				Assert.Equal(new[] { 2 }, reached);
				Assert.Equal(2.2f, player.Level, 3);
				Assert.True(playerManager.IsLevelUpModalPending());

				playerManager.AddXPToPlayer(400);
				Assert.Equal(3f, player.Level);
				Assert.Equal(200, player.ExtraXP);
				Assert.Equal(1f, playerManager.XPProgress());
			}
			finally
			{
				NotificationCenter.OnPlayerLevelUp -= onLevelUp;
			}
		}

		[Fact]
		public void WorkersFollowTheMuseumsLimitOutsideTheTutorial()
		{
			PlayerManager playerManager = StartPlayerManager();
			// One worker taken still leaves room to build; a second reaches the museum's limit.
			playerManager.TakeWorker();
			Assert.True(playerManager.CanConstructOrUpgrade());
			playerManager.TakeWorker();
			Assert.False(playerManager.CanConstructOrUpgrade());
			// Tutorial step 3 lifts the worker limit, and setting step 0 brings it back until a
			// worker is returned.
			GeneralManager.Instance.Player.PlayerDO.TutorialStep = 3;
			Assert.True(playerManager.CanConstructOrUpgrade());
			GeneralManager.Instance.Player.PlayerDO.TutorialStep = 0;
			playerManager.ReturnWorker();
			Assert.True(playerManager.CanConstructOrUpgrade());
		}

		[Fact]
		public void LocksOpenWithThePlayersLevelAndTheirPredicates()
		{
			// l1 locks hall behind player level 2 (type 0, Value_1 "2"). l2 locks pier behind a
			// predicate (type 8), with its reason text id in Value_2.
			Server.SetTable("LockItemConfig", "{"
				+ "\"l1\": {\"Target\": \"hall\", \"TargetType\": 0, \"Level\": \"\", \"Type\": 0, \"Value_1\": \"2\"},"
				+ "\"l2\": {\"Target\": \"pier\", \"TargetType\": 0, \"Level\": \"0\", \"Type\": 8, \"Value_1\": \"player.Workers >= 1\", \"Value_2\": \"LOCK_PIER\"}}");
			Server.SetTable("LockReasonConfig", "{\"PLAYER\": {\"Uid\": \"PLAYER\", \"Type\": 0}}");
			Server.SetTable("TextConfigEN", "{\"LOCKREASON_PLAYER_DESC\": {\"Text\": \"Reach level {0}\"}, \"LOCK_PIER\": {\"Text\": \"Hire a worker\"}}");
			PlayerManager playerManager = StartPlayerManager();
			ILockManager lockManager = GeneralManager.Instance.LockManager;
			Assert.True(lockManager.IsLocked("hall"));
			// The PLAYER reason's description text is formatted with Value_1, giving "Reach level
			// 2"; the predicate lock shows its own LOCK_PIER text.
			Assert.Equal("Reach level 2", lockManager.LockedReasonText("hall"));
			Assert.Equal("Hire a worker", lockManager.LockedReasonText("pier"));

			var unlocked = new List<string>();
			// Records id plus level, so hall unlocked at level 0 reads "hall0".
			BuildingUnlocked onUnlocked = (id, level) => unlocked.Add(id + level);
			lockManager.OnBuildingUnlocked += onUnlocked;
			// 120 XP is not enough for level 2 and hall stays locked; the further 130 is, and the
			// unlock event fires once, for hall.
			playerManager.AddXPToPlayer(120);
			Assert.True(lockManager.IsLocked("hall"));
			playerManager.AddXPToPlayer(130);
			Assert.Equal(new[] { "hall0" }, unlocked);
			Assert.False(lockManager.IsLocked("hall"));

			Assert.True(lockManager.IsLocked("pier"));
			// Taking a worker satisfies player.Workers >= 1, and the pier is checked again through
			// the explicit EvaluateAllLocks call before the assert.
			playerManager.TakeWorker();
			lockManager.EvaluateAllLocks();
			Assert.False(lockManager.IsLocked("pier"));
		}

		[Fact]
		public void APredicateReadsTheSavesObjectsAndOneThatCannotBeEvaluatedCountsAsUnmet()
		{
			// Before the world has set the explorer, the first predicate cannot be evaluated.
			Server.SetTable("LockItemConfig", "{"
				+ "\"l1\": {\"Target\": \"pier\", \"TargetType\": 0, \"Level\": \"0\", \"Type\": 8, \"Value_1\": \"explorer.UpgradeLevel >= 1\"},"
				+ "\"l2\": {\"Target\": \"hall\", \"TargetType\": 0, \"Level\": \"0\", \"Type\": 8, \"Value_1\": \"player.Museum.Value >= 50\"}}");
			PlayerManager playerManager = StartPlayerManager();
			ILockManager lockManager = GeneralManager.Instance.LockManager;
			Assert.True(lockManager.IsLocked("hall"));

			// The museum value reaches the predicate's 50, and the XP gain comes before the hall
			// is read again. The pier's predicate still cannot be evaluated, so it stays locked.
			GeneralManager.Instance.Player.Museum.AddValue(50);
			playerManager.AddXPToPlayer(300);
			Assert.False(lockManager.IsLocked("hall"));
			Assert.True(lockManager.IsLocked("pier"));
		}

		[Fact]
		public void ACyclicChainOfBuildingRequirementsStillEnds()
		{
			// a needs building b (type 4), and b needs a at level 1 (type 5), so following the
			// requirements loops a, b, a, and so on.
			Server.SetTable("LockItemConfig", "{"
				+ "\"a\": {\"Target\": \"a\", \"TargetType\": 0, \"Level\": \"1\", \"Type\": 4, \"Value_1\": \"b\"},"
				+ "\"b\": {\"Target\": \"b\", \"TargetType\": 0, \"Level\": \"1\", \"Type\": 5, \"Value_1\": \"a\", \"Value_2\": \"1\"}}");
			StartPlayerManager();
			ILockManager lockManager = GeneralManager.Instance.LockManager;
			int depth;
			// With a limit of 5, the walk reports depth 5 and returns b's lock, whose Value_1 is
			// "a". The overload without a limit still returns a reason, so it does not loop for
			// ever.
			Assert.Equal("a", lockManager.LockedReason(5, out depth, "a", LockTargetType.Building, 1).Value_1);
			Assert.Equal(5, depth);
			Assert.NotNull(lockManager.LockedReason("a", LockTargetType.Building, 1));
		}
	}
}
