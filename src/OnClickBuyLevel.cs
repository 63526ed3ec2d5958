/*
 * Shows a level button as "UNLOCK" until the level is owned, and adds "LOCKED" to an optional
 * second label. An optional light is lit only when the level is owned. Ownership is read once in
 * Start from the paid build, the full version or a per-level unlock. FixedUpdate then reapplies
 * the labels and the light each physics step from that stored value.
 */
using UnityEngine;

public class OnClickBuyLevel : MonoBehaviour 
{
	public UILabel otherLabel;
	public Light lightToDisable;
	public int levelNumber;
	
	private UILabel label;
    private string originalText;
	private bool purchased;
	private string otherLabelText;
	
    public void Start()
	{
		label = this.gameObject.GetComponentInChildren<UILabel>();
        originalText = label.text;
		purchased = Globals.isPaidVersion || ACPrefsManager.GetFullVersion() || ACPrefsManager.IsLevelUnlocked(levelNumber);
		if (otherLabel != null) {
			otherLabelText = otherLabel.text;
		}
	}
	
	public void OnDisable()
	{
		if (lightToDisable != null) {
			// Turns the light back on when the button goes away.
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
			if (otherLabel != null) {
				otherLabel.text = otherLabelText + "\nLOCKED";
			}
		}
		else
		{
			label.text = originalText;
			if (otherLabel != null) {
				otherLabel.text = otherLabelText;
			}
		}
	}
}
