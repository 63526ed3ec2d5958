using UnityEngine;

/// <summary>
/// The saved career and level scores and the full-version flag, kept in PlayerPrefs.
/// </summary>
public static class ACPrefsManager
{
	public static bool debug = false;
	
	public static bool IsDebugMode()
	{
		return debug;
	}
	
	public static int GetScore()
	{
		return PlayerPrefs.GetInt("score", 0);
	}
	
	public static void SetScore(int score)
	{
		PlayerPrefs.SetInt("score", score);
	}
	
	public static int GetScore(int level)
	{
		return PlayerPrefs.GetInt("score_" + level, 0);
	}
	
	public static void SetScore(int level, int score)
	{
		PlayerPrefs.SetInt("score_" + level, score);
	}
	
	public static bool GetFullVersion()
	{
		return PlayerPrefs.GetInt("fullVersion", 0) == 1;
	}
	
	public static void SetFullVersion(bool fullVersion)
	{
		PlayerPrefs.SetInt("fullVersion", fullVersion ? 1 : 0);
	}
	
	public static bool GetRemoveAds()
	{
		return Globals.isPaidVersion || GetFullVersion();
	}
	
	public static bool GetRemoveFullAds()
	{
		return GetRemoveAds();
	}
	
	/// <summary>
	/// Level 1 is always open; a later level opens once the level before it has a best score.
	/// </summary>
	public static bool IsLevelUnlocked(int level)
	{
		return level == 1 || GetScore(level - 1) > 0;
	}
}
