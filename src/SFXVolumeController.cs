/*
 * Binds a UI slider to the SoundManager SFX volume and shows the muted icon only when the volume
 * is exactly zero, both at start and on each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class SFXVolumeController : MonoBehaviour
{
    public GameObject EnabledIcon;
    public GameObject DisabledIcon;
    public Slider Slider;
 
    private void Start()
    {
        this.Slider.value = Singleton<SoundManager>.Instance.SFXVolume;

        if (this.Slider.value == 0.0f)
        {
            this.DisabledIcon.SetActiveWithCheck(true);
            this.EnabledIcon.SetActiveWithCheck(false);
        }
        else
        {
            this.DisabledIcon.SetActiveWithCheck(false);
            this.EnabledIcon.SetActiveWithCheck(true);
        }
    }

    public void OnChange(float value)
    {
        // The value goes straight to SoundManager before the icons update; 0.01 still counts as
        // enabled.
        Singleton<SoundManager>.Instance.SFXVolume = value;

        if (value == 0.0f)
        {
            this.DisabledIcon.SetActiveWithCheck(true);
            this.EnabledIcon.SetActiveWithCheck(false);
        }
        else
        {
            this.DisabledIcon.SetActiveWithCheck(false);
            this.EnabledIcon.SetActiveWithCheck(true);
        }
    }
}
