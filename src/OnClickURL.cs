/*
 * Opens the URL set in the inspector when clicked.
 */
using UnityEngine;

public class OnClickURL : MonoBehaviour {

    public string URL;

    public void OnClick()
    {
        Application.OpenURL(URL);
    }
}
