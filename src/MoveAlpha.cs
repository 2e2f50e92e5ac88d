/*
 * Slides Group 3 units right every frame, a speed tied to frame rate. ShouldWait keeps a single
 * Wait cycle running. After 12–20 seconds the group is hidden; after one more second it is moved
 * to x = -1000 at a random height between -180 and 360 and shown again. The next Update then
 * starts a new cycle.
 */
using System.Collections;
using UnityEngine;

public class MoveAlpha : MonoBehaviour
{
    public GameObject Group;

    private bool ShouldWait
    {
        get;
        set;
    }

    void Update()
    {
        // Movement continues while the group is hidden.
        Group.transform.position += new Vector3(3, 0);

        if (!ShouldWait)
        {
            StartCoroutine(Wait());
        }
    }

    private IEnumerator Wait()
    {
        ShouldWait = true;
        yield return new WaitForSeconds(Random.Range(12f, 20f));
        Group.SetActiveWithCheck(false);
        yield return new WaitForSeconds(1);
        Group.transform.position = new Vector3(-1000, Random.Range(-180f, 360f));
        Group.SetActiveWithCheck(true);
        ShouldWait = false;
    }
}
