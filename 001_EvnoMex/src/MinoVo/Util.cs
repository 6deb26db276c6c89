using System.Collections.Generic;

namespace MinoVo
{
	public static class Util
	{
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
	}
}
