/*
 * Shows a loading screen for the level saved under "selectedLevel" and loads its scene once that
 * level is ready. Levels up to totalBundledLevels count as built in and wait on streaming
 * progress. Higher levels are fetched by the LoadLevel coroutine, which reads a version number
 * from a text file and then downloads or reuses a cached asset bundle of that version. Update
 * polls each frame and loads the scene by name once either source is ready.
 */
using UnityEngine;
using System.Collections;

public class LoadSelectedLevel : MonoBehaviour
{
    private bool isRunning = false;
    private AssetBundle levelBundle;
    private int selectedLevel;
    private string levelName;
	private string levelURLName;
    private UILabel label;
    /// <summary>
    /// Levels 1 to 9 are treated as built in, and level 10 and up are downloaded.
    /// </summary>
    private int totalBundledLevels = 9;

    public void OnEnable()
    {
        isRunning = true;
        label = this.gameObject.GetComponentInChildren<UILabel>();
        selectedLevel = PlayerPrefs.GetInt("selectedLevel", 1);
        levelName = "Level " + selectedLevel;
        levelURLName = "Level" + selectedLevel;
		
		if (!ACPrefsManager.GetRemoveFullAds()) {
			Globals.showFullScreenAd();
		}
		
        if (selectedLevel > totalBundledLevels) {
            label.text = "DOWNLOADING...";
            StartCoroutine("LoadLevel");
        } else {
            label.text = "LOADING...";
        }
    }
	
	public void OnDisable()
	{
		isRunning = false;
		
		
		if (!ACPrefsManager.GetRemoveFullAds()) {
			Globals.hideAds();
		}
	}

    public void Update()
    {
        if (isRunning && ((selectedLevel <= totalBundledLevels && Application.GetStreamProgressForLevel(selectedLevel) == 1f) || levelBundle != null))
        {
            // Cleared first so that later frames do not request the load again.
            isRunning = false;
            Debug.Log("Attempting to trigger the load!");
            Globals.hideAds();
            Time.timeScale = 1f;
            Application.LoadLevel(levelName);
        }
    }

    public IEnumerator LoadLevel()
    {
        string baseURL = "https://www.levels.example/levels/";
        baseURL += "Android/";

        string versionURL = baseURL + levelURLName + ".txt";

        WWW versionWWW = new WWW(versionURL);
        yield return versionWWW;

        if (versionWWW.error != null)
        {
            Debug.LogError(versionWWW.error);
            label.text = "CAN'T DOWNLOAD. EXIT GAME AND RETRY.";
            yield break;
        }

        // The version passed to LoadFromCacheOrDownload decides whether a bundle already cached
        // under that version can be reused.
        int version = int.Parse(versionWWW.text);

        string url = baseURL + levelURLName + ".unity3d";
        Debug.Log("Downloading level from " + url);
        WWW www = WWW.LoadFromCacheOrDownload(url, version);

        yield return www;

        if (www.error != null)
        {
            Debug.LogError(www.error);
            label.text = "CAN'T DOWNLOAD. EXIT GAME AND RETRY.";
            yield break;
        }
        else
        {
            levelBundle = www.assetBundle;
            label.text = "LOADING...";
        }
    }
}
