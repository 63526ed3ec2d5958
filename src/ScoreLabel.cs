/*
 * Fills its UILabel once, in Start, with the career score from ACPrefsManager.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class ScoreLabel : MonoBehaviour
{
	private UILabel uiLabel;
	
	public void Start()
	{
		uiLabel = this.gameObject.GetComponent<UILabel>();
		uiLabel.text = "CAREER SCORE:\\n" + ACPrefsManager.GetScore();
	}
}
