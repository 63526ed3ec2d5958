using UnityEngine;

/// <summary>
/// Same pattern as WeaponManager: one scene instance registers itself in Start.
/// </summary>
public class BikeManager : MonoBehaviour
{
	private static BikeManager bikeManager;
	public GameObject bikeScreen;
	
	public void Start()
	{
		bikeManager = this;
	}
	
	public static void SelectBike(GameObject currentScreen)
	{
		if (currentScreen != bikeManager.bikeScreen)
		{
			bikeManager.bikeScreen.SetActive(true);
			currentScreen.SetActive(false);
		}
	}
}
