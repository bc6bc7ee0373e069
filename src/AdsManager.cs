using UnityEngine;
using Heyzap;

/// <summary>
/// Ads manager.
/// Ads control command method
/// 管理必要广告<br>
/// 控制展示等相关的命令控件<br>
/// </summary>
public static class AdsManager
{
	/// <summary>
	/// The is started.
	/// </summary>
	public static bool isStarted = false;

	/// <summary>
	/// The no ads purchased.
	/// 不需要广告标志位
	/// </summary>
	public static bool noAdsPurchased = false;
	
	/// <summary>
	/// The ad listener.
	/// 广告事件监听
	/// </summary>
	private static HZInterstitialAd.AdDisplayListener adListener;	
	
	/// <summary>
	/// Starter of ad
	/// send the app id to all the ads
	/// 根据ad类型发送app id连接广告<br>
	/// </summary>
	public static void Start()
	{				
		// Ad SDK errors are logged and swallowed so ads never break game flow.
		try
		{		
			// The no-ads flag is read on every Start call, even when the SDK is already started.
			noAdsPurchased = GameData.GetNoAds();		
			// Without network the SDK is not started, and every later Fetch or Show does nothing
			// until Start succeeds.
			if (!isStarted && Application.internetReachability !=  NetworkReachability.NotReachable)
			{
				HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			
				isStarted = true;	
			    		
				// Reacts to these state strings from Heyzap; failing or finishing restores audio
				// like hiding does.
				adListener = (string adState, string adTag) => { AdListener(adState, adTag);};
				HZInterstitialAd.SetDisplayListener(adListener);
				HZIncentivizedAd.SetDisplayListener(adListener);
				
				Fetch();			
			}
		} 
		catch (System.Exception e) 
		{
			Debug.Log("fail start ads : " + e);
		}
	}	
	
	/// <summary>
	/// Ads the listener.
	/// if ad show, music and sound pause<br>
	/// is ad hide, music and sound play<br>
	/// 广告监听方法<br>
	/// </summary>
	/// <param name='adState'>
	/// If set to <c>true</c> ad state.
	/// </param>
	/// <param name='adTag'>
	/// If set to <c>true</c> ad tag.
	/// </param>
	private static void AdListener(string adState, string adTag)
	{		
		// insert code to pause your game here! This method fires when ads are displayed to show!
		if (adState.Equals("show") || adState.Equals("audio_starting"))
		{
			// MusicSoundManager.instance must exist; the player sound is optional because it lives
			// only in game scenes.
			MusicSoundManager.instance.Pause();
			if (PlayerSoundManager.instance != null)
			{
				PlayerSoundManager.instance.Pause();	
			}	
		}
		
		// insert code to unpause your game here! This method fires when ads are hidden after being shown.
		else if (adState.Equals("hide") || adState.Equals("audio_finished") || adState.Equals("failed"))
		{
            MusicSoundManager.instance.Play();
            if (PlayerSoundManager.instance != null)
			{
				PlayerSoundManager.instance.Play();	
			}
			
			// Fetching after each hide keeps the next interstitial preloaded.
			Fetch(); // 当广告展现之后，继续获取下一个将要展现的ad
		}
	}

	/// <summary>
	/// Fetch this instance.
	/// check for have ads and load the ads for user, Contain several networks
	/// 当用户有广告时，把广告加载<br>
	/// 下步操作需要手动预加载广告，才能展现Ads<br>
	/// 参考： 官方API<br>
	/// </summary>
	public static void Fetch()
	{						
		try
		{		
			if (isStarted && Application.internetReachability !=  NetworkReachability.NotReachable)
			{
				HZInterstitialAd.Fetch();	
			}
		} 
		catch (System.Exception e) 
		{
			Debug.Log("fail fetch ads : " + e);
		}				
	}

	/// <summary>
	/// Fetch the incentivized ad.
	/// </summary>
	public static void FetchIncentivizedAd()
	{						
		try
		{		
			if (isStarted && Application.internetReachability !=  NetworkReachability.NotReachable)
			{
				HZIncentivizedAd.Fetch();	
			}
		} 
		catch (System.Exception e) 
		{
			Debug.Log("fail fetch Incentivized Ad: " + e);
		}				
	}
	
	
	/// <summary>
	/// Shows the interstitial ad.
	/// </summary>
	public static void ShowInterstitialAd()
	{			
		try
		{		
			// The no-ads purchase blocks interstitials only; incentivized ads still show.
			if (isStarted && !noAdsPurchased && Application.internetReachability !=  NetworkReachability.NotReachable
			    && HZInterstitialAd.IsAvailable())
			{
				HZInterstitialAd.Show();	
				Fetch();			
			}
		} 
		catch (System.Exception e) 
		{
			Debug.Log("fail show intarstitial ad : " + e);
		}
	}
	
	
	/// <summary>
	/// Shows the incentivized ad.
	/// </summary>
	public static void ShowIncentivizedAd()
	{		
		try
		{		
			
			if (isStarted && Application.internetReachability !=  NetworkReachability.NotReachable
			    && HZIncentivizedAd.IsAvailable())
			{
				HZIncentivizedAd.Show();	
				
				// music
				MusicSoundManager.instance.Pause();
				// Audio is paused here directly, while resuming relies on the shared display
				// listener.
				if (PlayerSoundManager.instance != null)
				{
					PlayerSoundManager.instance.Pause();	
				}
			}
		} 
		catch (System.Exception e) 
		{
			Debug.Log("fail show Incentivized ad : " + e);
		}		
	}
	
	/// <summary>
	/// Determines whether this instance is interstitial ad available.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is interstitial ad available; otherwise, <c>false</c>.
	/// </returns>
	public static bool IsInterstitialAdAvailable()
	{
		return HZInterstitialAd.IsAvailable();
	}
}
