using System;
using System.Collections.Generic;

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

		public static void SetTimeManager(ITimeManager manager)
		{
			timeManager = manager;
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
	}
}
