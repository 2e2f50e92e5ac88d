/*
 * Spins the object about its local Z axis at a random, fixed speed unless rotations are frozen.
 */
using UnityEngine;

public class RandomRotation : MonoBehaviour
{
    public float DegreesPerSecond;

    public float Min = -45f;
    public float Max = 180f;

    void Start()
    {
        DegreesPerSecond = UnityEngine.Random.Range(Min, Max);
    }
     
    void Update()
    {
        if(Singleton<GDGameManager>.Instance.FreezeRotations){
            return;
        }
        // Multiplying by frame time makes the speed degrees per second.
        transform.localRotation *= Quaternion.Euler(0f, 0f, Time.deltaTime * DegreesPerSecond);
    }
}
