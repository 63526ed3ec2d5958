/*
 * Buttons call a RiderStatsManager method by name through Invoke. On enable, disable and reset,
 * the manager shows its four stats as fractions of 10 on sliders and saves them under short
 * PlayerPrefs keys, so a stat of 7 puts its slider at 0.7.
 */
using UnityEngine;

public class RiderStatClick : MonoBehaviour
{
    public RiderStatsManager target;
    public string function;

    public void OnClick()
    {
        // A delay of 0 runs the named method on the next frame update rather than immediately.
        target.Invoke(function, 0);
    }
}


public class RiderStatsManager : MonoBehaviour
{
    public int stamina;
    public int stunts;
    public int offense;
    public int defense;

    public UISlider staminaSlider;
    public UISlider stuntsSlider;
    public UISlider offenseSlider;
    public UISlider defenseSlider;

    public void OnEnable()
    {
        OnClickReset();
    }

    public void OnDisable()
    {
        OnClickReset();
    }
    
    public void OnClickReset()
    {
        UpdateSliders();
    }

    public void UpdateSliders()
    {
        staminaSlider.sliderValue = stamina / 10f;
        stuntsSlider.sliderValue = stunts / 10f;
        offenseSlider.sliderValue = offense / 10f;
        defenseSlider.sliderValue = defense / 10f;

        PlayerPrefs.SetInt("r_sta", stamina);
        PlayerPrefs.SetInt("r_stu", stunts);
        PlayerPrefs.SetInt("r_off", offense);
        PlayerPrefs.SetInt("r_def", defense);
    }
}
