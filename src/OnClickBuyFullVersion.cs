/*
 * Starts the full-version purchase on click, and hides itself once the game is paid or the full
 * version is owned.
 */
using UnityEngine;

public class OnClickBuyFullVersion : MonoBehaviour 
{
	public void FixedUpdate ()
	{
		if (Globals.isPaidVersion || ACPrefsManager.GetFullVersion())
		{
			this.gameObject.SetActive(false);
		}
	}
	
	public void OnClick()
	{
        Debug.Log("Clicked buy.");
		Globals.BuyFullVersion();
	}
}
