/*
 * On press down, not on release, passes all six store and platform URLs to Globals.OpenURL.
 */
using UnityEngine;

public class OnClickURLBasic : MonoBehaviour {

    public string AmazonURL;
	public string GooglePlayURL;
    public string iPhoneURL;
    public string osxURL;
    public string Win8URL;
    public string DefaultURL;
    
    public void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            Globals.OpenURL(AmazonURL, GooglePlayURL, iPhoneURL, osxURL, Win8URL, DefaultURL);
        }
    }
}
