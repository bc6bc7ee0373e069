// Stand-in for the Heyzap ad SDK, not its own code: the members that AdsManager calls, written from
// its callers. A fetched ad is ready after a short load; a shown ad stays open until the player closes
// it. Each ad type tells only its own display listener.
using UnityEngine;
using System.Collections.Generic;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		/// <summary>
		/// The stand-in's own: the type of the ad on screen, or null.
		/// </summary>
		public static string openAd;

		/// <summary>
		/// The stand-in's own: how long a fetched ad takes to load.
		/// </summary>
		public static float loadSeconds = 0.5f;

		internal static Dictionary<string, HZInterstitialAd.AdDisplayListener> listeners = new Dictionary<string, HZInterstitialAd.AdDisplayListener>();
		static Dictionary<string, float> readyAt = new Dictionary<string, float>();

		public static void Start(string publisherId, int options)
		{
			readyAt.Clear();
			Debug.Log("Heyzap: started for " + publisherId);
		}

		/// <summary>
		/// The stand-in's own: the player closes the open ad.
		/// </summary>
		public static void CloseAd()
		{
			if (openAd != null)
			{
				Debug.Log("Heyzap: " + openAd + " closed");
				Tell(openAd, "hide");
				openAd = null;
			}
		}

		internal static void Fetch(string type)
		{
			readyAt[type] = Time.time + loadSeconds;
			Debug.Log("Heyzap: fetching " + type);
		}

		internal static bool IsAvailable(string type)
		{
			return readyAt.ContainsKey(type) && Time.time >= readyAt[type];
		}

		internal static void Show(string type)
		{
			readyAt.Remove(type);
			openAd = type;
			Debug.Log("Heyzap: " + type + " shown");
			Tell(type, "show");
		}

		static void Tell(string type, string adState)
		{
			if (listeners.ContainsKey(type))
			{
				listeners[type](adState, "default");
			}
		}
	}

	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		public static void SetDisplayListener(AdDisplayListener listener)
		{
			HeyzapAds.listeners["interstitial"] = listener;
		}

		public static void Fetch()
		{
			HeyzapAds.Fetch("interstitial");
		}

		public static bool IsAvailable()
		{
			return HeyzapAds.IsAvailable("interstitial");
		}

		public static void Show()
		{
			HeyzapAds.Show("interstitial");
		}
	}

	public static class HZIncentivizedAd
	{
		public static void SetDisplayListener(HZInterstitialAd.AdDisplayListener listener)
		{
			HeyzapAds.listeners["incentivized"] = listener;
		}

		public static void Fetch()
		{
			HeyzapAds.Fetch("incentivized");
		}

		public static bool IsAvailable()
		{
			return HeyzapAds.IsAvailable("incentivized");
		}

		public static void Show()
		{
			HeyzapAds.Show("incentivized");
		}
	}
}
