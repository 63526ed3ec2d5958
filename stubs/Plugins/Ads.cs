// Stand-ins for the AdMob and Amazon ads plug-ins: they log what they are asked to show; no ad
// network is reached.
using UnityEngine;

public static class AdMobAndroid
{
	public static void init(string publisherId) { Debug.Log("AdMobAndroid: init"); }
	public static void requestInterstital(string interstitialUnitId) { Debug.Log("AdMobAndroid: interstitial requested"); }
	public static void createBanner() { Debug.Log("AdMobAndroid: banner shown"); }
	public static void destroyBanner() { Debug.Log("AdMobAndroid: banner removed"); }
	public static void displayInterstitial() { Debug.Log("AdMobAndroid: interstitial shown"); }
}

public enum AmazonBannerSize { SMARTBANNER }

public enum AmazonBannerPlacement { BANNER_TOP_LEFT }

public static class EasyAmazonAdsManager
{
	public static void Init(string appKey, AmazonBannerSize size, AmazonBannerPlacement placement, bool testing, bool logging)
	{
		Debug.Log("EasyAmazonAdsManager: init " + size + " " + placement);
	}

	public static void ShowBanner() { Debug.Log("EasyAmazonAdsManager: banner shown"); }
	public static void HideBanner() { Debug.Log("EasyAmazonAdsManager: banner removed"); }
	public static void ShowInterstitial() { Debug.Log("EasyAmazonAdsManager: interstitial shown"); }
}

// The Amazon ads plug-in's component that keeps its ad view over the screen.
public class ScreenProtector : MonoBehaviour { }
