using UnityEngine;
using System.Collections;

/// <summary>
/// Ads init, control display Ext.. <br>
/// get update<br>
/// 控制广告展示等<br>
/// </summary>
public class AdsInit : MonoBehaviour
{
	/// <summary>
	/// The ads init.
	/// </summary>
	public static AdsInit instance;
	
	/// <summary>
	/// The ad showed.
	/// </summary>
	[HideInInspector]
	public bool adShowed;
	
	/// <summary>
	/// The ads cool down.
	/// </summary>
	[HideInInspector]
	public float adsCoolDown = 60.0f;
	
	
	/// <summary>
	/// init ads
	/// 广告初始化<br>
	/// </summary>
	void Awake()
	{
		// One instance persists across scene loads; the cool-down keeps counting down through
		// scene changes.
		if (instance != null && instance != this) 
		{
			Destroy(gameObject);
			return;
		}	

		instance = this;
		DontDestroyOnLoad(gameObject);
		
		AdsManager.Start();

		if (Application.internetReachability != NetworkReachability.NotReachable)
		{			
			// The first ad is tried only when the network is reachable at startup.
			StartCoroutine(ShowFirstAd ());	
		}
	}
		
	
	/// <summary>
	/// Update the ads cool down.
	/// 广告冷却
	/// </summary>
	void Update()
	{
		// Goes negative and keeps falling; callers check only for values <= 0.
		adsCoolDown -= Time.deltaTime;
	}


	/// <summary>
	/// Shows the first ad ; wait for ad is ready
	/// 展示广告- 跳过
	/// </summary>
	IEnumerator ShowFirstAd()
	{
		float timer = 2.0f;
		// Polls every 0.1 s and gives up after about 2 s, so only an ad ready soon after launch is
		// shown.
		while(!adShowed)
		{	
			timer -= 0.1f;
			if (AdsManager.IsInterstitialAdAvailable())
			{
				AdsManager.ShowInterstitialAd();
				adShowed = true;
				yield return 0;
			}
			else
			{	
				if (timer <= 0)
				{
					adShowed = true;
					yield return 0;
				}
				yield return new WaitForSeconds(0.1f);				
			}
		}
	}
	
	/// <summary>
	/// Resets the ads cool down.
	/// 重置广告冷却
	/// </summary>
	public void ResetAdsCoolDown()
	{
		GameData.ResetAdsCooldown();
		// The new length comes from GameData, not the 60 s default on the field.
		adsCoolDown = GameData.GetAdsCooldown();
	}
}
