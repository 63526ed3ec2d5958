/*
 * On click, starts the purchase if a child rider buy button is still locked; otherwise it selects
 * the bike through BikeManager.
 */
using UnityEngine;

public class SelectBike : MonoBehaviour
{
    public GameObject currentScreen;

	public void OnClick()
	{
	    OnClickBuyRider buyButton = this.gameObject.GetComponentInChildren<OnClickBuyRider>();
        if (buyButton != null && !buyButton.IsPurchased())
        {
            buyButton.Purchase();
        }
        else
		{
			BikeManager.SelectBike(currentScreen);
		}
	}
}
