using UnityEngine;

/// <summary>
/// Build flags and the store, ad and link calls that the menus share. This is the Google Play,
/// free build: the full version comes only from a purchase.
/// </summary>
public static class Globals
{
	public static bool debug = false;
	public static bool isAmazonVersion = false;
	public static bool isPaidVersion = false;
	public static bool isShowingBannerAd = false;
	public static string androidDeveloperPortalPublicKey = "YOUR_ANDROID_PUBLIC_KEY";
	
	private static string fullVersionSku = "full_version";
	
	/// <summary>
	/// The stores answer through their events; a purchase or restore that holds the full-version
	/// SKU saves the full version.
	/// </summary>
	static Globals()
	{
		GoogleIAB.purchaseSucceededEvent += OnPurchased;
		GoogleIAB.queryInventorySucceededEvent += OnOwned;
		AmazonIAP.purchaseSuccessfulEvent += OnPurchased;
		AmazonIAP.purchaseUpdatesRequestSuccessfulEvent += OnOwned;
	}
	
	private static void OnPurchased(string sku)
	{
		if (sku == fullVersionSku)
		{
			ACPrefsManager.SetFullVersion(true);
		}
	}
	
	private static void OnOwned(string[] skus)
	{
		foreach (string sku in skus)
		{
			OnPurchased(sku);
		}
	}
	
	public static string[] GetSkus()
	{
		return new string[] { fullVersionSku };
	}
	
	public static void BuyFullVersion()
	{
		if (isAmazonVersion) {
			AmazonIAP.initiatePurchaseRequest(fullVersionSku);
		} else {
			GoogleIAB.purchaseProduct(fullVersionSku);
		}
	}
	
	public static bool CanRestorePurchases()
	{
		return !isPaidVersion && !ACPrefsManager.GetFullVersion();
	}
	
	public static void RestorePurchases()
	{
		if (isAmazonVersion) {
			AmazonIAP.initiatePurchaseUpdatesRequest();
		} else {
			GoogleIAB.queryInventory(GetSkus());
		}
	}
	
	/// <summary>
	/// Once ads are removed no banner is shown, whichever button asks.
	/// </summary>
	public static void showAds()
	{
		if (ACPrefsManager.GetRemoveAds())
		{
			return;
		}
		if (isAmazonVersion) {
			EasyAmazonAdsManager.ShowBanner();
		} else {
			AdMobAndroid.createBanner();
		}
		isShowingBannerAd = true;
	}
	
	public static void hideAds()
	{
		if (isAmazonVersion) {
			EasyAmazonAdsManager.HideBanner();
		} else {
			AdMobAndroid.destroyBanner();
		}
		isShowingBannerAd = false;
	}
	
	public static void showFullScreenAd()
	{
		if (isAmazonVersion) {
			EasyAmazonAdsManager.ShowInterstitial();
		} else {
			AdMobAndroid.displayInterstitial();
		}
	}
	
	/// <summary>
	/// The Amazon build always links to the Amazon store; other builds link by platform.
	/// </summary>
	public static void OpenURL(string amazonURL, string googlePlayURL, string iPhoneURL, string osxURL, string win8URL, string defaultURL)
	{
		string url = defaultURL;
		if (isAmazonVersion)
		{
			url = amazonURL;
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			url = googlePlayURL;
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			url = iPhoneURL;
		}
		else if (Application.platform == RuntimePlatform.OSXPlayer)
		{
			url = osxURL;
		}
		else if (Application.platform == RuntimePlatform.MetroPlayerX86 || Application.platform == RuntimePlatform.MetroPlayerX64 || Application.platform == RuntimePlatform.MetroPlayerARM)
		{
			url = win8URL;
		}
		Application.OpenURL(url);
	}
	
	/// <summary>
	/// Shows a tutorial the first time its key comes, and every time force is true.
	/// </summary>
	public static void ShowTutorial(string key, string header, string content, bool force)
	{
		string shownKey = "tutorial_" + key;
		if (force || PlayerPrefs.GetInt(shownKey, 0) == 0)
		{
			PlayerPrefs.SetInt(shownKey, 1);
			EtceteraAndroid.showAlert(header, content, "OK");
		}
	}
}
