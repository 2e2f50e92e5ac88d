/*
 * Sets the Animator's playback speed to a random value from 0.25 to 2.
 */
using System;
using UnityEngine;

public class RandomAnimationSpeed : MonoBehaviour
{

    public Animator AnimatorController;

    public void RandomSpeed()
    {
        AnimatorController.speed = UnityEngine.Random.Range(0.25f, 2f);
    }
}
