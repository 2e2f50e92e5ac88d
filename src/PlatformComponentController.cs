/*
 * Whenever this object is enabled, it destroys each component in PCScripts and enables each one in
 * MobileScripts, switching from desktop to mobile behaviour.
 */
using UnityEngine;

public class PlatformComponentController : MonoBehaviour
{
    public MonoBehaviour[] PCScripts, MobileScripts;

    void OnEnable()
    {
        for (int i = 0; i < PCScripts.Length; i++)
        {
            Destroy(PCScripts[i]);
        }
        for (int i = 0; i < MobileScripts.Length; i++)
        {
            MobileScripts[i].enabled = true;
        }
    }
}
