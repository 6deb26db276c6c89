/*
 * Checks the HUD currency counters against the wallet, and the rolling digit ticker's labels on
 * their own. Counter builds a counter the way its prefab would hold it.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace EvnoMex.Tests
{
	public class CurrencyCounterTests : GameTest
	{
		/// <summary>A HUD counter as its prefab holds it: the ticker with its text, the slide animator.</summary>
		static CurrencyHUDElement Counter(CurrencyTypes type)
		{
			var go = new GameObject("Counter");
			// The object is built inactive and enabled only once the ticker and currency type are
			// set, so the counter's start-up code finds them.
			go.SetActive(false);
			var ticker = go.AddComponent<SimpleTicker>();
			ticker.text = go.AddComponent<Text>();
			go.AddComponent<Animator>();
			var counter = go.AddComponent<CurrencyHUDElement>();
			counter.currencyType = type;
			counter.ticker = ticker;
			go.SetActive(true);
			return counter;
		}

		[Fact]
		public void ACurrencyHUDElementCountsUpToTheNewAmountOverFrames()
		{
			StartGame();
			long start = GeneralManager.Instance.Player.Wallet.GetAmount("regular");
			CurrencyHUDElement counter = Counter(CurrencyTypes.Regular);
			Text text = counter.ticker.text;
			RunFrames(1);
			Assert.Equal(start.ToString("#,##0"), text.text);

			// 300 is counted up over frames: after five frames the text lies strictly between the
			// start and the target, and the slide-out trigger is set only once the target shows.
			counter.IncreaseValue(300);
			RunFrames(5);
			Assert.InRange(long.Parse(text.text, NumberStyles.AllowThousands), start + 1, start + 299);
			Assert.False(counter.GetComponent<Animator>().IsTriggerSet("SlideOut"));
			Assert.True(RunUntil(() => text.text == (start + 300).ToString("#,##0")));
			Assert.True(counter.GetComponent<Animator>().IsTriggerSet("SlideOut"));
		}

		[Fact]
		public void ACounterEnabledAgainShowsTheCurrentAmountAtOnce()
		{
			StartGame();
			IWalletManager wallet = GeneralManager.Instance.Player.Wallet;
			CurrencyHUDElement counter = Counter(CurrencyTypes.Premium);
			// Earnings made while the counter is disabled show at once when it is enabled again,
			// without counting up.
			counter.gameObject.SetActive(false);
			wallet.IncEarnedAmount("premium", 40);
			counter.gameObject.SetActive(true);
			RunFrames(1);
			Assert.Equal(wallet.GetAmount("premium").ToString("#,##0"), counter.ticker.text.text);
		}

		[Fact]
		public void TheRollingTickersCellsCountDownFromTheDigitAboveWrappingPastZero()
		{
			// Four cells for digit 9: the first shows the digit above it, wrapping to 0, and the
			// rest count down 9, 8, 7.
			var digit = new GameObject("Digit");
			for (int i = 0; i < 4; i++)
				new GameObject("Cell" + i, typeof(Text)).transform.SetParent(digit.transform);
			var roll = new GameObject("Ticker");
			roll.SetActive(false);
			roll.AddComponent<ticker>().doSetLabels(digit.transform, 9);
			Assert.Equal(new[] { "0", "9", "8", "7" }, new[] { 0, 1, 2, 3 }.Select(i => digit.transform.GetChild(i).GetComponent<Text>().text));
		}
	}
}
