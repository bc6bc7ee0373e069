using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

/// <summary>
/// Persistent sender of the game's analytics events, kept across scenes; later copies destroy
/// themselves.
/// </summary>
public class AnalyticsIntegration : MonoBehaviour
{
	public static AnalyticsIntegration instance;

	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void EventRunFinished(float distanceKm, int score, int overtakes, int cash)
	{
		Analytics.CustomEvent("runFinished", new Dictionary<string, object>
		{
			{ "distanceKm", distanceKm },
			{ "score", score },
			{ "overtakes", overtakes },
			{ "cash", cash }
		});
	}
}
