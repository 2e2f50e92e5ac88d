/*
 * Runs the endless-mode setup screen. A stack of SubPanels slides in and out through coroutines,
 * and _currentIndex marks the panel on screen. Clicking a map button picks a layout and draws its
 * preview, while the dropdown drives the rewards label. TransitionForward(true) opens the screen,
 * showing CommonItems and hiding ItemsToDisable, and ReturnPressed at index 0 undoes that. Every
 * transition calls CancelTransitions first, because the slide coroutines share the moving flags
 * and panel positions. LoadEndlessMode passes the gathered settings to GDGameManager.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EndlessModeUIController: MonoBehaviour
{
    public Dropdown DifficultyDropdown;
    public InputField Seed;
    public Slider GroundAirBias;
    public Text RewardsMultiplier;
    public PreviewGenerator Generator;

    public GameObject CommonItems;
    public GameObject Blur;

    public GameObject MapSelector;
    public GameObject DefaultMap;

    public GameObject[] ItemsToDisable;

    public GameObject[] SubPanels;
    public AudioClip SFX;

    /// <summary>
    /// Index into SubPanels of the panel on screen. Callers must keep forward and back steps within
    /// the array's bounds.
    /// </summary>
    private int _currentIndex = 0;

    /// <summary>
    /// Set while a slide coroutine runs. CancelTransitions checks them to decide whether running
    /// slides must be stopped.
    /// </summary>
    private bool _movingIn = false;
    private bool _movingOut = false;

    /// <summary>
    /// Starts as Corner_Original. Opening the screen replaces it with DefaultMap's layout.
    /// </summary>
    private Layouts _selectedLayout = Layouts.Corner_Original;

    private void Start()
    {
        // The multiplier is the dropdown index plus one, shown with two decimals. Index 2 gives
        // "x3.00".
        RewardsMultiplier.text = string.Format("x{0:F2}", (DifficultyDropdown.value + 1));
    }

    public void LayoutSelected(GameObject caller)
    {
        Generator.Clear();
        PreviewOnLoad preview = caller.GetComponent<PreviewOnLoad>();
        // Reparents the selector marker under the clicked button and zeroes its local pose, so it
        // sits exactly on that button.
        MapSelector.transform.parent = caller.transform;
        MapSelector.transform.localPosition = Vector3.zero;
        MapSelector.transform.localRotation = Quaternion.identity;
        _selectedLayout = preview.Layout;
        Generator.Generate(preview.Layout, new Color(0.5686275f, 0, 1f, 1f), new Color(0.5882353f, 0.5882353f, 0.5882353f, 1), new Color(0.19607843f, 0.19607843f, 0.19607843f, 1));
    }

    public void ReturnPressed()
    {
        CancelTransitions();

        // At index 0 the whole screen closes: the shared items hide, the panel slides out and the
        // items hidden on open come back. The index is left at 0.
        if (_currentIndex == 0)
        {
            CommonItems.SetActiveWithCheck(false);
            StartCoroutine(MovePanelOut(_currentIndex));

            foreach (GameObject item in ItemsToDisable)
            {
                item.SetActiveWithCheck(true);
            }
        }
        else
        {
            StartCoroutine(MovePanelOut(_currentIndex));

           // Decrements before starting the slide-in, so the previous panel enters while the
           // current one leaves. Both coroutines run at the same time.
           --_currentIndex;

            StartCoroutine(MovePanelIn(_currentIndex));
            SoundManager.Instance.PlayUIEffect(SFX);

        }
    }

    public void TransitionForward(bool enabled = false)
    {
        CancelTransitions();


        // Opening shows the current panel without changing the index, then selects DefaultMap so a
        // preview and layout exist right away.
        if (enabled)
        {
            CommonItems.SetActiveWithCheck(true);
            StartCoroutine(MovePanelIn(_currentIndex));
            foreach (GameObject item in ItemsToDisable)
            {
                item.SetActiveWithCheck(false);
            }
            SoundManager.Instance.PlayUIEffect(SFX);
            LayoutSelected(DefaultMap);
        }
        else
        {
            StartCoroutine(MovePanelOut(_currentIndex));
            // Steps forward: the old panel slides out as the next index slides in.
            ++_currentIndex;

            StartCoroutine(MovePanelIn(_currentIndex));
            SoundManager.Instance.PlayUIEffect(SFX);
        }
    }

    private void CancelTransitions()
    {
        if (_movingOut || _movingIn)
        {

            // Stops both slides midway. Hiding every sub-panel afterwards clears half-moved
            // panels, and the next MovePanelIn resets its panel's start position.
            StopAllCoroutines();

            for (int i = 0; i < SubPanels.Length; i++)
            {
                SubPanels[i].SetActiveWithCheck(false);
            }

        }
    }

    private IEnumerator MovePanelIn(int index)
    {
        _movingIn = true;

        // The panel enters from 2000 units to the right of centre.
        SubPanels[index].transform.localPosition = new Vector2(2000f, 0);
        SubPanels[index].SetActiveWithCheck(true);

        while (Vector3.Distance(SubPanels[index].transform.localPosition, Vector3.zero) > 1f)
        {

            // Each step covers 12.8% of the remaining distance, about every 1/60 s of scaled time.
            // From 2000 units it takes roughly 56 steps, near 0.93 s, to get within 1 unit, and
            // then snaps to centre.
            SubPanels[index].transform.localPosition = Vector2.Lerp(SubPanels[index].transform.localPosition, Vector3.zero, 0.128f);
            yield return new WaitForSeconds(0.016666668f);

        }

        SubPanels[index].transform.localPosition = Vector3.zero;
        _movingIn = false;

    }

    private IEnumerator MovePanelOut(int index)
    {
        _movingOut = true;

        // The outgoing panel snaps to centre first, then eases 2000 units up with the same rate.
        // It is deactivated once it reaches the target.
        SubPanels[index].transform.localPosition = Vector3.zero;
        Vector3 target = new Vector3(0, 2000f, 0f);
        while (Vector3.Distance(SubPanels[index].transform.localPosition, target) > 1f)
        {

            SubPanels[index].transform.localPosition = Vector2.Lerp(SubPanels[index].transform.localPosition, target, 0.128f);
            yield return new WaitForSeconds(0.016666668f);

        }

        SubPanels[index].transform.localPosition = target;
        SubPanels[index].SetActiveWithCheck(false);

        _movingOut = false;
    }

    public void HandleDifficultyChange(int value)
    {
        // Uses the same index-plus-one formula as Start, so selecting index 0 shows "x1.00".
        RewardsMultiplier.text = string.Format("x{0:F2}", (value + 1));
    }

    public void HandleSeedChanged(string value)
    {

    }


    public void HandleBiasChange(float value)
    {
        // Recomputes from the dropdown alone, so moving the bias slider never changes the
        // displayed multiplier.
        RewardsMultiplier.text = string.Format("x{0:F2}", (DifficultyDropdown.value + 1));
    }

    public void LoadEndlessMode()
    {

        // The dropdown index plus 2 becomes the Difficulty enum value, and index plus one is
        // passed as the multiplier. The seed text, the slider bias and a Grid built from the
        // chosen layout with fixed colours go along with them.
        GDGameManager.Instance.LoadLevel("Game", GameMode.SP_Endless, (Difficulty)DifficultyDropdown.value + 2, DifficultyDropdown.value + 1, Seed.text, 1f, 1f, GroundAirBias.value, new Grid(LayoutUtility.GetLayout(_selectedLayout), new Color(0f, 0.5176471f, 1f), new Color(0.52156866f, 0.03137255f, 0.83137256f), new Color(0.23529412f, 0.23529412f, 0.23529412f)));
    }

    private void OnDisable()
    {
        // Stops any slide still running when the object is disabled.
        StopAllCoroutines();
    }

}
