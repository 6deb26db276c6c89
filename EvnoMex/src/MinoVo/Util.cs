using System;
using System.Collections.Generic;
using System.Text;

namespace MinoVo
{
	public static class Util
	{
		private static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		private static ITimeManager timeManager;

		/// <summary>
		/// The value stored under the key, or a new T when there is none. The new value is not stored.
		/// </summary>
		public static T GET<T>(IDictionary<string, T> dictionary, string key) where T : new()
		{
			T value;
			if (dictionary.TryGetValue(key, out value) && value != null)
				return value;
			return new T();
		}

		/// <summary>
		/// The value, or a new T when there is none.
		/// </summary>
		public static T GET<T>(T value) where T : new()
		{
			return value != null ? value : new T();
		}

		/// <summary>
		/// The Resources path of a currency's or resource's icon sprite.
		/// </summary>
		public static string GetIconForCurrency(string currencyType)
		{
			return "Icons/Icon_" + currencyType;
		}

		public static void SetTimeManager(ITimeManager manager)
		{
			timeManager = manager;
		}

		/// <summary>
		/// Lets a label wrap text written without spaces (Chinese, Japanese): a zero-width space goes
		/// between each two such characters, since lines only break at spaces.
		/// </summary>
		public static string BreakLines(string text)
		{
			StringBuilder result = new StringBuilder(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				if (i > 0 && IsWrittenWithoutSpaces(text[i - 1]) && IsWrittenWithoutSpaces(text[i]))
					result.Append('\u200B');
				result.Append(text[i]);
			}
			return result.ToString();
		}

		private static bool IsWrittenWithoutSpaces(char c)
		{
			return (c >= '\u2E80' && c < '\uA000') || (c >= '\uF900' && c < '\uFB00') || (c >= '\uFF00' && c < '\uFFF0');
		}

		public static DateTime UnixTimeStampToDateTime(double unixTimeStamp)
		{
			return epoch.AddSeconds(unixTimeStamp);
		}

		/// <summary>
		/// Seconds since 1970 by this device's clock.
		/// </summary>
		public static double UnixUTCTimestamp()
		{
			return (DateTime.UtcNow - epoch).TotalSeconds;
		}

		/// <summary>
		/// Seconds, rounded up, in days, hours, minutes and seconds: the largest units first, those
		/// that are zero left out, at most maxUnits of them. 3725 gives "1h 2m 5s", and "1h 2m" with
		/// two units; nothing left gives "0s".
		/// </summary>
		public static string SecondsToStringFormat(float seconds, TimeStringFormatType format, int maxUnits)
		{
			long left = (long)Math.Ceiling(Math.Max(0f, seconds));
			long[] unitSeconds = { 86400, 3600, 60, 1 };
			string[] unitNames = { "d", "h", "m", "s" };
			List<string> parts = new List<string>();
			for (int i = 0; i < unitSeconds.Length && parts.Count < maxUnits; i++)
			{
				long count = left / unitSeconds[i];
				left %= unitSeconds[i];
				if (count > 0)
					parts.Add(count + unitNames[i]);
			}
			return parts.Count > 0 ? string.Join(" ", parts) : "0s";
		}

		/// <summary>
		/// An amount with its thousands grouped: 1234567 gives "1,234,567".
		/// </summary>
		public static string FormatCurrency(long amount)
		{
			return amount.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// An amount shortened with K, M or B and at most one decimal: 1500 gives "1.5K", 2000000
		/// gives "2M"; under a thousand it is written in full.
		/// </summary>
		public static string NumberToShortNotationFormat(long amount)
		{
			string[] suffixes = { "", "K", "M", "B" };
			double value = amount;
			int i = 0;
			while (Math.Abs(value) >= 1000 && i < suffixes.Length - 1)
			{
				value /= 1000;
				i++;
			}
			return (Math.Truncate(value * 10) / 10).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + suffixes[i];
		}
	}
}
