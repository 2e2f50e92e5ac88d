/*
 * Deactivates its own object whenever it is enabled while ads cannot be shown.
 */
using UnityEngine;

public class Disabler : MonoBehaviour
{
    public void OnEnable()
    {
        if (!Singleton<GDGameManager>.Instance.CanShowAd)
        {
            gameObject.SetActiveWithCheck(false);
        }
    }
}
