using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace EvnoMex.Tests
{
	public class LocalizationAndMusicTests : GameTest
	{
		static readonly Font JapaneseFont = Resources.Load<Font>("Rounded JA");

		/// <summary>The fonts are read once, by the first label woken: every test making labels registers these.</summary>
		internal static void RegisterDefaultFonts()
		{
			var prefab = new GameObject("LocalizedFontDefault_P");
			prefab.AddComponent<LocalizedFontDefault>().localizedFont = new[] { new LocalizedFont { language = SystemLanguage.Japanese, font = JapaneseFont } };
			Resources.Register("LocalizedFontDefault_P", prefab);
		}

		static LocalizedText NewText(string textId, string fontName, params LocalizedFont[] fonts)
		{
			var go = new GameObject("Label");
			go.SetActive(false);
			LocalizedText label = go.AddComponent<LocalizedText>();
			label.textId = textId;
			label.font = Resources.Load<Font>(fontName);
			label.fontSize = 16;
			label.localizedFont = fonts;
			go.SetActive(true);
			return label;
		}

		static AudioSource[] MusicSources()
		{
			return GeneralManager.Instance.MusicManager.GetComponents<AudioSource>();
		}

		static AudioSource Playing(string clip)
		{
			return MusicSources().FirstOrDefault(s => s.isPlaying && s.clip != null && s.clip.name == clip);
		}

		[Fact]
		public void LocalizedTextShowsTheLanguagesTextInTheLanguagesFont()
		{
			Application.systemLanguage = SystemLanguage.Japanese;
			Server.SetTable("TextConfigJA", "{\"MUSEUM_TITLE\": {\"Text\": \"Hakubutsukan\"}}");
			StartGame();
			RegisterDefaultFonts();

			LocalizedText title = NewText("MUSEUM_TITLE", "Mouse Deco");
			Assert.Equal("Hakubutsukan", title.text);
			Assert.Same(JapaneseFont, title.font);
			Assert.Equal(new Vector3(-3f, 3f, 0f), title.transform.localPosition);

			Font own = Resources.Load<Font>("Own JA");
			LocalizedText label = NewText("MUSEUM_TITLE", "Arial", new LocalizedFont { language = SystemLanguage.Japanese, font = own });
			Assert.Same(own, label.font);
			Assert.Equal(Vector3.zero, label.transform.localPosition);
		}

		[Fact]
		public void UnknownTextIdIsShownAndLoggedAndTheFontStaysWithoutOneForTheLanguage()
		{
			StartGame();
			RegisterDefaultFonts();
			var errors = new List<string>();
			Application.LogCallback log = (text, stack, type) => { if (type == LogType.Error) errors.Add(text); };
			Application.logMessageReceived += log;
			LocalizedText label;
			try
			{
				label = NewText("NO_SUCH_TEXT", "Arial");
			}
			finally
			{
				Application.logMessageReceived -= log;
			}
			Assert.Equal("NO_SUCH_TEXT", label.text);
			Assert.Contains(errors, e => e.Contains("NO_SUCH_TEXT"));
			Assert.Equal("Arial", label.font.name);

			label.SetTextId("GENERIC_UPDATE_TITLE");
			Assert.Equal("Update required", label.text);
		}

		[Fact]
		public void LocalizedFilenameAndImagePickTheLanguagesVariant()
		{
			Application.systemLanguage = SystemLanguage.French;
			StartGame();
			Assert.Equal("banner_FR.png", LocalizationManager.LocalizedFilename("banner.png"));

			var go = new GameObject("Banner");
			go.SetActive(false);
			go.AddComponent<LocalizedImage>().localizedImage = "banner";
			go.SetActive(true);
			Assert.Equal("banner_FR", go.GetComponent<LocalizedImage>().sprite.name);

			Application.systemLanguage = SystemLanguage.Dutch;
			Assert.Equal("banner.png", LocalizationManager.LocalizedFilename("banner.png"));
			Application.systemLanguage = SystemLanguage.English;
			Assert.Equal("banner.png", LocalizationManager.LocalizedFilename("banner.png"));
		}

		[Fact]
		public void MusicFollowsTheLevelAndFadesToATrackOverTheGivenTime()
		{
			Server.SetTable("MusicConfig", "{\"World\": {\"Filename\": \"music_world\", \"Volume\": 0.8}, \"Museum\": {\"Filename\": \"music_museum\", \"Volume\": 0.5}}");
			StartGame();
			Assert.True(RunUntil(() => Playing("music_world") != null));
			RunFrames(31);
			AudioSource world = Playing("music_world");
			Assert.Equal(0.8f, world.volume, 3);

			MusicManager music = GeneralManager.Instance.MusicManager;
			music.TransitionTo("Museum", 1f);
			RunFrames(15);
			AudioSource museum = Playing("music_museum");
			Assert.NotSame(world, museum);
			Assert.Equal(0.25f, museum.volume, 3);
			Assert.Equal(0.4f, world.volume, 3);
			RunFrames(16);
			Assert.False(world.isPlaying);
			Assert.Null(world.clip);
			Assert.Equal(0.5f, museum.volume, 3);

			music.TransitionTo("Unknown", 1f);
			RunFrames(2);
			Assert.Same(museum, Playing("music_museum"));

			// Back before the fade is half way: the quieter, incoming track is the one replaced.
			music.TransitionTo("World", 1f);
			RunFrames(6);
			music.TransitionTo("Museum", 1f);
			RunFrames(2);
			Assert.Null(Playing("music_world"));
		}

		[Fact]
		public void MusicSettingMutesAndUnmutesAndAStoredOffStartsMuted()
		{
			StartGame();
			Assert.True(RunUntil(() => Playing("music_world") != null));
			GameSettings.BoolSetting setting = GeneralManager.Instance.GameSettings.audio.music;
			setting.Value = false;
			Assert.All(MusicSources(), s => Assert.True(s.mute));
			setting.Value = true;
			Assert.All(MusicSources(), s => Assert.False(s.mute));
			Assert.NotNull(Playing("music_world"));

			setting.Value = false;
			Restart();
			StartGame();
			Assert.All(MusicSources(), s => Assert.True(s.mute));
		}

		public override void Dispose()
		{
			Application.systemLanguage = SystemLanguage.English;
			base.Dispose();
		}
	}
}
