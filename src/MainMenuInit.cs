/*
 * Sets up the main menu. Start restores the saved quality level, turns off portrait autorotation
 * and resets stats. The first Update call runs Init once, which starts store billing, a review
 * prompt and analytics, and, unless ads were removed, the ad network for the Amazon or Google
 * build. Update also quits on the escape key, which Android's back button sends.
 */
using UnityEngine;

public class MainMenuInit : MonoBehaviour
{
    private bool initialized = false;
    public bool enableGameCenter = true;
	
    void OnApplicationPause(bool paused)
    {
        var skinned = FindObjectsOfType(typeof(SkinnedMeshRenderer));
        foreach (SkinnedMeshRenderer skinMeshRender in skinned)
        {
            // Each array is read and written straight back to the same shared mesh whenever the
            // app pauses or resumes.
            skinMeshRender.sharedMesh.vertices = skinMeshRender.sharedMesh.vertices;
            skinMeshRender.sharedMesh.colors = skinMeshRender.sharedMesh.colors;
            skinMeshRender.sharedMesh.colors32 = skinMeshRender.sharedMesh.colors32;
            skinMeshRender.sharedMesh.uv = skinMeshRender.sharedMesh.uv;
        }
    }
    
    public void Start()
    {
        Time.timeScale = 1f;

        if (Globals.debug)
        {
            Debug.LogWarning("Debug mode is on! Turn this off before submitting: Globals.cs");
        }
        if (ACPrefsManager.IsDebugMode())
        {
            Debug.LogWarning("Debug mode is on! Turn this off before submitting: ACPrefsManager.cs");
        }
        
        // Saved values 1, 2 and 3 map to quality levels 0, 3 and 4, matching what SetQuality
        // stores; any other value, including an unset key, leaves the current level.
        if (PlayerPrefs.GetInt("Quality") == 1)
        {
            QualitySettings.SetQualityLevel(0);
        }
        else if (PlayerPrefs.GetInt("Quality") == 2)
        {
            QualitySettings.SetQualityLevel(3);
        }
        else if (PlayerPrefs.GetInt("Quality") == 3)
        {
            QualitySettings.SetQualityLevel(4);
        }

        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;

        AllStatsManager.Reset();
    }

    void Init()
    {
        // Zero hides the OnClickGameCenter buttons, because they read this key with a default of
        // 1.
        PlayerPrefs.SetInt("enableGameCenter", 0);
		
		if (Globals.isAmazonVersion) {
			AmazonIAP.initiateItemDataRequest (Globals.GetSkus());
		} else {
			GoogleIAB.init( Globals.androidDeveloperPortalPublicKey );
		}

        EtceteraAndroid.askForReview (3, 1, 1, "Please Review Our Game!", "Please let us know what you think of our game!", Globals.isAmazonVersion);
		
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", false, false);
		
		if (!ACPrefsManager.GetRemoveAds()) {
			// about ads
			if (Globals.isAmazonVersion) {
				string appKey = "YOUR_AMAZON_APP_KEY";
				EasyAmazonAdsManager.Init (appKey, AmazonBannerSize.SMARTBANNER, AmazonBannerPlacement.BANNER_TOP_LEFT, false, false);
				GameObject go = new GameObject( "EasyAmazon" );
				DontDestroyOnLoad(go);
				go.AddComponent<ScreenProtector>();	
			} else {
				AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
				AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_ID");
			}
		}
    }

    public void Update()
    {
        if (Input.GetKeyUp("escape"))
        {
            Application.Quit();
        }

        if (!initialized) {
            initialized = true;
            Init();
        }
	}
}
