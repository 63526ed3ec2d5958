/*
 * Toggles the "FXEnabled" flag between 0 and 1 on click. The label always names the action the
 * next click will take, so it reads "TURN FX ON" while the flag is 0 or unset.
 */
using UnityEngine;

public class SetFX : MonoBehaviour
{
	public UILabel label;
	
	private string fxTag = "FXEnabled";
	
	public void OnEnable()
	{
		if (PlayerPrefs.GetInt(fxTag, 0) == 0)
        {
            label.text = "TURN FX ON";
		}
        else
        {
            label.text = "TURN FX OFF";
		}
	}
	
	public void OnClick()
	{
		if (PlayerPrefs.GetInt(fxTag, 0) == 0)
        {
            PlayerPrefs.SetInt(fxTag, 1);
            label.text = "TURN FX OFF";
		}
		else
        {
            PlayerPrefs.SetInt(fxTag, 0);
            label.text = "TURN FX ON";
		}
	}
}
