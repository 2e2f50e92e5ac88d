/*
 * Mirrors the game manager's bloom flag onto a SleekRender post-process component. Awake copies
 * the current flag, tints bloom with the current grid's first color outside campaign mode, and
 * subscribes to later changes, which OnDestroy unsubscribes.
 */
using UnityEngine;
using SleekRender;

public class BloomController : MonoBehaviour
{
    public SleekRenderPostProcess Processor;

    void Awake()
    {
        Processor.settings.bloomEnabled = GDGameManager.Instance.Bloom;

        // Null properties or campaign mode keep the existing tint.
        if (GDGameManager.Instance.GameProperties != null &&
                GDGameManager.Instance.GameProperties.GameMode != GameMode.Campaign)
        {
            Processor.settings.bloomTint = GDGameManager.Instance.CurrentGrid.Color1;
        }

        GDGameManager.Instance.OnBloomChanged += BloomChanged;
    }

    void BloomChanged(bool enabled)
    {
        Processor.settings.bloomEnabled = enabled;
    }

    void OnDestroy()
    {
        // The guard skips unsubscribing when the manager instance is already gone.
        if (GDGameManager.Instance != null)
        {
            GDGameManager.Instance.OnBloomChanged -= BloomChanged;
        }
    }
}
