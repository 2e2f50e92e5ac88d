/*
 * Orders objects by distance from the player given at construction, nearest first, with nulls
 * placed after every non-null object.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyComparer : IComparer<GameObject>
{
    private GameObject _player;

    public EnemyComparer(GameObject player)
    {
        _player = player;
    }

    public int Compare(GameObject a, GameObject b)
    {
        if (a == null)
        {
            if (b == null)
                return 0;
            return 1;
        }
        if (b == null)
        {
            return -1;
        }

        float aDist = Vector3.Distance(_player.transform.position, a.transform.position);
        float bDist = Vector3.Distance(_player.transform.position, b.transform.position);
        // Comparing the float difference with zero gives -1, 0 or 1 directly, so no truncation
        // from an int cast is involved.
        return (aDist - bDist).CompareTo(0f);
    }
}
