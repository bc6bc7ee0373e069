/*
 * Plays button, crash and chaser clips as one-shots when sound is enabled, keeping one instance
 * alive across scene loads.
 */
using UnityEngine;



public class SoundManager : MonoBehaviour {

	public static SoundManager instance;	

	public AudioClip clipButton;
	public AudioClip clipCrash;
	public AudioClip clipChaserAttack;

	public bool soundEnabled;

	[HideInInspector]
	public AudioSource audioSource;
		
	void Awake()
	{

		// A later copy destroys itself so only the first instance stays.
		if (instance != null && instance != this) 
		{

				Destroy(gameObject);

				return;

		}		

		instance = this;

		DontDestroyOnLoad(gameObject);
	
		audioSource = gameObject.GetComponent<AudioSource>();



	}

	// Use this for initialization
	void Start () {



		soundEnabled = GameData.GetSound();
		float soundVolume = GameData.GetSoundVolume();

		audioSource.volume = soundVolume;

	}
	
	public void PlayClipButton()
	{
		PlayClip(clipButton);
	}

	public void PlayClipCrash()
	{
		PlayClip(clipCrash);
	}

	public void PlayClipChaserAttack()
	{
		PlayClip(clipChaserAttack);
	}	

	private void PlayClip(AudioClip clip)
	{
		if(soundEnabled)
		{
			if(clip !=null)
			{

				// Plays at the main camera's position through a separate one-shot source, not
				// through audioSource.
				AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);

			}			

		}
	}		

}
