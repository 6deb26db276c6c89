using UnityEngine;

/// <summary>
/// Plays a UI sound, audioClip, through an audio source on its object.
/// </summary>
public class UIAudioSource : MonoBehaviour
{
	public AudioClip audioClip;

	private AudioSource audioSource;

	private void Awake()
	{
		audioSource = gameObject.AddComponent<AudioSource>();
	}

	public void Play()
	{
		audioSource.clip = audioClip;
		audioSource.Play();
	}
}
