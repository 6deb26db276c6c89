// Stand-in for UnityEngine.Application. persistentDataPath, streamingAssetsPath and systemLanguage
// can be set by the host or a test (Unity's are read-only); a new persistentDataPath reloads PlayerPrefs.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16
	}

	public static class Application
	{
		static string persistentPath = Path.Combine(Path.GetTempPath(), "EvnoMex");

		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			if (logMessageReceived != null)
				logMessageReceived(condition, stackTrace, type);
		}

		public static string persistentDataPath
		{
			get { return persistentPath; }
			set
			{
				persistentPath = value;
				Directory.CreateDirectory(value);
				PlayerPrefs.Reload();
			}
		}

		public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static string version { get; set; } = "1.0.0";
		public static string loadedLevelName { get; set; } = "Loading";
		public static bool isPlaying { get { return true; } }

		/// <summary>The last URL asked to open; nothing is opened.</summary>
		public static string lastOpenedURL { get; private set; }

		public static void OpenURL(string url)
		{
			lastOpenedURL = url;
		}

		/// <summary>
		/// Loads a scene: at the end of the frame every object not kept by DontDestroyOnLoad is
		/// destroyed and the scene's objects are built by what the host or a test registered for it
		/// with Engine.RegisterScene (engine scenes are not written).
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.RequestScene(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.RequestScene(index.ToString());
		}

		public static bool quitRequested { get; internal set; }

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
		Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian,
		Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
		Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
		ChineseTraditional, Unknown, Hungarian = 18
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}
}
