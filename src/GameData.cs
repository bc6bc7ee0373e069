/*
 * Keeps no state of its own: each getter reads PlayerPrefs when called and each setter writes it
 * at once, and a key never written returns the default given beside it. NumPlaysData uses the day
 * and play counters to start each new day from zero. MusicSoundManager reads the sound switch and
 * the volume when it starts.
 */
using UnityEngine;

/// <summary>
/// The player's saved settings, cash, plays and ads cool-down, one PlayerPrefs key a value, with the
/// defaults that a new player gets.
/// </summary>
public static class GameData
{
	/// <summary>
	/// The length of the ads cool-down, in seconds.
	/// </summary>
	const float adsCooldownLength = 120.0f;

	public static bool GetNoAds()
	{
		// Flags are stored as ints, and only a stored 1 reads as true, so a stored 2 reads as
		// false.
		return PlayerPrefs.GetInt("NoAds", 0) == 1;
	}

	public static void ResetAdsCooldown()
	{
		// Puts the stored value back to the full 120 seconds.
		PlayerPrefs.SetFloat("AdsCooldown", adsCooldownLength);
	}

	public static float GetAdsCooldown()
	{
		// A player with nothing stored gets the full 120 seconds, the same value a reset writes.
		return PlayerPrefs.GetFloat("AdsCooldown", adsCooldownLength);
	}

	public static bool GetSound()
	{
		// Sound is on by default; any stored int other than 1 turns it off.
		return PlayerPrefs.GetInt("Sound", 1) == 1;
	}

	public static float GetSoundVolume()
	{
		return PlayerPrefs.GetFloat("SoundVolume", 1.0f);
	}

	public static int GetCash()
	{
		return PlayerPrefs.GetInt("Cash", 0);
	}

	public static void SetCash(int cash)
	{
		PlayerPrefs.SetInt("Cash", cash);
	}

	public static int GetNumPlaysToday()
	{
		return PlayerPrefs.GetInt("NumPlaysToday", 0);
	}

	public static void SetNumPlaysToday(int numPlays)
	{
		PlayerPrefs.SetInt("NumPlaysToday", numPlays);
	}

	public static int GetNumDaysPlayed()
	{
		return PlayerPrefs.GetInt("NumDaysPlayed", 0);
	}

	public static void SetNumDaysPlayed(int numDays)
	{
		PlayerPrefs.SetInt("NumDaysPlayed", numDays);
	}

	public static string GetLastDayPlayed()
	{
		// The empty default never equals a "yyyy-MM-dd" date, so NumPlaysData counts a first
		// launch as a new day.
		return PlayerPrefs.GetString("LastDayPlayed", "");
	}

	public static void SetLastDayPlayed(string day)
	{
		PlayerPrefs.SetString("LastDayPlayed", day);
	}

	public static bool GetShowRateUsDialog()
	{
		// The dialog stays enabled until some value other than 1 is stored.
		return PlayerPrefs.GetInt("ShowRateUsDialog", 1) == 1;
	}

	public static float GetBestDistanceToday()
	{
		return PlayerPrefs.GetFloat("BestDistanceToday", 0);
	}

	public static void SetBestDistanceToday(float distance)
	{
		PlayerPrefs.SetFloat("BestDistanceToday", distance);
	}
}
