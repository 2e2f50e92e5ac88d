/*
 * Keeps an enemy array ordered by an EnemyComparer built around the Player, sorting it again every
 * second in a coroutine. Each frame, any enemy that does not yet hold a slot gets the first free
 * slot in a ten-entry occupancy array. The shown code fills slots and never clears them, so an
 * enemy keeps its slot once given one.
 */
using UnityEngine;
using System.Collections;
using System;

public class DummyEnemySort : MonoBehaviour
{
    ///<summary>Reference to the Player object</summary>
    public GameObject Player;
    ///<summary>List of enemy object to sort</summary>
    public GameObject[] EnemiesToSort;
    ///<summary>List of player position to set for the enemy to target</summary>
    public GameObject[] EnemyPlayerPositions;

    /// <summary>
    /// Entry j holds the enemy given index j of EnemyPlayerPositions, or null while that slot is
    /// free.
    /// </summary>
    GameObject[] _occupiedPositions = new GameObject[10];

    //===========================================================================================================
    void Start()
    {
        StartCoroutine(SortEnemies());
    }

    //===========================================================================================================
    IEnumerator SortEnemies()
    {
        // The loop has no exit and ends only when the coroutine is stopped with its object.
        while (true)
        {
            Array.Sort(EnemiesToSort, new EnemyComparer(Player));
            yield return new WaitForSeconds(1);
        }
    }

    //===========================================================================================================
    void Update()
    {
        for (var i = 0; i < EnemiesToSort.Length; i++)
        {
            // Enemies already holding a slot are skipped so none gets two.
            if (Array.IndexOf(_occupiedPositions, EnemiesToSort[i]) >= 0)
                continue;

            for (var j = 0; j < EnemyPlayerPositions.Length; j++)
            {
                if (_occupiedPositions[j] == null)
                {
                    _occupiedPositions[j] = EnemiesToSort[i];
                    break;
                }
            }
        }
    }
}
