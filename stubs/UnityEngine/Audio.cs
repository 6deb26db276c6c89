// Stand-in for Unity's audio (AudioClip, AudioSource): a source holds its clip, volume, loop, mute and
// playing state; no sound is made.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		float volumeValue = 1f;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool ignoreListenerVolume { get; set; }
		public bool ignoreListenerPause { get; set; }
		public bool isPlaying { get; private set; }

		/// <summary>Clamped to 0..1, as in Unity.</summary>
		public float volume
		{
			get { return volumeValue; }
			set { volumeValue = Mathf.Clamp01(value); }
		}

		/// <summary>Without a clip nothing plays, as in Unity.</summary>
		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
