/*
 * On Awake, sets both the sibling CanvasScaler's dynamic pixels per unit and its scale factor to
 * the resolution manager's PhysicsScale.
 */
using UnityEngine;

public class CanvasScalerOverride : MonoBehaviour
{
    void Awake()
    {
        gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().dynamicPixelsPerUnit =
            Singleton<ResolutionManager>.Instance.PhysicsScale;
        gameObject.GetComponent<UnityEngine.UI.CanvasScaler>().scaleFactor =
            Singleton<ResolutionManager>.Instance.PhysicsScale;
    }
}
