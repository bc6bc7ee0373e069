/*
 * Checks sound: the engine loop's clip and pitch per speed band, the single persistent
 * SoundManager that plays one-shots, and how the sound setting and volume saved in PlayerPrefs
 * apply to all three audio sources.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	[Fact]
	public void EngineLoopFollowsTheSpeedBandAndTheTurboSoundsOnce()
	{
		Drive(0.1f);
		AudioSource engine = PlayerSoundManager.instance.audioSource;
		// Comparing tuples checks the clip name and the pitch together.
		Assert.Equal(("engineSlow", 0.8f), (engine.clip.name, engine.pitch));
		Scenes.Run(10);
		Assert.Equal(("engineMedium", 1f), (engine.clip.name, engine.pitch));
		Scenes.Run(20);
		// At about 10 seconds the engine uses the medium clip at pitch 1. At about 30 seconds it
		// uses the fast clip at pitch 1.2.
		Assert.Equal(("engineFast", 1.2f), (engine.clip.name, engine.pitch));
		Assert.True(engine.isPlaying);
		Assert.Equal(1, Logged("plays engineFast"));
		// Many frames in the fast band still start the fast loop and the turbo one-shot only once.
		Assert.Equal(1, Logged("one-shot turbo"));
	}

	[Fact]
	public void OnePersistentSoundManagerPlaysOneShotsAtTheCamera()
	{
		Scenes.Title();
		SoundManager sound = SoundManager.instance;
		Scenes.Run(0.1f);
		Scenes.Title();
		Scenes.Run(0.1f);
		Assert.Same(sound, SoundManager.instance);
		Assert.Single(Object.FindObjectsOfType<SoundManager>());

		sound.PlayClipButton();
		sound.PlayClipChaserAttack();
		// The logged position (0, 3, -6) of the button one-shot is where it plays.
		Assert.Equal(1, Logged("one-shot button at (0.0, 3.0, -6.0)"));
		Assert.Equal(1, Logged("one-shot chaserAttack"));
	}

	[Fact]
	public void SoundOffMutesTheLoopsAndSilencesTheOneShots()
	{
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.SetFloat("SoundVolume", 0.5f);
		Drive(20);
		Scenes.Crash();
		SoundManager.instance.PlayClipButton();
		// With Sound set to 0, one-shots log nothing and both loops are muted, while the saved 0.5
		// volume still reaches every source.
		Assert.Equal(0, Logged("one-shot"));
		Assert.True(MusicSoundManager.instance.audioSource.mute && PlayerSoundManager.instance.audioSource.mute);
		Assert.Equal(0.5f, SoundManager.instance.audioSource.volume);
		Assert.Equal(0.5f, MusicSoundManager.instance.audioSource.volume);
		Assert.Equal(0.5f, PlayerSoundManager.instance.audioSource.volume);
	}
}
