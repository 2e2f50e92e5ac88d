/*
 * Stops the camera Animator once a mouse button goes down or any touch is present, or when Disable
 * is called.
 */
using UnityEngine;

public class CameraAnimationController : MonoBehaviour
{
    public Animator CameraAnimation;

    void Update()
    {
        if (Input.GetMouseButtonDown(0) || Input.touchCount > 0)
        {
            CameraAnimation.enabled = false;
        }
    }

    public void Disable()
    {
        CameraAnimation.enabled = false;
    }
}
