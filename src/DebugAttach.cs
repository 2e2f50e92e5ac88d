/*
 * Busy-waits in Awake, blocking the main thread until a debugger attaches.
 */
using UnityEngine;
using System.Diagnostics;

public class DebugAttach : MonoBehaviour
{
    public void Awake()
	{
        while (!Debugger.IsAttached) { }
	}
}
