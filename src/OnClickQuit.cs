/*
 * Quits the application on click, and the button hides itself when running on iPhone.
 */
using UnityEngine;

public class OnClickQuit : MonoBehaviour {

    public void OnClick()
    {
        Application.Quit();
    }
	
	public void FixedUpdate()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			this.gameObject.SetActive(false);
		}
	}
}
