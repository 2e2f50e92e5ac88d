/*
 * Visual that resets to its parent's origin on enable, then each physics step moves toward
 * MoveToPoint as a 0.2-second timer runs out.
 */
using UnityEngine;

public class RailgunEffect : MonoBehaviour
{
    public Vector2 MoveToPoint;
    private float _timer = 0.2f;

    private void OnEnable()
    {
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        _timer = 0.2f;
    }

    private void FixedUpdate()
    {
        _timer -= Time.deltaTime;
        // With a 0.02 s step, the first step places it at 0.02/0.18, about 11% of MoveToPoint.
        transform.localPosition = MoveToPoint * (Time.fixedDeltaTime / _timer);
    }
}
