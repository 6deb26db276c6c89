// Stand-in for UnityEngine.Resources. Assets are engine data and are not read from disk: a prefab is what
// the host or a test registered under that path, else null as Unity does; a sprite, texture, audio clip
// or font asked for by type is a blank placeholder named after the path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();
		static readonly Type[] placeholderTypes = { typeof(Sprite), typeof(Texture), typeof(AudioClip), typeof(Font) };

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

		/// <summary>Nothing is held apart from what is registered, so there is nothing to unload.</summary>
		public static void UnloadUnusedAssets()
		{
		}

		public static T Load<T>(string path) where T : Object
		{
			T asset = Load(path) as T;
			if (asset != null || Array.IndexOf(placeholderTypes, typeof(T)) < 0)
				return asset;
			string key = typeof(T).Name + ":" + path;
			Object placeholder;
			if (!placeholders.TryGetValue(key, out placeholder))
			{
				string name = path.Substring(path.LastIndexOf('/') + 1);
				placeholder = (Object)Activator.CreateInstance(typeof(T));
				placeholder.name = name;
				if (placeholder is Font)
					((Font)placeholder).fontNames = new[] { name };
				placeholders[key] = placeholder;
			}
			return (T)placeholder;
		}
	}
}
