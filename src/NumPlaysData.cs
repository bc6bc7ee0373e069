using UnityEngine;

/// <summary>
/// Persistent count of today's plays and of the days played, kept across scenes; later copies destroy
/// themselves.
/// </summary>
public class NumPlaysData : MonoBehaviour
{
	public static NumPlaysData instance;

	[HideInInspector]
	public int numPlays;

	[HideInInspector]
	public int numDays;

	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);

		string today = System.DateTime.Today.ToString("yyyy-MM-dd");
		numDays = GameData.GetNumDaysPlayed();

		// The first launch of a day counts one more day and starts today's plays and best distance
		// from zero.
		if (GameData.GetLastDayPlayed() != today)
		{
			numDays++;
			GameData.SetNumDaysPlayed(numDays);
			GameData.SetLastDayPlayed(today);
			GameData.SetNumPlaysToday(0);
			GameData.SetBestDistanceToday(0);
		}

		numPlays = GameData.GetNumPlaysToday();
	}
}
