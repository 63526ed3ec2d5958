using UnityEngine;

/// <summary>
/// Steps the saved "selectedBike" (0-based) through bikes, wrapping at both ends, and leaves only
/// that bike active.
/// </summary>
public class BikeColorSelector : MonoBehaviour
{
	public GameObject[] bikes;
	
	public void SelectNextBike()
	{
		ShowBike(PlayerPrefs.GetInt("selectedBike", 0) + 1);
	}
	
	public void SelectPreviousBike()
	{
		ShowBike(PlayerPrefs.GetInt("selectedBike", 0) - 1);
	}
	
	private void ShowBike(int selectedBike)
	{
		if (selectedBike >= bikes.Length)
		{
			selectedBike = 0;
		}
		else if (selectedBike < 0)
		{
			selectedBike = bikes.Length - 1;
		}
		
		PlayerPrefs.SetInt("selectedBike", selectedBike);
		for (int i = 0; i < bikes.Length; i++)
		{
			bikes[i].SetActive(i == selectedBike);
		}
	}
}
