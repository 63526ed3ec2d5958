// Stand-in for NGUI's UILabel and UISlider components: the text and the value they show, no drawing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	private string mText = "";

	// The two characters \n in a text read as a line break, as in NGUI.
	public string text
	{
		get { return mText; }
		set { mText = value.Replace("\\n", "\n"); }
	}
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}
