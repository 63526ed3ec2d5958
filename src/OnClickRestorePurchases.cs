/*
 * Restores purchases on click, and hides itself on enable when Globals reports that restoring is
 * unavailable.
 */
using UnityEngine;

public class OnClickRestorePurchases : MonoBehaviour {

    public void OnEnable()
    {
        if (!Globals.CanRestorePurchases())
        {
            this.gameObject.SetActive(false);
        }
    }

    public void OnClick()
    {
        Globals.RestorePurchases();
    }
}
