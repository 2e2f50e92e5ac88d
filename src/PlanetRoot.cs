/*
 * Per-planet map settings; Selected and DeSelected change the follow collider and the level-button
 * root together, keeping them in opposite states unless reEnable is false.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class PlanetRoot : MonoBehaviour
{
    public Planets Planet;
    public Color BackgroundColor;
    public Color BarColor;
    public Color TextColor;
    public float OrthoSize;
    public float LevelOrthoSize;
    public Collider2D FollowButton;
    public GameObject LevelButtonsRoot;

    public LevelButtonController[] LevelButtons;

    private GameObject UnlockedLevelPrefab;
    private GameObject LockedLevelPrefab;

    public void Selected()
    {
        // With no FollowButton assigned, the level-button root is left untouched too.
        if (FollowButton != null)
        {
            FollowButton.enabled = false;
            LevelButtonsRoot.SetActiveWithCheck(true);
        }
    }

    public void DeSelected(bool reEnable = true)
    {
        if (FollowButton != null)
        {
            // Passing false keeps the collider disabled after the buttons are hidden.
            if (reEnable)
                FollowButton.enabled = true;
            LevelButtonsRoot.SetActiveWithCheck(false);
        }
    }
}
