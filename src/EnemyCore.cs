/*
 * Registers a spawn core with EnemyManager and gives it an on-screen spawn indicator under the
 * canvas named UpperUICanvas. It can also periodically launch path objects toward the player's
 * first core.
 */
using UnityEngine;
using System.Collections;

public class EnemyCore : MonoBehaviour
{
    public SpawnIndicatorController SpawnIndicator;
    public int Index;
    private static GameObject _indicatorPrefab;
    public GameObject Path;

    public void Awake()
    {
        Index = EnemyManager.Instance.RegisterCore(this);

        // The prefab is static, so only the first core loads it.
        if (_indicatorPrefab == null)
        {
            _indicatorPrefab = Resources.Load<GameObject>("Cores/SpawnIndicators");
        }

        SpawnIndicator = Instantiate(_indicatorPrefab).GetComponent<SpawnIndicatorController>();
        SpawnIndicator.Target = gameObject;
        Canvas[] canvases = FindObjectsOfType<Canvas>();

        for (int i = 0; i < canvases.Length; i++)
        {
            if (canvases[i].name == "UpperUICanvas")
            {
                SpawnIndicator.transform.parent = canvases[i].transform;
                break;
            }
        }
    }

    /// <summary>
    /// After a one-second wait, spawns a Path object at this core every half second, aimed at the
    /// position of the player's first core.
    /// </summary>
    IEnumerator UpdatePath()
    {
        yield return new WaitForSeconds(1);
        while (true)
        {
            GameObject pathObj = Instantiate(Path, transform.position, Quaternion.identity);
            pathObj.GetComponent<EnemyPathController>().Target = CurrentPlayer.Cores[0].transform.position;
            yield return new WaitForSeconds(.5f);
        }
    }
}
