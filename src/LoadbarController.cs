/*
 * Each frame, this stretches the bar's x scale to SceneLoadManager.LoadPercent, so 0.5 gives half
 * the unscaled width.
 */
using UnityEngine;

public class LoadbarController : MonoBehaviour
{
    void Update()
    {
        transform.localScale = new Vector3(SceneLoadManager.LoadPercent, 1, 1);
    }
}
