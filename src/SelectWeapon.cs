using UnityEngine;

/// <summary>
/// A click asks WeaponManager to open the weapon screen or cycle the weapon.
/// </summary>
public class SelectWeapon : MonoBehaviour
{
	public GameObject currentScreen;

	public void OnClick()
	{
		WeaponManager.SelectWeapon(currentScreen);
	}
}
