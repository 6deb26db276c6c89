/*
 * Checks small rules without starting the game. These are the login count kept across a restart,
 * inventory counts floored at zero, resource amounts derived from earned, bought and spent totals,
 * and the ISO code chosen for the system language with an English fallback.
 */
using System.Collections.Generic;
using PBGame;
using UnityEngine;
using Xunit;

namespace EvnoMex.Tests
{
	public class SmallRulesTests : EngineTest
	{
		[Fact]
		public void LoginCountSurvivesARestart()
		{
			LoginCounter.IncreaseCount();
			LoginCounter.IncreaseCount();
			// PlayerPrefs are saved before Restart, and the two increments read back as 2.
			PlayerPrefs.Save();
			Restart();
			Assert.Equal(2, LoginCounter.GetCount());
		}

		[Fact]
		public void InventoryAmountsAreFlooredAtZero()
		{
			var player = new Player();
			player.SetProtoBufObject(new PBPlayer());
			var inventory = new InventoryManager(player);
			inventory.AddItem("film", 3);
			inventory.AddItem("film", 2);
			Assert.Equal(5, inventory.GetItemCount("film"));
			// 5 minus 4 leaves 1; taking 4 more stops at 0 instead of going negative, and an
			// unknown item reads 0 both ways.
			Assert.Equal(1, inventory.DecreaseAmount("film", 4));
			Assert.Equal(0, inventory.DecreaseAmount("film", 4));
			Assert.Equal(0, inventory.DecreaseAmount("unknown", 1));
			Assert.Equal(0, inventory.GetItemCount("unknown"));
		}

		[Fact]
		public void ResourceAmountIsEarnedPlusBoughtMinusSpent()
		{
			var vault = new Dictionary<string, PBResource>();
			var resources = new ResourceManager(vault);
			int changes = 0;
			ResourceManager.VaultChanged onChange = () => changes++;
			ResourceManager.OnVaultChanged += onChange;
			try
			{
				// 10 earned plus 5 bought minus 12 spent gives 3. Setting bought to 2 gives 10 + 2
				// - 12 = 0, while Spent itself stays 12 in the vault.
				resources.IncEarnedAmount(ResourceManager.RESOURCE_STONE, 10);
				resources.IncBoughtAmount(ResourceManager.RESOURCE_STONE, 5);
				resources.IncSpentAmount(ResourceManager.RESOURCE_STONE, 12);
				Assert.Equal(3, resources.GetAmount(ResourceManager.RESOURCE_STONE));
				resources.SetBoughtAmount(ResourceManager.RESOURCE_STONE, 2);
				Assert.Equal(0, resources.GetAmount(ResourceManager.RESOURCE_STONE));
				Assert.Equal(0, resources.GetAmount(ResourceManager.RESOURCE_ICE));
				Assert.Equal(12, vault[ResourceManager.RESOURCE_STONE].Spent);
				// Each of the three increments and the one set raises OnVaultChanged, four events
				// in all.
				Assert.Equal(4, changes);
			}
			finally
			{
				// The handler is taken off the static event so it does not outlive this test.
				ResourceManager.OnVaultChanged -= onChange;
			}
		}

		[Fact]
		public void IsoCodesFollowTheSystemLanguage()
		{
			Assert.Equal("FR", LanguageHelper.GetISOCodeFromSystemLanguage(SystemLanguage.French));
			Assert.Equal("ZH", LanguageHelper.GetISOCodeFromSystemLanguage(SystemLanguage.Chinese));
			// Dutch has no code here: the plain lookup gives an empty string, and the Ex lookup
			// falls back to EN.
			Assert.Equal("", LanguageHelper.GetISOCodeFromSystemLanguage(SystemLanguage.Dutch));
			Application.systemLanguage = SystemLanguage.Dutch;
			Assert.Equal("EN", LanguageHelper.GetISOCodeFromSystemLanguageEx());
			Application.systemLanguage = SystemLanguage.German;
			Assert.Equal("DE", LanguageHelper.GetISOCodeFromSystemLanguageEx());
			Application.systemLanguage = SystemLanguage.Chinese;
			// For Chinese only the ZH prefix is asserted.
			Assert.StartsWith("ZH", LanguageHelper.GetISOCodeFromSystemLanguageEx());
			// The system language is global across tests, so it is set back to English.
			Application.systemLanguage = SystemLanguage.English;
		}
	}
}
