// Stand-in for the AdMob ad service that the game calls: no ad is fetched or shown. Each call prints
// the ad it stands for, and a rewarded video counts as watched to its end.
using UnityEngine;

public class AdMob : MonoBehaviour
{
	public delegate void RewardedVideoEvent();
	public static event RewardedVideoEvent OnRewardedVideoShown;

	public static AdMob Instance;
	public bool useRewardBasedVideo = true;

	void Awake()
	{
		Instance = this;
	}

	public void ReloadNormalBanner()
	{
		Debug.Log("banner ad reloaded");
	}

	public void ShowInterstitialBanner()
	{
		Debug.Log("interstitial ad shown");
	}

	public void ShowVideoBanner()
	{
		Debug.Log("rewarded video shown");
		if (OnRewardedVideoShown != null)
		{
			OnRewardedVideoShown();
		}
	}
}
