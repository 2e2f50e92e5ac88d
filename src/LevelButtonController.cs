/*
 * Campaign level button that shows its level number and reads its saved lock state and star count
 * from CampaignManager by planet and level. Locked buttons are greyed, show LockedIcon and cannot
 * be tapped. Unlocked buttons spawn five star markers in an arc. A tap reports LevelNumber to
 * PSManager.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using MelnoRo.Utilities.Buttons;

public class LevelButtonController : ButtonWithText
{
    public GameObject Highlight;
    public GameObject LockedIcon;
    public PlanetSelectionManager PSManager;
    public Planets Planet;

    public int LevelNumber;

    public Color Color;

    public bool Locked = true;


    private GameObject[] _stars = new GameObject[5];
    private static string FilledStarPath = "GUI/LevelStar";
    private static string UnfilledStarPath = "GUI/UnfilledLevelStar";
    private static GameObject _filledStar;
    private static GameObject _unfilledStar;

    /// <summary>
    /// Static, so every button shares one set of star offsets. Each Initialize rewrites the same
    /// values.
    /// </summary>
    private static Vector3[] _starPositions = new Vector3[5];

    protected override void Initialize()
    {
        if (_filledStar == null)
        {
            _filledStar = Resources.Load<GameObject>(FilledStarPath);
        }
        if (_unfilledStar == null)
        {
            _unfilledStar = Resources.Load<GameObject>(UnfilledStarPath);
        }
        // The offsets trace an arc over the button, from its left side, across the top, to its
        // right side.
        _starPositions[0] = new Vector3(-39f, 2f);
        _starPositions[1] = new Vector3(-29f, 29f);
        _starPositions[2] = new Vector3(0f, 39f);
        _starPositions[3] = new Vector3(29f, 29f);
        _starPositions[4] = new Vector3(39f, 2f);
        TextData = new ButtonText[] {new ButtonText { Text = LevelNumber.ToString(), Size = 24, Offset = Vector2.zero, Outlined = false }};

        // Initialize adds the listener each time it runs, so repeated calls would report the level
        // more than once.
        if (OnTap == null)
            OnTap = new UnityEvent();
        OnTap.AddListener(UpdateSelectionManager);
        base.Initialize();
        Setup();
    }

    private void UpdateSelectionManager()
    {
        PSManager.LevelSelected(LevelNumber);
    }

    private void Setup()
    {
        // LevelNumber is 1-based while the saved list is 0-based, so level 1 reads index 0.
        var data = CampaignManager.PlanetCollection[Planet].PersistedData.PersistedLevelData[LevelNumber - 1];
        Locked = data.Locked;
        if (Locked)
        {
            GetComponent<SpriteRenderer>().color = Color.gray;
            LockedIcon.SetActiveWithCheck(true);
            Highlight.SetActiveWithCheck(false);
            GeneratedText[0].gameObject.SetActiveWithCheck(false);
            // The grey tint is set, but the sprite is hidden and the collider is turned off, so a
            // locked button cannot receive taps.
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<Collider2D>().enabled = false;
        }
        else
        {
            GetComponent<SpriteRenderer>().color = Color;
            LockedIcon.SetActiveWithCheck(false);
            Highlight.SetActiveWithCheck(true);
            GeneratedText[0].gameObject.SetActiveWithCheck(true);
            SetupStars(data.Stars);
        }
    }

    public void SetupStars(int stars)
    {
        for (var i = 0; i < _stars.Length; i++)
        {
            // Stars earned fill from the left. For example, stars = 3 fills indices 0 to 2 and
            // leaves 3 and 4 unfilled.
            if (stars > i)
            {
                _stars[i] = Instantiate(_filledStar);
            }
            else
            {
                _stars[i] = Instantiate(_unfilledStar);
            }
            // Assigning parent keeps the world pose. The local values set after it place each star
            // relative to the button.
            _stars[i].transform.parent = transform;
            _stars[i].transform.localPosition = _starPositions[i];
            _stars[i].transform.localRotation = Quaternion.identity;
            _stars[i].transform.localScale = Vector3.one;
        }
    }
}
