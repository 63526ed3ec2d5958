/*
 * Hides itself once "enableGameCenter" is 0, as MainMenuInit sets it; clicking does nothing.
 */
using UnityEngine;

public class OnClickGameCenter : MonoBehaviour {

    public void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("enableGameCenter", 1) == 0)
        {
            this.gameObject.SetActive(false);
        }
    }

    public void OnClick()
    {
    }
}
