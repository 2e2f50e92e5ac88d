/*
 * Hands a pooled effect back to its pool a set number of seconds (Time) after each enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PooledEffect : MonoBehaviour,IPooledObject
{

    public PooledObject PoolReference { get; set; }


    public float Time;

    private void OnEnable()
    {
        StartCoroutine(ReturnAfterDelay());
    }

    IEnumerator ReturnAfterDelay()
    {
        // WaitForSeconds counts scaled game time, so changing timeScale delays or hastens the
        // return.
        yield return new WaitForSeconds(Time);
        Disable();
    }

    public void Disable()
    {
        PoolReference.Return();
    }

   
}
