/*
 * A component whose Start method does nothing.
 */
using UnityEngine;

public class DataDump : MonoBehaviour
{
    public void Start()
    {
    }
}
