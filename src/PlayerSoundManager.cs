/*
 * Plays a looping engine sound on this object's AudioSource, switching clip and pitch between
 * three speed bands, and fires one-shot effects such as turbo. Sound settings are read once in
 * Start, so later changes to them are not picked up here. AdsManager pauses and resumes the loop
 * through the static instance.
 */
using UnityEngine;

public class PlayerSoundManager : MonoBehaviour
{
	public static PlayerSoundManager instance;
	
	[HideInInspector]
	public AudioSource audioSource;
	
	bool soundEnabled;
	
	
	public AudioClip clipEngineSlow;
	public AudioClip clipEngineMedium;
	public AudioClip clipEngingeFast;
	
	public AudioClip clipTurbo;

	public float lowSoundPitch = 1f; 
	public float normalSoundPitch = 1f; 
	public float highSoundPitch = 1f; 
	
	void Awake()
	{
		// Each new instance replaces the static reference, so the most recently awakened one wins.
		instance = this;
		audioSource = gameObject.GetComponent<AudioSource>();
		
		audioSource.clip = clipEngineMedium;
	}
	
	
	// Use this for initialization
	void Start ()
	{
		soundEnabled = GameData.GetSound();
		float soundVolume = GameData.GetSoundVolume();

		audioSource.volume = soundVolume;

		if(!soundEnabled)
		{
			audioSource.mute = true;
		}
		
		// The clip is already the medium one from Awake, so this call only sets the pitch and does
		// not restart playback.
		UpdateToMediumSpeed();
		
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

	
	public void UpdateToLowSpeed()
	{
		if (audioSource.pitch != lowSoundPitch)
		{
			audioSource.pitch = lowSoundPitch;
		}
	
		// The clip is swapped and restarted only when it differs, so calling this every frame
		// keeps the sound playing without restarting; a null clip leaves the current one in place.
		if(clipEngineSlow != null && audioSource.clip != clipEngineSlow)
		{
			audioSource.clip = clipEngineSlow;
			audioSource.Play();  
		}
	}
	
	public void UpdateToMediumSpeed()
	{
		if (audioSource.pitch != normalSoundPitch)
		{
			audioSource.pitch = normalSoundPitch;
		}
	
		if(clipEngineMedium != null && audioSource.clip != clipEngineMedium)
		{
			audioSource.clip = clipEngineMedium;
			audioSource.Play();  
		}
	}
	
	public void UpdateToHighSpeed()
	{
		if (audioSource.pitch != highSoundPitch)
		{
			audioSource.pitch = highSoundPitch;
		}
	
		if(clipEngingeFast != null && audioSource.clip != clipEngingeFast)
		{
			audioSource.clip = clipEngingeFast;
			audioSource.Play();  
		}
	}
	
	
	public  void PlayClipTurbo()
	{
		PlayClip(clipTurbo);
	}

	private void PlayClip(AudioClip clip)
	{
		// Gated by the flag read in Start; the clip plays as a one-shot at the main camera's
		// position, not through audioSource.
		if(soundEnabled)
		{
			if(clip !=null)
			{

				AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);

			}			

		}
	}	



	
}
