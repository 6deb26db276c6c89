// Stand-in for UnityEngine.Resources. Assets are engine data and are not read from disk: Load returns what
// the host or a test registered under that path, else null as Unity does.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>Not Unity API: puts an asset (a prefab, say) under a Resources path.</summary>
		public static void Register(string path, Object asset)
		{
			assets[path] = asset;
		}

		public static Object Load(string path)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) && asset ? asset : null;
		}
	}
}
