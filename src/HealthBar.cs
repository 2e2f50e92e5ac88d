/*
 * Sets the back and front bars to one full width, which is stored and later scaled to shrink the
 * front bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    public RectTransform BarBack;
    public RectTransform BarFront;
    public float StartWidth;

    public HealthBar()
    {

    }


    public void UpdateScale(float width)
    {
        StartWidth = width;
        BarBack.SetWidth(width);
        BarFront.SetWidth(width);
    }

    public void UpdateBar(float percent)
    {
        // Takes a fraction, not a percentage: 0.5 of a full width of 200 gives 100.
        BarFront.SetWidth(StartWidth * percent);
    }
}
