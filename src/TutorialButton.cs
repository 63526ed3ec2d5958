/*
 * Passes its tutorial key, header and text to Globals.ShowTutorial, with the last flag false on
 * enable and true on click.
 */
using UnityEngine;

public class TutorialButton : MonoBehaviour
{
    public string Key;
    public string Header;
    public TextAsset Content;

    public void OnEnable()
    {
        Globals.ShowTutorial(Key, Header, Content.text, false);
    }

    public void OnClick()
    {
        Globals.ShowTutorial(Key, Header, Content.text, true);
    }
}
