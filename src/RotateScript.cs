using UnityEngine;

/// <summary>
/// Spins the object about its local Z axis at a fixed speed (on the player core's inner sprite).
/// </summary>
public class RotateScript : MonoBehaviour
{
    public float DegreesPerSecond = 90f;

    void Update()
    {
        transform.localRotation *= Quaternion.Euler(0f, 0f, Time.deltaTime * DegreesPerSecond);
    }
}
