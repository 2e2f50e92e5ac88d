/*
 * Drives the campaign selection screen in two steps: SelectPlanet first focuses a planet (camera
 * follow, header, theme colours, first-level items), and a second call with the same planet opens
 * its level view, where LevelSelected fills in the level's stats, stars, reward and layout
 * preview. Sub-panels in SubPanels are slid in and out by coroutines, with _currentIndex tracking
 * which one is showing. TransitionForward and ReturnPressed step that index up and down, and
 * ReturnPressed at index 0 backs out to the main menu through ClearSelection. CampaignManager
 * holds the shared selection, and PlanetRoots must be ordered so that a planet's enum value is its
 * index.
 */
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using MelnoRo.UI.Input;

public class PlanetSelectionManager : MonoBehaviour {
    public Text HeaderText;
    public Text SubtitleText;
    public GameObject SelectionUI;
    public Text WaveCountText;
    public Text EnemyCountText;
    public Text BossCountText;
    public Text DescriptionText;
    public GameObject[] DifficultyStars;
    public GameObject Rewards;
    public Text RewardsText;
    public GameObject NoRewards;
    public PlanetRoot[] PlanetRoots;
    public GameObject BackButton;
    public GameObject LevelHighlight;
    public PreviewGenerator Generator;
    public SpriteRenderer LaunchButton;
    public Image DifficultyHighlight;
    public Text[] TextToColor;
    public Image[] BackgroundsToColor;
    public Image[] BarsToColor;
    public GameObject[] FirstLevelItems;
    public GameObject[] SecondLevelItems;
    public GameObject Instructions;
    public GameObject MainMenu;
    public AudioClip SFX;
    public InputFacade InputFacade;
    /// <summary>
    /// Maps each planet to its level buttons, filled in Awake from PlanetRoots; LevelSelected
    /// indexes the array with a 1-based level number, so button 0 is level 1.
    /// </summary>
    private readonly Dictionary<Planets, LevelButtonController[]> _levelButtons = new Dictionary<Planets, LevelButtonController[]>(new PlanetsComparer());
    /// <summary>
    /// Button of the last chosen level; its position places LevelHighlight.
    /// </summary>
    private LevelButtonController CurrentSelection;
    private GameObject LevelButton;
    private static string LevelButtonPath = "GUI/LevelButton";
    private GameObject LockedLevelButton;
    private static string LockedLevelButtonPath = "GUI/LockedLevelButton";
    /// <summary>
    /// Which entry of SubPanels is showing; 0 is the first panel, raised by TransitionForward and
    /// lowered by ReturnPressed.
    /// </summary>
    private int _currentIndex;
    /// <summary>
    /// Set while a MovePanelIn or MovePanelOut coroutine runs, so CancelTransitions knows whether
    /// there is a slide to stop.
    /// </summary>
    private bool _movingIn;
    private bool _movingOut;

    /// <summary>
    /// Mirrors CampaignManager.CurrentPlanet so SelectPlanet can tell a repeat pick of the same
    /// planet from a new choice.
    /// </summary>
    private Planets _currentPlanet;
    public GameObject[] SubPanels;

    public void Awake() {
        // The level details stay hidden until LevelSelected has filled them in.
        SelectionUI.SetActiveWithCheck(false);
        for (var i = 0; i < PlanetRoots.Length; i++) {
            // Dictionary.Add throws if two roots name the same planet.
            _levelButtons.Add(PlanetRoots[i].Planet, PlanetRoots[i].LevelButtons);
        }

        if (LevelButton == null) {
            // Loaded from Resources only when not already set; Resources.Load yields null if
            // nothing exists at the path.
            LevelButton = Resources.Load<GameObject>(LevelButtonPath);
        }

        if (LockedLevelButton == null) {
            LockedLevelButton = Resources.Load<GameObject>(LockedLevelButtonPath);
        }

        SetActiveObject(FirstLevelItems, false);
        SetActiveObject(SecondLevelItems, false);
    }

    public void SelectPlanet(int planet) {
        MainMenu.SetActiveWithCheck(false);
        Instructions.SetActiveWithCheck(false);

        // A repeat pick of the current planet opens its level view, while a different planet is
        // only focused and themed, so entering the levels takes two calls.
        if (planet == (int) _currentPlanet) {
            if (planet == (int) Planets.Mercury ||
                planet == (int) Planets.Venus ||
                planet == (int) Planets.Earth ||
                planet == (int) Planets.Mars ||
                planet == (int) Planets.Jupiter) {
                // Only the first entry slides panel 0 in and sets up the camera; LevelSelected
                // then activates SelectionUI, so later repeat picks skip this block and just
                // reselect level 1.
                if (!SelectionUI.activeSelf && _currentIndex == 0) {
                    TransitionForward(true);
                    var planetRoot = PlanetRoots[planet].gameObject;

                    // Camera bounds become a 20000-unit square centred on the planet root, using
                    // the level view's orthographic size.
                    InputFacade.OverrideClampSize(
                        new Vector2(planetRoot.transform.position.x - 10000, planetRoot.transform.position.y - 10000),
                        new Vector2(planetRoot.transform.position.x + 10000, planetRoot.transform.position.y + 10000),
                        PlanetRoots[planet].LevelOrthoSize);
                    GDGameManager.Instance.FreezeRotations = true;
                    // With rotations frozen, this object copies the planet root's rotation.
                    transform.localRotation = planetRoot.transform.rotation;
                    PlanetRoots[planet].Selected();
                }

                LevelSelected(1);
                SetActiveObject(FirstLevelItems, false);
                SetActiveObject(SecondLevelItems, true);
            }
        } else {
            CampaignManager.CurrentPlanet = (Planets) planet;
            _currentPlanet = CampaignManager.CurrentPlanet;
            HeaderText.text = CampaignManager.CurrentPlanet.ToString();
            SubtitleText.text = CampaignManager.SelectedPlanetData.Description;

            // Each of the three recolouring loops applies one of the planet root's theme colours
            // to every element of its array.
            for (var i = 0; i < BarsToColor.Length; i++) {
                BarsToColor[i].color = PlanetRoots[planet].BarColor;
            }

            for (var i = 0; i < BackgroundsToColor.Length; i++) {
                BackgroundsToColor[i].color = PlanetRoots[planet].BackgroundColor;
            }

            for (var i = 0; i < TextToColor.Length; i++) {
                TextToColor[i].color = PlanetRoots[planet].TextColor;
            }

            var planetGameObject = PlanetRoots[planet].gameObject;

            // The camera follows the planet at the root's OrthoSize; ReturnPressed calls
            // ClearFollowObject to undo this.
            InputFacade.FollowObject(planetGameObject, PlanetRoots[planet].OrthoSize);
            SetActiveObject(SecondLevelItems, false);
            SetActiveObject(FirstLevelItems, true);
        }
    }

    private void SetActiveObject(GameObject[] levelArray, bool enabled) {
        for (var i = 0; i < levelArray.Length; i++) {
            levelArray[i].SetActiveWithCheck(enabled);
        }
    }

    public void ClearSelection() {
        // Indexed by _currentPlanet, so this must run before it is reset to None below.
        PlanetRoots[(int) _currentPlanet].DeSelected(true);
        GDGameManager.Instance.FreezeRotations = false;
        SelectionUI.SetActiveWithCheck(false);
        MainMenu.SetActiveWithCheck(true);
        SetActiveObject(FirstLevelItems, false);
        SetActiveObject(SecondLevelItems, false);

        if (CampaignManager.CurrentPlanet != Planets.None) {
            CampaignManager.CurrentPlanet = Planets.None;
            _currentPlanet = Planets.None;
        }
    }

    /// <summary>
    /// level is 1-based: level 1 reads button index 0, and 0 or a level beyond the planet's button
    /// count throws; CampaignManager.CurrentPlanet must be a key in _levelButtons.
    /// </summary>
    public void LevelSelected(int level) {
        // The old layout preview is cleared before the new one is generated at the end.
        Generator.Clear();
        CurrentSelection = _levelButtons[CampaignManager.CurrentPlanet][level - 1];
        LevelHighlight.transform.position = CurrentSelection.gameObject.transform.position;
        LevelHighlight.SetActiveWithCheck(true);
        SoundManager.Instance.PlayUIEffect(SFX);
        // Stored before the enemy and boss counts below, which pass SelectedLevel to EnemyManager.
        CampaignManager.SelectedLevel = level;
        // A tab is put before each number before it is placed into the localized format string.
        WaveCountText.text =
            string.Format(ScriptLocalization.Planet_Wave_Count, "\t" +
                          CampaignManager.SelectedLevelData.NumberOfWaves);
        EnemyCountText.text = string.Format(ScriptLocalization.Planet_Enemy_Count, "\t" +
                                            EnemyManager.Instance.GetTotalEnemies(CampaignManager.CurrentPlanet,
                                                CampaignManager.SelectedLevel));
        BossCountText.text = string.Format(ScriptLocalization.Planet_Boss_Count, "\t" +
                                           EnemyManager.Instance.GetTotalBosses(CampaignManager.CurrentPlanet,
                                               CampaignManager.SelectedLevel));
        DescriptionText.text = CampaignManager.SelectedLevelData.Description;

        // The five persisted flags map in order to DifficultyStars 0 to 4 (normal, bonus half,
        // bonus, hard, nightmare), so the array needs at least five entries.
        if (CampaignManager.SelectedLevelPersistedData.NormalEarned) {
            DifficultyStars[0].SetActiveWithCheck(true);
        } else {
            DifficultyStars[0].SetActiveWithCheck(false);
        }

        if (CampaignManager.SelectedLevelPersistedData.BonusHalfEarned) {
            DifficultyStars[1].SetActiveWithCheck(true);
        } else {
            DifficultyStars[1].SetActiveWithCheck(false);
        }

        if (CampaignManager.SelectedLevelPersistedData.BonusEarned) {
            DifficultyStars[2].SetActiveWithCheck(true);
        } else {
            DifficultyStars[2].SetActiveWithCheck(false);
        }

        if (CampaignManager.SelectedLevelPersistedData.HardEarned) {
            DifficultyStars[3].SetActiveWithCheck(true);
        } else {
            DifficultyStars[3].SetActiveWithCheck(false);
        }

        if (CampaignManager.SelectedLevelPersistedData.NightmareEarned) {
            DifficultyStars[4].SetActiveWithCheck(true);
        } else {
            DifficultyStars[4].SetActiveWithCheck(false);
        }

        // UpdateAvailableReward decides whether the reward is shown; AvailableReward is read only
        // after it returns true, so a reward of 25 shows as " +25".
        if (CampaignManager.UpdateAvailableReward()) {
            Rewards.SetActiveWithCheck(true);
            NoRewards.SetActiveWithCheck(false);
            RewardsText.text = string.Format(" +{0}", CampaignManager.AvailableReward);
        } else {
            Rewards.SetActiveWithCheck(false);
            NoRewards.SetActiveWithCheck(true);
        }

        // The preview is drawn from the level's layout with three fixed colours.
        Generator.Generate(CampaignManager.SelectedLevelData.Layout, new Color32(145, 0, 255, 255),
            new Color32(150, 150, 150, 255), new Color32(50, 50, 50, 255));
        SelectionUI.SetActiveWithCheck(true);
    }

    /// <summary>
    /// Refreshes only the texts and reward for the level already chosen, leaving stars, highlight
    /// and preview as they are; SelectedLevel must already be set by LevelSelected.
    /// </summary>
    public void DifficultySelect() {
        WaveCountText.text =
            string.Format(ScriptLocalization.Planet_Wave_Count, "\t" +
                          CampaignManager.SelectedLevelData.NumberOfWaves);
        EnemyCountText.text = string.Format(ScriptLocalization.Planet_Enemy_Count, "\t" +
                                            EnemyManager.Instance.GetTotalEnemies(CampaignManager.CurrentPlanet,
                                                CampaignManager.SelectedLevel));
        BossCountText.text = string.Format(ScriptLocalization.Planet_Boss_Count, "\t" +
                                           EnemyManager.Instance.GetTotalBosses(CampaignManager.CurrentPlanet,
                                               CampaignManager.SelectedLevel));
        DescriptionText.text = CampaignManager.SelectedLevelData.Description;

        if (CampaignManager.UpdateAvailableReward()) {
            Rewards.SetActiveWithCheck(true);
            NoRewards.SetActiveWithCheck(false);
            RewardsText.text = string.Format(" +{0}", CampaignManager.AvailableReward);
        } else {
            Rewards.SetActiveWithCheck(false);
            NoRewards.SetActiveWithCheck(true);
        }
    }

    public void ReturnPressed() {
        // Any slide in progress is stopped and every sub-panel hidden before the new moves start.
        CancelTransitions();

        if (_currentIndex == 0) {
            // At the first panel, going back leaves the planet entirely: the panel slides out and
            // the selection, camera follow and rotation freeze are cleared.
            StartCoroutine(MovePanelOut(_currentIndex));
            ClearSelection();
            InputFacade.ClearFollowObject();
            SoundManager.Instance.PlayUIEffect(SFX);
        } else {
            if (_currentIndex == 1) {
                // Returning to panel 0 restores the header, highlight and planet selection that
                // TransitionForward hid when leaving it.
                HeaderText.transform.parent.gameObject.SetActiveWithCheck(true);
                LevelHighlight.SetActiveWithCheck(true);
                PlanetRoots[(int) _currentPlanet].Selected();
            }

            StartCoroutine(MovePanelOut(_currentIndex));
            // The outgoing coroutine already holds the old index, so the decrement only affects
            // the panel sliding in.
            _currentIndex--;
            StartCoroutine(MovePanelIn(_currentIndex));
            SoundManager.Instance.PlayUIEffect(SFX);
        }
    }

    /// <summary>
    /// enabled true is the first entry from SelectPlanet, where the current panel slides in without
    /// moving the index; otherwise the index advances by one, and callers must keep it within
    /// SubPanels.
    /// </summary>
    public void TransitionForward(bool enabled = false) {
        CancelTransitions();

        if (enabled) {
            BackButton.SetActiveWithCheck(true);
            StartCoroutine(MovePanelIn(_currentIndex));
            SoundManager.Instance.PlayUIEffect(SFX);
        } else {
            if (_currentIndex == 0) {
                // Leaving panel 0 hides the planet header and level highlight and deselects the
                // planet; ReturnPressed reverses this.
                HeaderText.transform.parent.gameObject.SetActiveWithCheck(false);
                LevelHighlight.SetActiveWithCheck(false);
                PlanetRoots[(int) _currentPlanet].DeSelected();
            }

            StartCoroutine(MovePanelOut(_currentIndex));
            _currentIndex++;
            StartCoroutine(MovePanelIn(_currentIndex));
            SoundManager.Instance.PlayUIEffect(SFX);
        }
    }

    private void CancelTransitions() {
        if (_movingOut || _movingIn) {
            //If moving in either direction: Cancel that movement
            StopAllCoroutines();
            // A stopped slide would leave a panel partly on screen, so every sub-panel is hidden;
            // the next MovePanelIn places and shows its panel again, and when nothing is moving
            // the panels are left as they are.
            for (var i = 0; i < SubPanels.Length; i++) {
                SubPanels[i].SetActiveWithCheck(false);
            }
        }
    }

    /// <summary>
    /// This was an idea for transitions where there were subpanels that could be transitioned between
    /// </summary>
    private IEnumerator MovePanelIn(int index) {
        // The panel starts 2000 units along x and each step moves it 12.8% of the remaining
        // distance toward zero (2000, 1744, about 1521, ...), so about 56 steps of at least 0.016
        // real seconds pass before it is within 1 unit and snapped to zero; real-time waits keep
        // this running when Time.timeScale is 0.
        _movingIn = true;
        var startPosition = new Vector2(2000, 0);
        SubPanels[index].transform.localPosition = startPosition;
        SubPanels[index].SetActiveWithCheck(true);
        while (Vector3.Distance(SubPanels[index].transform.localPosition, Vector3.zero) > 1) {
            SubPanels[index].transform.localPosition =
                Vector2.Lerp(SubPanels[index].transform.localPosition, Vector3.zero, .128f);
            yield return new WaitForSecondsRealtime(.016f);
        }

        SubPanels[index].transform.localPosition = Vector3.zero;
        _movingIn = false;
    }

    private IEnumerator MovePanelOut(int index) {
        _movingOut = true;
        SubPanels[index].transform.localPosition = Vector3.zero;
        // Slides the panel from the centre 2000 units up with the same 12.8% easing, then
        // deactivates it, so panels leave upward but enter from the side.
        var target = new Vector3(0, 2000, 0);
        while (Vector3.Distance(SubPanels[index].transform.localPosition, target) > 1) {
            SubPanels[index].transform.localPosition =
                Vector2.Lerp(SubPanels[index].transform.localPosition, target, .128f);
            yield return new WaitForSecondsRealtime(.016f);
        }

        SubPanels[index].transform.localPosition = target;
        SubPanels[index].SetActiveWithCheck(false);
        _movingOut = false;
    }

    private void OnDisable() {
        // Any slide still running is stopped when this component is disabled.
        StopAllCoroutines();
    }
}
