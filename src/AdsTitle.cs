/*
 * When the shared ad cooldown has run out at scene start, resets it and requests an interstitial.
 */
using UnityEngine;

public class AdsTitle : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if (AdsInit.instance.adsCoolDown <= 0)
		{
		    AdsInit.instance.ResetAdsCoolDown();
		    AdsManager.ShowInterstitialAd();
		}
	}
}
