/*
 * NGUI tweener that moves a UISlider's value linearly between from and to as the tween factor runs
 * from 0 to 1.
 */
using UnityEngine;

/// <summary>
/// Slider control.
/// </summary>
public class SliderControl : UITweener
{

    private UISlider slider;
    public float from = 0f;
    public float to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // Looks up the slider on each update and does nothing on objects without one.
        UISlider slider = transform.GetComponent<UISlider>();
        if (slider == null)
        {
            return;
        }
        // From 0.2 to 1 at factor 0.5 gives 0.6.
        slider.value = from * (1f - factor) + to * factor;
    }
    
    /// <summary>
    /// Starts a tween on go from the slider's current value to targetValue.
    /// </summary>
    public static SliderControl Begin(GameObject go, float duration, float targetValue)
    {
        SliderControl sc = UITweener.Begin<SliderControl>(go, duration);
        sc.from = sc.sliderValue;
        sc.to = targetValue;
        return sc;
    }

    public UISlider Slider
    {
        get
        {
            if(slider == null)
            {
                slider = transform.GetComponent<UISlider>();
            }
            return slider;
        }
    }

    /// <summary>
    /// Setting it also sets to, so a later tween ends at this value.
    /// </summary>
    public float sliderValue
    {
        set
        {
            Slider.value = value;
            to = value;
        }
        get
        {
            return Slider.value;
        }
    }
}
