/*
 * Holds a threshold that starts at its maximum and moves by CurrentModifier while it stays above
 * both zero and the minimum. The minimum and maximum bounds drift toward their targets by their
 * own modifiers on each ModifyThreshold call. ResetThreshold returns the current value to the
 * maximum.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyThresholdData
{
    public float CurrentThreshold { get; private set; }

    public float CurrentModifier { get; private set; }

    public float MinThreshold { get; private set; }

    public float MinThresholdModifier { get; private set; }

    public float MinThresholdTarget { get; private set; }

    public float MaxThreshold { get; private set; }

    public float MaxThresholdModifier { get; private set; }

    public float MaxThresholdTarget { get; private set; }

    /// <summary>
    /// The current value starts at max, and the sign of each modifier decides which way its value
    /// moves.
    /// </summary>
    public EnemyThresholdData(float min, float max, float minTarget, float maxTarget, float minMod, float maxMod, float currentMod)
    {
        CurrentThreshold = max;
        CurrentModifier = currentMod;

        MinThreshold = min;
        MinThresholdModifier = minMod;
        MinThresholdTarget = minTarget;

        MaxThreshold = max;
        MaxThresholdModifier = maxMod;
        MaxThresholdTarget = maxTarget;
    }

    public void ResetThreshold()
    {
        CurrentThreshold = MaxThreshold;
    }

    public void ReduceCurrentThreshold()
    {
        // No clamp follows, so one step can land below MinThreshold: current 5, min 4 and modifier
        // -2 give 3, after which further calls do nothing.
        if(CurrentThreshold > 0f && CurrentThreshold > MinThreshold)
        {
            CurrentThreshold += CurrentModifier;
        }
    }

    public void ModifyThreshold()
    {
        // A rising minimum stops at its target, so 1 with modifier 0.5 and target 2 goes to 1.5,
        // then 2, then stays. It also lifts the current value to at least that target.
        if(MinThresholdModifier > 0f && MinThreshold < MinThresholdTarget)
        {
            MinThreshold += MinThresholdModifier;
            if(MinThreshold > MinThresholdTarget)
            {
                MinThreshold = MinThresholdTarget;
            }
            if(CurrentThreshold < MinThresholdTarget)
            {
                CurrentThreshold = MinThresholdTarget;
            }
        }
        else if(MinThresholdModifier < 0f && MinThreshold > MinThresholdTarget)
        {
            MinThreshold += MinThresholdModifier;
            if(MinThreshold < MinThresholdTarget)
            {
                MinThreshold = MinThresholdTarget;
            }
        }
        // A falling maximum stops at its target and pulls the current value down to at most that
        // target. Zero modifiers leave both bounds untouched.
        if(MaxThresholdModifier > 0f && MaxThreshold < MaxThresholdTarget)
        {
            MaxThreshold += MaxThresholdModifier;
            if(MaxThreshold > MaxThresholdTarget)
            {
                MaxThreshold = MaxThresholdTarget;
            }
        }
        else if(MaxThresholdModifier < 0f && MaxThreshold > MaxThresholdTarget)
        {
            MaxThreshold += MaxThresholdModifier;
            if(MaxThreshold < MaxThresholdTarget)
            {
                MaxThreshold = MaxThresholdTarget;
            }
            if(CurrentThreshold > MaxThresholdTarget)
            {
                CurrentThreshold = MaxThresholdTarget;
            }
        }
    }
}
