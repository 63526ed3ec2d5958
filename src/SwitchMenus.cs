/*
 * Moves from the current menu to the next one and shows ads unless they were removed. When a child
 * level buy button is still locked, the click starts the purchase instead and the menu stays where
 * it is.
 */
using UnityEngine;

public class SwitchMenus : MonoBehaviour
{
    public GameObject currentObject;
    public GameObject nextObject;

    public void OnClick()
    {
        OnClickBuyLevel buyButton = this.gameObject.GetComponentInChildren<OnClickBuyLevel>();
        if (buyButton != null && !buyButton.IsPurchased())
        {
            buyButton.Purchase();
        }
        else
        {
            nextObject.SetActive(true);
            currentObject.SetActive(false);
            
            if (!ACPrefsManager.GetRemoveAds())
            {
                Globals.showAds();
            }
        }
    }
}
