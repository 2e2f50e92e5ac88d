/*
 * Each press flips a stored flag and applies it to the news panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewsUIController : MonoBehaviour
{
    public GameObject News;
    public Text NewsText;
    /// <summary>
    /// Starts false, so the first press passes true.
    /// </summary>
    bool _expanded;

    void Start()
    {
    }

    public void OnPress()
    {
        _expanded = !_expanded;
        News.SetActiveWithCheck(_expanded);
    }
}
