/*
 * Generates the preview of its Layout field once, on Start, with fixed colours.
 */
using UnityEngine;

public class PreviewOnLoad : PreviewGenerator
{
    public Layouts Layout;

    void Start()
    {
        Generate(Layout, new Color(0.568627465f, 0.0f, 1f, 1f), new Color(0.588235319f, 0.588235319f, 0.588235319f, 1f), new Color(0.19607843f, 0.19607843f, 0.19607843f, 1f));
    }

    /// <summary>
    /// Hides the base class's OnDisable, which calls Clear.
    /// </summary>
    void OnDisable()
    {
    }
}
