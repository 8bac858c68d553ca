// Stand-ins for the ad service (not the service): each call prints what was asked; no ad is
// shown, nothing is rewarded or paid.
using UnityEngine;

public class AdsControl : MonoBehaviour
{
	public void showAds()
	{
		print("ads: a video ad was asked for; none is shown");
	}

	public void RequestRewardBasedVideo()
	{
		print("ads: a rewarded video was asked for; none is shown and nothing is rewarded");
	}
}

public class GoogleAdsDemo : MonoBehaviour
{
	public void ShowIn()
	{
		print("ads: an interstitial was asked for; none is shown");
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript _adMob;

	void Awake()
	{
		_adMob = this;
	}

	public void RequestInterstitial()
	{
		print("ads: an interstitial was requested; none is loaded");
	}
}
