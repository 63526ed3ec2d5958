/*
 * On each enable, shows the best score of the level saved under "selectedLevel", using level 1 if
 * the key is unset.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class LevelScoreLabel : MonoBehaviour
{

    public void OnEnable()
    {
		int selectedLevel = PlayerPrefs.GetInt("selectedLevel", 1);
		
        UILabel uiLabel = this.gameObject.GetComponent<UILabel>();
        uiLabel.text = "BEST SCORE:\\n" + ACPrefsManager.GetScore(selectedLevel);
    }
}
