/*
 * Runs the weapon picker through a static method that uses the instance saved in Start. A call
 * from another screen opens the weapon screen, shows ads unless they were removed, and resets the
 * weapon to 0. Calls made from the weapon screen itself advance to the next weapon instead. The
 * saved rider number chooses the weapon set by checking the three number lists in order, and only
 * the chosen weapon stays active.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponManager : MonoBehaviour
{
    public GameObject weaponScreen;
	public GameObject pickWeaponButton;
	
	public GameObject[] streetbikeWeapons;
	public GameObject[] harleyWeapons;
	public GameObject[] copWeapons;
	
	public List<int> streetbikeNumbers;
	public List<int> harleyNumbers;
	public List<int> copNumbers;
	
	private static WeaponManager weaponManager;
	
	public void Start()
	{
		weaponManager = this;
	}
	
	public static void SelectWeapon(GameObject currentScreen)
	{
		int selectedRider = PlayerPrefs.GetInt("selectedRider");
		bool selectingWeapon = true;
		
		if (currentScreen != weaponManager.weaponScreen)
		{
			weaponManager.weaponScreen.SetActive(true);
			currentScreen.SetActive(false);
			
			if (!ACPrefsManager.GetRemoveAds()) {
				Globals.showAds();
			}
			
			selectingWeapon = false; // pulling up weapon screen shouldn't increment the weapon
			PlayerPrefs.SetInt("selectedWeapon", 0); // start off on default weapon always
		}
		
		// Read after the possible reset above, so opening the screen always starts on weapon 0.
		int currentWeapon = PlayerPrefs.GetInt("selectedWeapon", 0);
		weaponManager.DisableWeapons();
		GameObject selectedWeapon = null;
		
		if (weaponManager.streetbikeNumbers.Contains(selectedRider))
		{
			if (selectingWeapon)
			{
				// Cycles with wraparound: with 3 weapons it goes 0, 1, 2 and back to 0.
				currentWeapon = (currentWeapon + 1) % weaponManager.streetbikeWeapons.Length;
				PlayerPrefs.SetInt("selectedWeapon", currentWeapon);
			}
			
			selectedWeapon = weaponManager.streetbikeWeapons[currentWeapon];
		}

		else if (weaponManager.harleyNumbers.Contains(selectedRider))
		{
			if (selectingWeapon)
			{
				currentWeapon = (currentWeapon + 1) % weaponManager.harleyWeapons.Length;
				PlayerPrefs.SetInt("selectedWeapon", currentWeapon);
			}
			
		    selectedWeapon = weaponManager.harleyWeapons[currentWeapon];
		}

		else if (weaponManager.copNumbers.Contains(selectedRider))
		{
			if (selectingWeapon)
			{
				currentWeapon = (currentWeapon + 1) % weaponManager.copWeapons.Length;
				PlayerPrefs.SetInt("selectedWeapon", currentWeapon);
			}
			
		    selectedWeapon = weaponManager.copWeapons[currentWeapon];
		}
		
		// Stays null when the rider is in none of the lists, which leaves every weapon hidden.
		if (selectedWeapon != null)
		{
			selectedWeapon.SetActive(true);
			
			Animation animation = selectedWeapon.GetComponent<Animation>();
			if (animation != null) {
				animation.Play();
			}
		}
		weaponManager.pickWeaponButton.SetActive(false);
		weaponManager.pickWeaponButton.SetActive(true); // toggle to force the button to refresh its label
	}
	
	/// <summary>
	/// Hides every weapon in all three sets before one is shown.
	/// </summary>
	private void DisableWeapons()
	{
	    foreach (GameObject go in streetbikeWeapons)
	    {
	        go.SetActive(false);
	    }
	    foreach (GameObject go in harleyWeapons)
	    {
	        go.SetActive(false);
	    }
	    foreach (GameObject go in copWeapons)
	    {
	        go.SetActive(false);
	    }
	}
}
