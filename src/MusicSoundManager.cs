using UnityEngine;

/// <summary>
/// Persistent music loop kept across scenes; later copies destroy themselves. With sound off it plays
/// muted, so Play and Pause from ads still work.
/// </summary>
public class MusicSoundManager : MonoBehaviour
{
	public static MusicSoundManager instance;

	public AudioClip clipMusic;

	[HideInInspector]
	public AudioSource audioSource;

	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);

		audioSource = gameObject.GetComponent<AudioSource>();
	}

	void Start()
	{
		audioSource.volume = GameData.GetSoundVolume();
		audioSource.mute = !GameData.GetSound();
		audioSource.clip = clipMusic;
		audioSource.loop = true;

		Play();
	}

	public void Play()
	{
		audioSource.Play();
	}

	public void Pause()
	{
		audioSource.Pause();
	}
}
