using System.Collections.Generic;
using UnityEngine;

using PBConfig;

/**
 * Simple class that handles playing music files/clips and transitions between them.
 *
 * Works in a way where there are two audio source components, they are switched as needed to play
 * and transition between clips.  This is done so we can have delicate control over anything we need.
 *
 * Note: http://forum.unity3d.com/threads/231843-Can-an-AudioSource-play-multiple-clips
 * mentions that starting to play with the same AudioSource twice can cause crashes.  Apparently
 * that has been fixed in 4.2, but to be safe, we always use 2 AudioSources.  Additionally, the
 * same post mentions that it might cause performance issues.
 */
public class MusicManager : MonoBehaviour
{
	/// <summary>
	/// music is the source fading in or playing, and prevMusic is the one fading out.
	/// </summary>
	private AudioSource music;
	private float musicVolume;
	private AudioSource prevMusic;
	private float prevMusicVolume;

	/// <summary>
	/// Both start at 1, so alpha is 1 and no blend is pending at startup.
	/// </summary>
	private float blendTime = 1.0f;
	private float blendTotalTime = 1.0f;

	private RemoteAssetLoader ral;

	private Dictionary<string, MusicConfig> config;

	void Awake()
	{
		music = gameObject.AddComponent<AudioSource>();
		prevMusic = gameObject.AddComponent<AudioSource>();
		
		music.loop = prevMusic.loop = true;
		music.ignoreListenerVolume = prevMusic.ignoreListenerVolume = true;
		music.ignoreListenerPause = prevMusic.ignoreListenerPause = true;
		
		GameSettings gameSettings = GeneralManager.Instance.GameSettings;
		gameSettings.audio.music.ValueChanged += OnMusicSettingChanged;
		OnMusicSettingChanged(gameSettings.audio.music.Value);

		// get this once instead of using GAME.Instance lookup everytime
		ral = GeneralManager.Instance.GetComponent<RemoteAssetLoader>();
	}

	public void SetConfig(Dictionary<string, MusicConfig> config)
	{
		this.config = config;

		// background music was configured after the level load
		OnLevelWasLoaded(0);
	}

	public void OnMusicSettingChanged(bool enabled)
	{
		music.mute = prevMusic.mute = !enabled;
	}

	void Update() 
	{  
		blendTime += Time.deltaTime;
		if (blendTime >= blendTotalTime)
		{
			// The clamp keeps alpha at 1 once the blend is over, and the old source is stopped.
			blendTime = blendTotalTime;
			prevMusic.Stop();
			prevMusic.clip = null;  // required by AudioSource.Play
		}
		// Example: time 2s with 0.5s elapsed gives alpha 0.25, so the new clip plays at 25% of its
		// volume and the old one at 75%.
		float alpha = blendTime / blendTotalTime;
		
		music.volume = musicVolume * alpha;
		prevMusic.volume = prevMusicVolume * (1.0f - alpha); 
	}

	public void LoadClipAndTransition(string filename, float time = 0, float volume = 1.0f, bool looping = true)
	{
		ral.LoadAssetAsync<AudioClip>(filename, delegate(Object asset) {
			AudioClip clip = asset as AudioClip;
			TransitionToClip(clip, time, volume, looping);
		});
	}

	public void TransitionToClip(AudioClip clip, float time = 0, float volume = 1.0f, bool looping = true)
	{
		// Start up any existing clip.
		if (time <= 0.0f)
		{
			blendTotalTime = 1.0f;
			blendTime = 1.0f;
		}
		else
		{
			// this handles when A -> B -> A' transition happens, then A' takes over A instead
			// of A transitioning away to some other random clip (this would also eliminate the
			// need for the A' clip).
			float alpha = blendTime / blendTotalTime;
			// The quieter source is always the one replaced by the incoming clip, while the louder
			// one fades out.
			if (alpha > 0.5f)
			{
				AudioSource tmp = prevMusic;
				prevMusic = music;
				music = tmp;

				float tmpFloat = prevMusicVolume;
				prevMusicVolume = musicVolume;
				musicVolume = tmpFloat;
			}
			
			blendTime = 0.0f;
			blendTotalTime = time;			
		}
		
		// Set up the new clip.
		musicVolume = volume;
		music.Stop();
		music.clip = clip;
		music.loop = looping;
		// Applies the blend volumes before Play, so the new clip does not start at a stale volume.
		Update();
		music.Play();
	}

	public void TransitionTo(string name, float time = 0, bool looping = true)
	{
		// Unknown names are ignored, and the current music keeps playing.
		if (config != null && config.ContainsKey(name))
		{
			MusicConfig musicConfig = config[name];
			LoadClipAndTransition(musicConfig.Filename, time, musicConfig.Volume, looping);
		}
	}

	void OnLevelWasLoaded(int level)
	{
		string levelName = Application.loadedLevelName;

		TransitionTo(levelName, 1.0f);
	}
	
	public void StopAllMusic(){
		music.Stop() ;
	}
	
	public void PlayMusic(){
		music.Play() ;
	}

}
