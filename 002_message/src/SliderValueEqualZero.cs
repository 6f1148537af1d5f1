/*
 * Hides a slider's foreground widget while the value is exactly 0 and shows it otherwise.
 */
using UnityEngine;

public class SliderValueEqualZero : MonoBehaviour {

    public UISlider slider;

    void Awake() {
        if (slider == null) {
            slider = transform.GetComponent<UISlider>();
        }
    }

    public void OnValueChange() {
        if (slider != null) {
            // An exact comparison, so a value of 0.001 still shows the foreground.
            if (slider.value.Equals(0)) {
                NGUITools.SetActive(slider.foregroundWidget.gameObject, false);
            }
            else {
                NGUITools.SetActive(slider.foregroundWidget.gameObject, true);
            }
        }
    }
}
