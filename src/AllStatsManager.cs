using UnityEngine;

public static class AllStatsManager
{
	/// <summary>
	/// Puts the saved rider stats back to 0.
	/// </summary>
	public static void Reset()
	{
		PlayerPrefs.SetInt("r_sta", 0);
		PlayerPrefs.SetInt("r_stu", 0);
		PlayerPrefs.SetInt("r_off", 0);
		PlayerPrefs.SetInt("r_def", 0);
	}
}
