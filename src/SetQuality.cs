/*
 * On click, applies and saves a quality preset, then switches to the next menu object.
 * MainMenuInit.Start maps the saved codes 3, 2 and 1 for HIGH, MEDIUM and LOW back to quality
 * levels 4, 3 and 0, so both places must change together.
 */
using UnityEngine;

public class SetQuality : MonoBehaviour
{
    public GameObject currentObject;
    public GameObject nextObject;

    public enum ACQuality
    {
        HIGH,
        MEDIUM,
        LOW
    }
    
	public ACQuality quality;
	
	public void OnClick()
	{
		switch (quality)
		{
		case ACQuality.HIGH:
			QualitySettings.SetQualityLevel(4);
			PlayerPrefs.SetInt("Quality", 3);
			break;
		case ACQuality.MEDIUM:
			QualitySettings.SetQualityLevel(3);
			PlayerPrefs.SetInt("Quality", 2);
			break;
		case ACQuality.LOW:
			QualitySettings.SetQualityLevel(0);
			PlayerPrefs.SetInt("Quality", 1);
			break;
		}
		
        nextObject.SetActive(true);
        currentObject.SetActive(false);
	}
}
