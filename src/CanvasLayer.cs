/*
 * Applies the configured sorting layer name to one canvas at Start.
 */
using UnityEngine;

public class CanvasLayer : MonoBehaviour
{
    public Canvas Canvas;
    public string LayerName;

    void Start()
    {
        Canvas.sortingLayerName = LayerName;
    }
}
