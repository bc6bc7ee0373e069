/*
 * Scores a run from the player car's forward speed, tracks time spent above a high-speed threshold
 * and streaks of close calls, and pushes these to the UI. Update does its work every tenth frame
 * while playing; AddCloseCall is called from outside when a car is passed. SetGameOver, called
 * from the road generator's crash check, waits briefly, turns the run into cash, reports results,
 * and may show a rate dialog or an interstitial ad. The achievement checks unlock platform
 * achievements when values fall inside fixed bands.
 */
using UnityEngine;
using System.Collections;

public class ScoreManager : MonoBehaviour
{
	public static ScoreManager instance;

	CarControl playerControl;

	float speed;
	float score;
	float timeOnHighSpeed;
	float totalTimeOnHighSpeed;
	/// <summary>
	/// Current streak of close calls; reset when the close-call timer runs out or the sampled speed
	/// drops below highSpeed.
	/// </summary>
	int closeCallCombo;
	float closeCallTimer;
	int totalCloseCalls;
	
	/// <summary>
	/// Counts frames so that scoring runs on every tenth one.
	/// </summary>
	int frames;

    int speedInKmH;

	/*速度最小值～易超速范围～超速区范围*/
	float minSpeedToScore = 50.0f; 
	float highSpeed = 100.0f;
	
	int closeCallPoints = 100; //超车奖励分
	int maxCloseCallPoints = 2500; 
	
	float closeCallMaxTime = 5.0f; //超车连击最大时间
	
	void Awake()
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		playerControl = CarControl.instance;
		
		// Thresholds are written in km/h and divided by 3.6 into metres per second: 50 becomes
		// about 13.9 and 100 about 27.8.
		minSpeedToScore = minSpeedToScore/3.6f;
		highSpeed = highSpeed/3.6f;
	}


	//进程速度、加分、超速时间、超车规则
	// Update is called once per frame
	void Update ()
	{
        if (GameController.instance.gameState == GameController.GameState.Playing)
		{
    
            frames++;
            if (frames >= 10)
            {
                frames = 0;
                //进程速度
                speed = playerControl.speed.z;

                CheckUnlockSpeedAchievement(speed);

                //游戏进行时游戏加分
                if (speed >= minSpeedToScore)
                {
                    // E.g. speed 30 adds 0.5 + 15 = 15.5 per update, plus 30 - 27.8, about 2.2,
                    // below while above highSpeed.
                    score += 0.5f + (speed / 2f);
                }
                

                //超速区域
                if (speed >= highSpeed)
                {
                    // Only the current frame's delta is known, so it is multiplied by 10 to
                    // approximate the time since the last update.
                    timeOnHighSpeed += Time.deltaTime * 10; //计算超速区持续时间
                    totalTimeOnHighSpeed += Time.deltaTime * 10;
                    score += speed - highSpeed;
                }
                else
                {

                    timeOnHighSpeed = 0; //不在超速区时、超速时间归0

                    closeCallCombo = 0; //中止超车连击

                }

                //超车连击规则
                if (closeCallTimer > 0)
                {
                    // Counts down the 5 second window set by AddCloseCall, in the same ten-frame
                    // steps.
                    closeCallTimer -= Time.deltaTime * 10; //倒计时超车定时器
                }
                else
                {
                    closeCallCombo = 0;
                }

                UIManager.instance.UpdateHighSpeedTime(timeOnHighSpeed);
                UIManager.instance.UpdateScore(score);	 //正在游戏中时、玩家分数更新
                UIManager.instance.UpdateCloseCallCombo(closeCallCombo);//超车连击更新

				CheckUnlockScoreAchievement(score);
            }

		}
	}

	public void AddCloseCall() //在超速区超车时得分
	{
		// Close calls only count while the last sampled speed is at or above highSpeed; that speed
		// is refreshed only every tenth frame.
		if (speed >= highSpeed)
		{
			closeCallTimer = closeCallMaxTime; //重置超车定时器

			closeCallCombo++; //超车连击数和总超车次数+1
			totalCloseCalls++;
			
			// E.g. the third close call in a streak gives 3 * 100 = 300; from the 25th in a streak
			// on, the cap of 2500 applies.
			int points = closeCallCombo * closeCallPoints;  //超车分数为连击数与每次分数的乘积
			if (points > maxCloseCallPoints)
			{
				points = maxCloseCallPoints;					//控制获取的分数最大值
			}
			
			UIManager.instance.UpdateCloseCall(points);
			score += points;  					//玩家得分添加超车分数

			CheckUnlockOvertakeAchievement();
		}
	}
	
	public void SetGameOver()
	{
		UIManager.instance.ShowBrokenGlass();
		
		StartCoroutine(ShowGameOverWindow());
	}
	
	IEnumerator ShowGameOverWindow()
	{
		// Waits about 0.8 seconds of game time, summed from per-frame deltas, before showing the
		// window.
		float timer = 0.8f;
		while(timer >= 0)
		{
			timer -= Time.deltaTime;
			yield return 0;
		}
		
		ShowGameOver();
	}
	
	void ShowGameOver()
	{
		//  calc game stats
		float distance = playerControl.transform.position.z;
		// E.g. distance 1234 gives 247 cash, 12 close calls give 120 and 12 seconds at high speed
		// give 60, for 427 in total.
		int distanceCash = Mathf.RoundToInt(distance * 0.2f);
		
		int closeCallCash = totalCloseCalls * 10;
		
		int speedCash = Mathf.RoundToInt(totalTimeOnHighSpeed / 0.2f);
		
		int totalCash = distanceCash + closeCallCash + speedCash;

		// The earned cash is added to the stored balance and saved before the window shows the new
		// total.
		int cash = GameData.GetCash();
		cash += totalCash;
		GameData.SetCash(cash);
		////  display game over window
		UIManager.instance.ShowGameOverWindow(score, distance, totalCloseCalls, totalTimeOnHighSpeed, distanceCash, closeCallCash, speedCash, totalCash, cash);
		
		
		GameServicesManager.ReportHighScore(score);
		GameServicesManager.ReportMaxDistance(distance);
		GameServicesManager.ReportMaxOvertakes(totalCloseCalls);
		
		
		// When the rate dialog is shown it takes the place of the ad for this run.
		bool canShowAd = true;
		NumPlaysData.instance.numPlays ++;
		GameData.SetNumPlaysToday(NumPlaysData.instance.numPlays);
		
		if (GameData.GetShowRateUsDialog() == true)
		{
			float lastBestDist = GameData.GetBestDistanceToday();
			if (distance > lastBestDist)
			{
				GameData.SetBestDistanceToday(distance);
				
				// Shown only when the dialog flag is set, today's best distance is beaten, and
				// both play count and day count are at least 2.
				if (NumPlaysData.instance.numPlays >= 2 && NumPlaysData.instance.numDays >= 2)
				{
					UIManager.instance.ShowRateUsDialog();
					canShowAd = false;
				}
			}
		}
		
		// Needs an expired cooldown; the cooldown is reset even if ShowInterstitialAd shows
		// nothing.
		if (AdsInit.instance.adsCoolDown <= 0 && canShowAd)
		{
            AdsManager.ShowInterstitialAd();
            AdsInit.instance.ResetAdsCoolDown();
		}
			
		// Distance is passed divided by 1000 and the score rounded to an integer.
		AnalyticsIntegration.instance.EventRunFinished(distance/1000f, Mathf.RoundToInt(score), totalCloseCalls, totalCash);
	}

	public void CheckUnlockOvertakeAchievement()
	{
		// Each band is two counts wide because this runs on every close call, so e.g. totals 5 and
		// 6 both unlock the five-overtake achievement.
		if (totalCloseCalls >= 1 && totalCloseCalls < 3)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_OVERTAKES_1");
		}
		else if (totalCloseCalls >= 5 && totalCloseCalls < 7)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_OVERTAKES_5");
		}
		else if (totalCloseCalls >= 10 && totalCloseCalls < 12)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_OVERTAKES_10");
		}
		else if (totalCloseCalls >= 25 && totalCloseCalls < 27)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_OVERTAKES_25");
		}
		else if (totalCloseCalls >= 50 && totalCloseCalls < 52)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_OVERTAKES_50");
		}
	}

	public void CheckUnlockSpeedAchievement(float speed)
	{
        // Converts back to km/h for the bands; since this runs every tenth frame, a speed must be
        // sampled inside a band to unlock it.
        speedInKmH = Mathf.RoundToInt(speed * 3.6f);

		if(speedInKmH >= 120 && speedInKmH < 130)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SPEEDING_120");
		}
		else if(speedInKmH >= 140 && speedInKmH < 150)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SPEEDING_140");
		}
		else if(speedInKmH >= 160 && speedInKmH < 170)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SPEEDING_160");
		}
		else if(speedInKmH >= 180 && speedInKmH < 190)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SPEEDING_180");		
		}
		else if(speedInKmH >= 200 && speedInKmH < 220)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SPEEDING_200");		
		}
		else if(speedInKmH >= 220 && speedInKmH < 240)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SPEEDING_220");		
		}
	}

	public void CheckUnlockScoreAchievement(float score)
	{
		// Bounds are strict, so a score of exactly 10000 or 15000 unlocks nothing in the first
		// band.
		if(score > 10000 && score < 15000)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SCORE_10K");
		}
		else if(score > 25000 && score < 35000)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SCORE_25K");
		}
		else if(score > 50000 && score < 60000)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SCORE_50K");
		}
		else if(score > 100000 && score < 110000)
		{
			GameServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SCORE_100K");
		}
	}

}
