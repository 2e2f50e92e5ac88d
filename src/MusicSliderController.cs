/*
 * Keeps a music volume slider and its on/off icons in step with SoundManager's MusicVolume: Start
 * loads the stored volume into the slider and sets the icons, and OnChange writes each new slider
 * value back and swaps the icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicSliderController : MonoBehaviour {
    public GameObject EnabledIcon;
    public GameObject DisabledIcon;
    public Slider Slider;

    private void Start() {
        Slider.value = SoundManager.Instance.MusicVolume;
        //If true then change text icon on button to sounds disabled
        if (Slider.value == 0) {
            DisabledIcon.SetActiveWithCheck(true);
            EnabledIcon.SetActiveWithCheck(false);
        } else {
            DisabledIcon.SetActiveWithCheck(false);
            EnabledIcon.SetActiveWithCheck(true);
        }
    }

    public void OnChange(float value) {
        SoundManager.Instance.MusicVolume = value;
        //If true then change text icon on button to sounds disabled
        if (value == 0) {
            // Only a value of exactly 0 shows the disabled icon; any positive value, however
            // small, counts as on.
            DisabledIcon.SetActiveWithCheck(true);
            EnabledIcon.SetActiveWithCheck(false);
        } else {
            DisabledIcon.SetActiveWithCheck(false);
            EnabledIcon.SetActiveWithCheck(true);
        }
    }
}
