/*
 * Tests game startup end to end: each test sets up the fake Server's tables, runs StartGame, and
 * then checks the player, the loading progress, cached files or modals. Tests that cover a second
 * launch first store a local save or change files on disk. They then call Restart and StartGame
 * again and check what the second run loads or requests.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PBConfig;
using UnityEngine;
using Xunit;

namespace EvnoMex.Tests
{
	public class StartTests : GameTest
	{
		/// <summary>
		/// Encodes the player's current PlayerDO to bytes and stores it as the local save; tests
		/// set SaveNumber and other fields before calling it.
		/// </summary>
		static void StoreLocalSave(IPlayer player)
		{
			LocalGameSave.Store(player, PBHelper.EncodePBToByteArray(player.PlayerDO));
		}

		[Fact]
		public void LoadingCompletesWithTheServersWalletAndReportsProgress()
		{
			var progress = new List<string>();
			// Only log lines starting with "Loading " are kept, so the assertion compares just the
			// first six progress messages, in order.
			Application.LogCallback log = (text, stack, type) => { if (text.StartsWith("Loading ")) progress.Add(text); };
			Application.logMessageReceived += log;
			try
			{
				StartGame();
			}
			finally
			{
				// Removing the handler in finally stops later code from adding to this list, even
				// if StartGame throws.
				Application.logMessageReceived -= log;
			}

			IPlayer player = GeneralManager.Instance.Player;
			Assert.Equal(25, player.Wallet.GetBoughtAndEarned("premium"));
			Assert.Equal(500, player.Wallet.GetBoughtAndEarned("regular"));
			Assert.Equal(10, player.Wallet.GetBoughtAndEarned("tickets"));
			Assert.Equal("Y", player.Flags["NewWallet"]);
			Assert.Equal(new[] { "Loading 5%", "Loading 10%", "Loading 20%", "Loading 25%", "Loading 30%", "Loading complete" }, progress.Take(6));
			Assert.Equal(1, LoginCounter.GetCount());
			Assert.Equal("Update required", GeneralManager.Instance.LocalizationManager.getLocalizedText("GENERIC_UPDATE_TITLE"));
		}

		[Fact]
		public void AFailedLoginCallIsReportedAndLoadingDoesNotComplete()
		{
			// Disposing the Server before the loading scene is built makes the login call fail;
			// the test waits for OnLoginFailed and then checks that loading never completed.
			Server.Dispose();
			LoadingScene.Build();
			bool failed = false;
			Object.FindObjectOfType<LoginManager>().OnLoginFailed += () => failed = true;
			Assert.True(RunUntil(() => failed));
			Assert.False(Object.FindObjectOfType<LoadingListener>().IsComplete);
		}

		[Fact]
		public void SecondStartPlaysTheNewerLocalSaveAndReadsCachedTables()
		{
			StartGame();
			Assert.Contains("GameUpdateConfig", Server.TablesSent);
			IPlayer player = GeneralManager.Instance.Player;
			player.PlayerDO.SaveNumber = 3;
			player.PlayerDO.Level = 4;
			StoreLocalSave(player);

			Restart();
			StartGame();
			Assert.Equal(4, GeneralManager.Instance.Player.PlayerDO.Level);
			// The second start requests no tables, yet the config and localized text are still
			// available, so they must come from what the first start left on disk.
			Assert.Empty(Server.TablesSent);
			Assert.NotNull(GeneralManager.Instance.Config.Get<GameUpdateConfig>()["android"]);
			Assert.Equal("Update required", GeneralManager.Instance.LocalizationManager.getLocalizedText("GENERIC_UPDATE_TITLE"));
		}

		[Fact]
		public void ChangedCacheIsDroppedAndFilesOutsideTheDataFolderAreNotWritten()
		{
			// The server gives this table a filename that climbs out of the data folder; the test
			// checks that nothing is written at the resolved path.
			Server.SetFilename("TextConfigEN", "../escaped.bin");
			StartGame();
			Assert.False(File.Exists(Path.Combine(DataPath, "..", "escaped.bin")));
			string cached = Directory.GetFiles(DataPath, "GameUpdateConfig-*.bin").Single();
			// Appending one character changes the cached GameUpdateConfig file, so the next start
			// requests that table again while the untouched BundleIndexConfig is not requested.
			File.AppendAllText(cached, "x");

			Restart();
			StartGame();
			Assert.Contains("GameUpdateConfig", Server.TablesSent);
			Assert.DoesNotContain("BundleIndexConfig", Server.TablesSent);
		}

		[Fact]
		public void RequiredFilesAreQueuedFromThePlayersPriorityAndAtZero()
		{
			// Builds four bundle entries, p0 to p3, that all share one URL, and four required-file
			// entries with Priority 0 to 3.
			Server.SetTable("BundleIndexConfig", "{" + string.Join(",", Enumerable.Range(0, 4).Select(i => "\"p" + i + "\": {\"Url\": \"/assets/welcome.txt\"}")) + "}");
			Server.SetTable("RequiredFilesConfig2", "[" + string.Join(",", Enumerable.Range(0, 4).Select(i => "{\"Filename\": \"p" + i + "\", \"Priority\": " + i + "}")) + "]");
			StartGame();
			Assert.True(RunUntil(() => Enumerable.Range(0, 4).All(i => File.Exists(RemoteAssetLoader.GetCachedPath("p" + i)))));
			IPlayer player = GeneralManager.Instance.Player;
			player.PlayerDO.SaveNumber = 1;
			// With a saved priority of 2 and the downloaded assets deleted, the second start is
			// expected to fetch p0, p2 and p3. After 30 more frames, p1 (priority 1) must still be
			// missing.
			player.PlayerDO.RequiredFilesCurrentPriority = 2;
			StoreLocalSave(player);
			Directory.Delete(Path.Combine(DataPath, "RemoteAssets"), true);

			Restart();
			StartGame();
			Assert.True(RunUntil(() => new[] { 0, 2, 3 }.All(i => File.Exists(RemoteAssetLoader.GetCachedPath("p" + i)))));
			RunFrames(30);
			Assert.False(File.Exists(RemoteAssetLoader.GetCachedPath("p1")));
		}

		[Fact]
		public void ForcedUpdateStopsTheLogin()
		{
			// MinRequiredVersion and LastVersion are both 2.0, and the test expects a modal with
			// no secondary button while loading stays incomplete.
			Server.SetTable("GameUpdateConfig", "{\"android\": {\"MinRequiredVersion\": \"2.0\", \"LastVersion\": \"2.0\", \"ForceUpdateMessage\": \"UPDATE_FORCED\", \"UpdateURL\": \"market://update\"}}");
			LoadingListener listener = StartGame(() => Object.FindObjectOfType<GenericModalController>() != null);
			GenericModalController modal = Object.FindObjectOfType<GenericModalController>();
			Assert.False(listener.IsComplete);
			Assert.Equal("Update required", modal.Title);
			Assert.Null(modal.SecondaryButtonText);
			// Pressing the main button opens the UpdateURL; the 30 extra frames confirm that the
			// login stays stopped.
			modal.OnButtonPressed(GenericModalController.MAIN_BUTTON);
			Assert.Equal("market://update", Application.lastOpenedURL);
			RunFrames(30);
			Assert.False(listener.IsComplete);
		}

		[Fact]
		public void DecliningAnAvailableUpdateGoesOnWithTheLogin()
		{
			// A MinRequiredVersion of 1.0 with a LastVersion of 1.5 is expected to give an
			// optional modal; choosing the secondary button lets loading complete.
			Server.SetTable("GameUpdateConfig", "{\"android\": {\"MinRequiredVersion\": \"1.0\", \"LastVersion\": \"1.5\", \"SimpleUpdateMessage\": \"UPDATE_AVAILABLE\", \"UpdateURL\": \"market://update\"}}");
			LoadingListener listener = StartGame(() => Object.FindObjectOfType<GenericModalController>() != null);
			GenericModalController modal = Object.FindObjectOfType<GenericModalController>();
			Assert.False(listener.IsComplete);
			Assert.Equal("Update available", modal.Title);
			Assert.Equal("Later", modal.SecondaryButtonText);
			modal.OnButtonPressed(GenericModalController.SECONDARY_BUTTON);
			Assert.True(RunUntil(() => listener.IsComplete));
		}
	}
}
