using UnityEngine;

/// <summary>
/// Shows the banner ad a tenth of a second after enable, unless one is already showing.
/// </summary>
public class ShowAdsOnEnable : MonoBehaviour
{
    public void OnEnable()
    {
        Invoke("ShowAds", 0.1f);
    }

    public void ShowAds()
    {
        if (!Globals.isShowingBannerAd) {
            Globals.showAds();
        }
    }
}
