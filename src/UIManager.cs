/*
 * Only writes label text and activates panels, and keeps no run state, so callers pass in every
 * figure to show. Awake stores whichever UIManager woke last as instance, which other scripts use.
 * Nothing here deactivates a panel, so a shown panel stays up until the scene is loaded again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD, the broken glass, the game-over window and the rate-us dialog; labels and panels are set
/// in the inspector.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager instance;

	public Text textScore;
	public Text textHighSpeedTime;
	public Text textCloseCallCombo;
	public Text textCloseCall;

	public GameObject panelBrokenGlass;
	public GameObject panelGameOver;
	public GameObject panelRateUs;

	public Text textGameOverScore;
	public Text textGameOverDistance;
	public Text textGameOverCloseCalls;
	public Text textGameOverHighSpeedTime;
	public Text textDistanceCash;
	public Text textCloseCallCash;
	public Text textSpeedCash;
	public Text textTotalCash;
	public Text textCash;

	void Awake()
	{
		instance = this;
	}

	public void UpdateHighSpeedTime(float time)
	{
		// Shows one decimal place, so 12.34 appears as 12.3.
		textHighSpeedTime.text = time.ToString("0.0");
	}

	public void UpdateScore(float score)
	{
		// Rounds to the nearest whole point, so a score of 99.6 shows as 100.
		textScore.text = Mathf.RoundToInt(score).ToString();
	}

	public void UpdateCloseCallCombo(int combo)
	{
		textCloseCallCombo.text = "x" + combo;
	}

	public void UpdateCloseCall(int points)
	{
		textCloseCall.text = "+" + points;
	}

	public void ShowBrokenGlass()
	{
		panelBrokenGlass.SetActive(true);
	}

	/// <summary>
	/// Every label is filled before the window is activated, so the window never appears with old
	/// values. Distance is rounded and given an " m" suffix, and the high-speed time keeps one
	/// decimal place plus " s".
	/// </summary>
	public void ShowGameOverWindow(float score, float distance, int totalCloseCalls, float totalTimeOnHighSpeed, int distanceCash, int closeCallCash, int speedCash, int totalCash, int cash)
	{
		textGameOverScore.text = Mathf.RoundToInt(score).ToString();
		textGameOverDistance.text = Mathf.RoundToInt(distance) + " m";
		textGameOverCloseCalls.text = totalCloseCalls.ToString();
		textGameOverHighSpeedTime.text = totalTimeOnHighSpeed.ToString("0.0") + " s";
		textDistanceCash.text = distanceCash.ToString();
		textCloseCallCash.text = closeCallCash.ToString();
		textSpeedCash.text = speedCash.ToString();
		textTotalCash.text = totalCash.ToString();
		textCash.text = cash.ToString();
		panelGameOver.SetActive(true);
	}

	public void ShowRateUsDialog()
	{
		panelRateUs.SetActive(true);
	}
}
