/*
 * Weapon pick button. While the weapon is locked, a click starts the full-version purchase;
 * otherwise it opens the screen of the saved level through LevelManager. Ownership is recomputed
 * on every enable: the default weapon 0 is always free, and the others need the paid build or the
 * full version. FixedUpdate keeps the label at "UNLOCK" or its original text to match.
 */
using UnityEngine;

public class OnClickBuyWeapon : MonoBehaviour
{
    private UILabel label;
    private string originalText;
    private bool purchased;
	public GameObject currentScreen;
	public GameObject hideObjectOnPurchased;

    public void Start()
    {
        label = this.gameObject.GetComponentInChildren<UILabel>();
        originalText = label.text;
    }

    public void OnClick()
    {
        if (!IsPurchased())
        {
            Purchase();
			return;
        }
		
		int selectedLevel = PlayerPrefs.GetInt("selectedLevel", 1);
		LevelManager.SelectLevel(selectedLevel, currentScreen);
    }
	
	public void OnEnable()
	{
		purchased = Globals.isPaidVersion || PlayerPrefs.GetInt("selectedWeapon", 0) == 0 || ACPrefsManager.GetFullVersion();
		if (hideObjectOnPurchased != null) {
			hideObjectOnPurchased.SetActive(false);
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
