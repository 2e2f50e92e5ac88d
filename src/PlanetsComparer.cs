/*
 * Equality comparer for Planets: values match when == holds, and each hashes to its int cast.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public struct PlanetsComparer : IEqualityComparer<Planets>
{
    public bool Equals(Planets x, Planets y)
    {
        return x == y;
    }

    public int GetHashCode(Planets obj)
    {
        return (int)obj;
    }
}
