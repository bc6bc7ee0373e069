/*
 * Checks scoring during a run: speed-gated points, the close-call combo, cash paid at game over,
 * and the rate-us prompt. Each test drives scenes with Drive and Scenes, then reads the UI text
 * fields and the saved GameData.
 */
using UnityEngine;
using Heyzap;
using Xunit;

public class ScoreTests : GameTest
{
	/// <summary>
	/// Reads the singleton on each access, so it always returns the current scene's UIManager.
	/// </summary>
	static UIManager ui
	{
		get { return UIManager.instance; }
	}

	[Fact]
	public void RunScoresAboveFiftyAndCountsTheTimeAboveAHundred()
	{
		Drive(6);
		// After six seconds the score is still zero, because points count only above speed 50.
		Assert.Equal("0", ui.textScore.text);
		Scenes.Run(54);
		Assert.InRange(int.Parse(ui.textScore.text), 10001, 14999);
		// After 60 seconds of driving, the score is 10001 to 14999 and the time above speed 100 is
		// about 46 seconds.
		Assert.InRange(float.Parse(ui.textHighSpeedTime.text), 45.8f, 46.4f);
		Assert.Equal(1, Logged("SPEEDING_220 unlocked"));
		Assert.Equal(1, Logged("SCORE_10K unlocked"));
	}

	[Fact]
	public void CloseCallsAtHighSpeedScoreTheComboUpToTheCap()
	{
		Drive(16);
		string score = ui.textScore.text;
		for (int i = 0; i < 3; i++)
		{
			ScoreManager.instance.AddCloseCall();
		}
		// Three close calls in a row show a bonus of +300.
		Assert.Equal("+300", ui.textCloseCall.text);
		Scenes.Run(0.2f);
		Assert.Equal("x3", ui.textCloseCallCombo.text);
		// Within 0.2 seconds the score rises by more than 600.
		Assert.True(int.Parse(ui.textScore.text) > int.Parse(score) + 600);

		for (int i = 0; i < 23; i++)
		{
			ScoreManager.instance.AddCloseCall();
		}
		// After 26 close calls in total, the shown bonus stops at the cap of +2500.
		Assert.Equal("+2500", ui.textCloseCall.text);
		foreach (string overtakes in new[] { "1", "5", "10", "25" })
		{
			// Each overtakes achievement is crossed by the 26 calls and logged exactly once.
			Assert.Equal(1, Logged("OVERTAKES_" + overtakes + " unlocked"));
		}
	}

	[Fact]
	public void CloseCallsCountOnlyAtHighSpeedAndTheComboBreaks()
	{
		Drive(4);
		ScoreManager.instance.AddCloseCall();
		// At four seconds the car is below high speed, so the close call is ignored and no text is
		// shown.
		Assert.Equal("", ui.textCloseCall.text);

		Scenes.Run(12);
		ScoreManager.instance.AddCloseCall();
		Scenes.Run(5.4f);
		// With no further close call for 5.4 seconds, the combo resets to x0.
		Assert.Equal("x0", ui.textCloseCallCombo.text);

		ScoreManager.instance.AddCloseCall();
		Scenes.Run(0.2f);
		Assert.Equal("x1", ui.textCloseCallCombo.text);
		CarControl.instance.maxSpeed = 20;
		Scenes.Run(0.2f);
		// Cutting maxSpeed to 20 drops the car below high speed, which breaks the combo within 0.2
		// seconds.
		Assert.Equal("x0", ui.textCloseCallCombo.text);
	}

	[Fact]
	public void GameOverPaysCashIntoTheSavedCashAndShowsTheWindow()
	{
		Drive(70);
		Scenes.Crash();
		float distance = CarControl.instance.transform.position.z;
		int distanceCash = int.Parse(ui.textDistanceCash.text);
		int speedCash = int.Parse(ui.textSpeedCash.text);
		Assert.Equal(Mathf.RoundToInt(distance * 0.2f), distanceCash);
		// Distance cash is round(distance * 0.2). Speed cash is the shown high-speed seconds,
		// minus the trailing " s", divided by 0.2; for example, 46 s gives 230.
		Assert.Equal(Mathf.RoundToInt(float.Parse(ui.textGameOverHighSpeedTime.text.TrimEnd(' ', 's')) / 0.2f), speedCash);
		Assert.Equal((distanceCash + speedCash).ToString(), ui.textTotalCash.text);
		Assert.Equal(ui.textTotalCash.text, ui.textCash.text);
		Assert.Equal(ui.textScore.text, ui.textGameOverScore.text);
		Assert.Equal(1, NumPlaysData.instance.numPlays);
		Assert.Equal(1, Logged("Analytics: runFinished"));
		Assert.Equal("interstitial", HeyzapAds.openAd);
		Assert.False(ui.panelRateUs.activeSelf);

		int cash = GameData.GetCash();
		Scenes.Game();
		Scenes.Run(5);
		Scenes.Crash();
		// A second run adds its total to the saved cash, and the day's play count reaches 2.
		Assert.Equal(cash + int.Parse(ui.textTotalCash.text), GameData.GetCash());
		Assert.Equal(2, GameData.GetNumPlaysToday());
	}

	[Theory]
	[InlineData(1, 30, true)]
	[InlineData(0, 30, false)]
	[InlineData(1, 10, false)]
	public void RateUsAsksOnTheSecondDayAfterTheSecondRunBeatingTodaysBest(int daysBefore, float secondRun, bool asked)
	{
		GameData.SetNumDaysPlayed(daysBefore);
		GameData.SetLastDayPlayed(daysBefore > 0 ? "yesterday" : "");
		GameData.SetBestDistanceToday(99999);
		Drive(20);
		Scenes.Crash();
		Assert.False(ui.panelRateUs.activeSelf);

		Scenes.Game();
		Scenes.Run(secondRun);
		// Zeroing the cooldown makes an interstitial due, so its absence shows the prompt took its
		// place.
		AdsInit.instance.adsCoolDown = 0;
		Scenes.Crash();
		Assert.Equal(asked, ui.panelRateUs.activeSelf);
		Assert.Equal(!asked, HeyzapAds.openAd == "interstitial");
	}
}
