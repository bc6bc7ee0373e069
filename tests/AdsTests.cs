using UnityEngine;
using Heyzap;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void OnePersistentAdsInitStartsTheSdkOnceAndShowsTheFirstAd()
	{
		Scenes.Title();
		Scenes.Run(0.8f);
		// The run lasts 0.8 seconds, which is past the 0.5-second load set by GameTest, so the
		// first interstitial is already open.
		Assert.Equal("interstitial", HeyzapAds.openAd);
		AdsInit first = AdsInit.instance;
		float coolDown = first.adsCoolDown;

		Scenes.Title();
		Scenes.Run(1);
		Assert.Same(first, AdsInit.instance);
		Assert.Single(Object.FindObjectsOfType<AdsInit>());
		// Reloading the title must not restart the cooldown. A value c read earlier must read c -
		// 1 after one more second.
		Assert.Equal(coolDown - 1, first.adsCoolDown, 2);
		Assert.Equal(1, Logged("Heyzap: started"));
	}

	[Fact]
	public void FirstAdNotReadyWithinTwoSecondsIsNotShown()
	{
		// A 2.5-second load is past the two-second limit named in the test, so nothing opens by
		// three seconds.
		HeyzapAds.loadSeconds = 2.5f;
		Scenes.Title();
		Scenes.Run(3);
		Assert.Null(HeyzapAds.openAd);
	}

	[Fact]
	public void WithoutNetworkNoAdStartsOrShows()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		Scenes.Title();
		Scenes.Run(3);
		Assert.False(AdsManager.isStarted);
		// Without a network no Heyzap line is logged, and the music keeps playing because no ad
		// paused it.
		Assert.Equal(0, Logged("Heyzap"));
		Assert.True(MusicSoundManager.instance.audioSource.isPlaying);
	}

	[Fact]
	public void TitleShowsAnInterstitialOnlyOnceTheCoolDownIsOver()
	{
		Scenes.Title();
		Scenes.Run(2);
		Scenes.Title();
		Scenes.Run(0.1f);
		// The first visit used up the opening ad. Two seconds later the cooldown is still running,
		// so the second title shows nothing.
		Assert.Null(HeyzapAds.openAd);

		AdsInit.instance.adsCoolDown = 0;
		Scenes.Title();
		Scenes.Run(0.1f);
		Assert.Equal("interstitial", HeyzapAds.openAd);
		// Showing the ad restarts the cooldown at GameData.GetAdsCooldown(), which has then
		// dropped by the 0.1-second run.
		Assert.Equal(GameData.GetAdsCooldown() - 0.1f, AdsInit.instance.adsCoolDown, 2);
	}

	[Fact]
	public void NoAdsPurchaseStopsInterstitialsButNotIncentivizedAds()
	{
		PlayerPrefs.SetInt("NoAds", 1);
		Scenes.Title();
		Scenes.Run(2);
		AdsInit.instance.adsCoolDown = 0;
		Scenes.Title();
		Scenes.Run(1);
		Assert.Equal(0, Logged("interstitial shown"));
		// With NoAds set no interstitial is shown, yet the cooldown still restarts and runs down.
		Assert.Equal(GameData.GetAdsCooldown() - 1, AdsInit.instance.adsCoolDown, 2);

		AdsManager.FetchIncentivizedAd();
		// Waiting half a second matches the load time, so the fetched incentivized ad is ready and
		// shows despite NoAds.
		Scenes.Run(0.5f);
		AdsManager.ShowIncentivizedAd();
		Assert.Equal("incentivized", HeyzapAds.openAd);
	}

	[Fact]
	public void AdsPauseTheMusicAndEngineAndResumeThemWhenClosed()
	{
		Drive(1);
		AudioSource music = MusicSoundManager.instance.audioSource;
		AudioSource engine = PlayerSoundManager.instance.audioSource;
		AdsManager.ShowInterstitialAd();
		Assert.False(music.isPlaying || engine.isPlaying);

		int fetches = Logged("fetching interstitial");
		HeyzapAds.CloseAd();
		Assert.True(music.isPlaying && engine.isPlaying);
		// Closing an interstitial logs exactly one new interstitial fetch.
		Assert.Equal(fetches + 1, Logged("fetching interstitial"));
	}

	[Fact]
	public void IncentivizedAdShowsOnceFetchedAndPausesTheAudioUntilClosed()
	{
		Drive(1);
		AudioSource music = MusicSoundManager.instance.audioSource;
		AudioSource engine = PlayerSoundManager.instance.audioSource;
		AdsManager.ShowIncentivizedAd();
		// Showing before any fetch opens nothing and leaves both audio sources playing.
		Assert.Null(HeyzapAds.openAd);
		Assert.True(music.isPlaying && engine.isPlaying);

		AdsManager.FetchIncentivizedAd();
		Scenes.Run(0.5f);
		AdsManager.ShowIncentivizedAd();
		Assert.Equal("incentivized", HeyzapAds.openAd);
		Assert.False(music.isPlaying || engine.isPlaying);
		HeyzapAds.CloseAd();
		Assert.True(music.isPlaying && engine.isPlaying);
	}

	[Fact]
	public void GameServicesSignInOnceAndReceiveTheRunsReports()
	{
		Drive(20);
		Scenes.Crash();
		Scenes.Title();
		Scenes.Run(1);
		Assert.Equal(1, Logged("Social: player signed in"));
		Assert.Equal(1, Logged("SPEEDING_120 unlocked"));
		foreach (string board in new[] { "HIGH_SCORE", "MAX_DISTANCE", "MAX_OVERTAKES" })
		{
			// Across a crash and a new title, each of the three leaderboards gets exactly one
			// report, and sign-in happens only once.
			Assert.Equal(1, Logged("on YOUR_LEADERBOARD_ID_" + board));
		}
	}

	[Fact]
	public void OnePersistentMusicLoopPlaysAcrossScenes()
	{
		Scenes.Title();
		MusicSoundManager music = MusicSoundManager.instance;
		Drive(0.1f);
		// Drive moves from the title into the game scene, and the same music manager survives the
		// move.
		Assert.True(music != null && music == MusicSoundManager.instance);
		Assert.True(music.audioSource.isPlaying && music.audioSource.loop && !music.audioSource.mute);
		Assert.Equal("music", music.audioSource.clip.name);
		Assert.Single(Object.FindObjectsOfType<MusicSoundManager>());
	}
}
