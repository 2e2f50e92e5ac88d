/*
 * Extension methods that resize a UI RectTransform through sizeDelta; SetWidth keeps the current
 * height.
 */
using UnityEngine;

public static class RectTransformExtensions
{
    public static void SetWidth(this RectTransform rectTransform, float width)
    {
        rectTransform.sizeDelta = new Vector2(width, rectTransform.sizeDelta.y);
    }

    public static void SetSize(this RectTransform rectTransform, Vector2 size)
    {
        rectTransform.sizeDelta = size;
    }
}
