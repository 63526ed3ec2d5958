/*
 * Works like OnClickBuyLevel without the second label. It shows "UNLOCK" until the paid build or
 * the full version is owned, which is checked once in Start, and keeps an optional light on only
 * when owned. FixedUpdate reapplies both each physics step.
 */
using UnityEngine;

public class OnClickBuyRider : MonoBehaviour {
	
	public Light lightToDisable;
	
	private UILabel label;
    private string originalText;
	private bool purchased;
	
    public void Start()
	{
		label = this.gameObject.GetComponentInChildren<UILabel>();
        originalText = label.text;
		purchased = Globals.isPaidVersion || ACPrefsManager.GetFullVersion();
	}
	
	public void OnDisable()
	{
		if (lightToDisable != null) {
			lightToDisable.enabled = true;
		}
	}
	
	public bool IsPurchased()
	{
		return purchased;
	}
	
	public void Purchase()
	{
		Globals.BuyFullVersion();
	}
	
	public void FixedUpdate()
	{	
		if (lightToDisable != null) {
			lightToDisable.enabled = IsPurchased();
		}
        
        if (!IsPurchased())
        {
            label.text = "UNLOCK";
        }
        else
        {
            label.text = originalText;
        }
    }
}
