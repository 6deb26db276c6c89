/*
 * Checks the local save file and the game settings. Load gives back a stored player only when its
 * number is above the one passed in, the bytes are unchanged and it was stored for the current
 * user. Settings fire change events only on real changes and persist across a restart, with the
 * sfx setting driving AudioListener.volume.
 */
using System.Collections.Generic;
using System.IO;
using PBGame;
using UnityEngine;
using Xunit;

namespace EvnoMex.Tests
{
	public class SaveAndSettingsTests : EngineTest
	{
		/// <summary>
		/// Store takes the Player wrapper as well as the encoded bytes, so the proto is wrapped
		/// first.
		/// </summary>
		static Player Saved(PBPlayer pbPlayer)
		{
			var player = new Player();
			player.SetProtoBufObject(pbPlayer);
			return player;
		}

		static PBPlayer MakePlayer(int saveNumber)
		{
			// Museum, bank, building, inventory and quest data are all set, so the round trip
			// covers nested messages, lists and maps.
			var bank = new PBBank { Uid = "bank", Debt_1 = 40, PayedDebt_1 = 15, Position = new List<float> { 1f, 2f, 3f } };
			return new PBPlayer
			{
				SaveNumber = saveNumber,
				Level = 3,
				Museum = new PBMuseum { Value = 900, Bank = bank, Buildings = new List<PBBuilding> { new PBBuilding { Uid = "hall", UpgradeLevel = 2 } } },
				Inventory = new Dictionary<string, int> { { "bone", 4 } },
				CompletedQuests = new List<string> { "q1", "q2" },
			};
		}

		[Fact]
		public void LocalSaveRoundTripsAndRefusesForeignChangedOrOldSaves()
		{
			PBPlayer player = MakePlayer(7);
			byte[] bytes = PBHelper.EncodePBToByteArray(player);
			LocalGameSave.Store(Saved(player), bytes);

			// 6 is the number to beat; the stored save is 7, so it is returned.
			PBPlayer loaded = LocalGameSave.Load(6);
			Assert.NotNull(loaded);
			Assert.Equal(7, loaded.SaveNumber);
			Assert.Equal(900, loaded.Museum.Value);
			Assert.Equal(40, loaded.Museum.Bank.Debt_1);
			Assert.Equal(15, loaded.Museum.Bank.PayedDebt_1);
			Assert.Equal(new[] { 1f, 2f, 3f }, loaded.Museum.Bank.Position);
			Assert.Equal("hall", loaded.Museum.Buildings[0].Uid);
			Assert.Equal(2, loaded.Museum.Buildings[0].UpgradeLevel);
			Assert.Equal(4, loaded.Inventory["bone"]);
			Assert.Equal(new[] { "q1", "q2" }, loaded.CompletedQuests);

			// Not below the local save number: the server's save is newer or equal.
			Assert.Null(LocalGameSave.Load(7));

			// Changed bytes fail the HMAC check.
			bytes[bytes.Length - 1] ^= 0xFF;
			File.WriteAllBytes(LocalGameSave.GetFilename(), bytes);
			Assert.Null(LocalGameSave.Load(6));

			// A save stored for another user is not loaded.
			LocalGameSave.Store(Saved(player), PBHelper.EncodePBToByteArray(player));
			// The store just above wrote a valid file again, so only the stored user differs in
			// this check.
			PlayerPrefs.SetString(LocalGameSave.SAVEUSER_KEY, "someone-else");
			Assert.Null(LocalGameSave.Load(6));
		}

		[Fact]
		public void SettingsPersistAndReportOnlyRealChanges()
		{
			var settings = new GameSettings();
			int changes = 0;
			settings.audio.music.ValueChanged += v => changes++;
			// Music starts on, so setting true fires no event and setting false fires one.
			settings.audio.music.Value = true;
			Assert.Equal(0, changes);
			settings.audio.music.Value = false;
			Assert.Equal(1, changes);
			settings.general.loadingScreen.Value = "beach";

			settings.audio.sfx.Value = false;
			Assert.Equal(0f, AudioListener.volume);

			// After the restart, a new GameSettings reads the stored values back. The volume stays
			// 0 until sfx is turned on again.
			Restart();
			var again = new GameSettings();
			Assert.False(again.audio.music.Value);
			Assert.Equal("beach", again.general.loadingScreen.Value);
			Assert.False(again.audio.sfx.Value);
			Assert.Equal(0f, AudioListener.volume);
			again.audio.sfx.Value = true;
			Assert.Equal(1f, AudioListener.volume);
		}
	}
}
