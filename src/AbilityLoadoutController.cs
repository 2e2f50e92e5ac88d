/*
 * Drives the loadout screen where a slot is chosen and then filled by tapping ability tiles.
 * AddAbilitySelected stores the slot and its current ability in _index and _lastSelected.
 * AddAbilityClosed uses that shared focus: a first tap on a tile previews it, and a second tap on
 * the same available tile writes it into the slot and returns. For abilities that can be bought it
 * shows RP and gem prices, and a purchase happens only when PromptForRP or PromptForGems is
 * followed by OKPressed, which reads the prompt flags. Whichever of the endless or planet
 * controllers is assigned receives the screen transitions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AbilityLoadoutController : MonoBehaviour
{

    public EndlessModeUIController EndlessController;
    public PlanetSelectionManager PlanetSelectionController;

    public GameObject AbilitySelect1;
    public GameObject AbilitySelect2;
    public GameObject AbilitySelect3;
    public Text AbilityDescription;

    public GameObject AbilityHighlight;

    public GameObject RPButton;
    public GameObject GemButton;
    public Text RPButtonText;
    public Text GemButtonText;
    public GameObject UnlockText;

    public GameObject SwordButton;
    public GameObject NapalmButton;
    public GameObject EMPButton;
    public GameObject StormButton;
    public GameObject BioBombButton;
    public GameObject FrostButton;
    public GameObject CoreShieldButton;
    public GameObject TowerBuffButton;

    public GameObject AbilityUnlock;
    public GameObject ConfirmBox;
    public Text ConfirmText;

    /// <summary>
    /// Slot number being edited, normally 1 to 3 as passed to AddAbilitySelected; it decides which
    /// CurrentPlayer ability field a confirmed tap writes.
    /// </summary>
    private int _index;
    /// <summary>
    /// Ability currently focused on screen; None means no tile has been tapped yet for an empty
    /// slot, so the next tap only previews.
    /// </summary>
    private GameEnums.Abilities _lastSelected;
    /// <summary>
    /// Pending purchase chosen in the confirm box; set by the prompt methods and cleared only by
    /// OKPressed or CancelPressed.
    /// </summary>
    private bool _promptRP;
    private bool _promptGem;

    /// <summary>
    /// Resets the unlock effect and any pending prompt, then lays out the slots. Outside dev mode
    /// with exactly two abilities researched, two slots sit at x -60 and 60 and the third is
    /// hidden; otherwise all three sit at -120, 0 and 120.
    /// </summary>
    public void OnEnable()
    {
        AbilityUnlock.SetActiveWithCheck(false);
        _promptRP = _promptGem = false;

        if (!GDGameManager.Instance.DevModeActive && ResearchUtilities.GetTotalAbilities() == 2)
        {
            AbilitySelect1.SetActiveWithCheck(true);
            AbilitySelect2.SetActiveWithCheck(true);

            AbilitySelect1.transform.localPosition = new Vector3(-60, 0, 0);
            AbilitySelect2.transform.localPosition = new Vector3(60, 0, 0);

            AbilitySelect3.SetActiveWithCheck(false);
        }
        else
        {
            AbilitySelect1.SetActiveWithCheck(true);
            AbilitySelect2.SetActiveWithCheck(true);
            AbilitySelect3.SetActiveWithCheck(true);

            AbilitySelect1.transform.localPosition = new Vector3(-120, 0, 0);
            AbilitySelect2.transform.localPosition = Vector3.zero;
            AbilitySelect3.transform.localPosition = new Vector3(120, 0, 0);
        }
    }


    /// <summary>
    /// Called with the tapped slot number. The slot's current ability becomes the focus, so tapping
    /// that same tile next assigns it at once. An index other than 1 to 3 keeps the previous focus.
    /// </summary>
    public void AddAbilitySelected (int index)
    {
        _index = index;

        if (_index == 1)
            _lastSelected = CurrentPlayer.Ability1;

        if (_index == 2)
            _lastSelected = CurrentPlayer.Ability2;

        if (_index == 3)
            _lastSelected = CurrentPlayer.Ability3;

        // A slot holds an owned ability or none, so the purchase controls of an earlier preview go;
        // an empty slot also hides the highlight, so nothing looks selected.
        RPButton.SetActiveWithCheck(false);
        GemButton.SetActiveWithCheck(false);
        UnlockText.SetActiveWithCheck(false);
        if (_lastSelected != GameEnums.Abilities.None)
            HighlightButton();
        else
            AbilityHighlight.SetActiveWithCheck(false);

        // Both controllers are optional; whichever is assigned moves on to the tile view, and if
        // both are set both transition.
        if (EndlessController != null)
            EndlessController.TransitionForward(false);

        if (PlanetSelectionController != null)
            PlanetSelectionController.TransitionForward(false);
    }

    /// <summary>
    /// Handles a tap on an ability tile, with abilityIndex cast to the enum. Example: slot 2 holds
    /// Sword; tapping Napalm previews it, and tapping Napalm again stores it in Ability2 if it is
    /// available. Tapping the focused tile while it is still locked only refreshes the description.
    /// </summary>
    public void AddAbilityClosed(int abilityIndex)
    {
        GameEnums.Abilities selectedAbility = (GameEnums.Abilities)abilityIndex;

        AbilityDescription.text = AbilityUtilities.GetAbilityText(selectedAbility);

        // First tap after an empty slot: focus the tile and show its purchase state.
        if (_lastSelected == GameEnums.Abilities.None)
        {
            _lastSelected = selectedAbility;

            // Purchase controls appear only for abilities that AvailableToPurchase accepts; costs
            // are shown as plain numbers.
            if (AbilityUtilities.AvailableToPurchase(selectedAbility))
            {
                RPButton.SetActiveWithCheck(true);
                GemButton.SetActiveWithCheck(true);

                RPButtonText.text = "" + AbilityUtilities.GetRPCost(selectedAbility);
                GemButtonText.text = "" + AbilityUtilities.GetGemCost(selectedAbility);
                UnlockText.SetActiveWithCheck(true);

                // A price equal to the balance counts as affordable. With cost 50 and 50 RP the
                // button is white and its collider is on; with 49 RP it turns red and the collider
                // is disabled, so the button cannot be tapped.
                if (AbilityUtilities.GetRPCost(selectedAbility) <= CurrentPlayer.ResearchPoints)
                {
                    RPButton.GetComponent<SpriteRenderer>().color = Color.white;
                    RPButton.GetComponent<Collider2D>().enabled = true;
                    RPButtonText.color = Color.white;
                }
                else
                {
                    RPButton.GetComponent<SpriteRenderer>().color = Color.red;
                    RPButton.GetComponent<Collider2D>().enabled = false;
                    RPButtonText.color = Color.red;
                }

                if (AbilityUtilities.GetGemCost(selectedAbility) <= CurrentPlayer.Gems)
                {
                    GemButton.GetComponent<SpriteRenderer>().color = Color.white;
                    GemButton.GetComponent<Collider2D>().enabled = true;
                    GemButtonText.color = Color.white;
                    
                }
                else
                {
                    GemButton.GetComponent<SpriteRenderer>().color = Color.red;
                    GemButton.GetComponent<Collider2D>().enabled = false;
                    GemButtonText.color = Color.red;
                }
            }
            else
            {
                RPButton.SetActiveWithCheck(false);
                GemButton.SetActiveWithCheck(false);
                UnlockText.SetActiveWithCheck(false);
            }


            HighlightButton();
        }
        else if (_lastSelected != selectedAbility)
        {
            _lastSelected = selectedAbility;


            if (AbilityUtilities.AvailableToPurchase(selectedAbility))
            {
                RPButton.SetActiveWithCheck(true);
                GemButton.SetActiveWithCheck(true);

                RPButtonText.text = "" + AbilityUtilities.GetRPCost(selectedAbility);
                GemButtonText.text = "" + AbilityUtilities.GetGemCost(selectedAbility);
                UnlockText.SetActiveWithCheck(true);

                if (AbilityUtilities.GetRPCost(selectedAbility) <= CurrentPlayer.ResearchPoints)
                {
                    RPButton.GetComponent<SpriteRenderer>().color = Color.white;
                    RPButton.GetComponent<Collider2D>().enabled = true;
                    RPButtonText.color = Color.white;
                }
                else
                {
                    RPButton.GetComponent<SpriteRenderer>().color = Color.red;
                    RPButton.GetComponent<Collider2D>().enabled = false;
                    RPButtonText.color = Color.red;
                }

                if (AbilityUtilities.GetGemCost(selectedAbility) <= CurrentPlayer.Gems)
                {
                    GemButton.GetComponent<SpriteRenderer>().color = Color.white;
                    GemButton.GetComponent<Collider2D>().enabled = true;
                    GemButtonText.color = Color.white;

                }
                else
                {
                    GemButton.GetComponent<SpriteRenderer>().color = Color.red;
                    GemButton.GetComponent<Collider2D>().enabled = false;
                    GemButtonText.color = Color.red;
                }
            }
            else
            {
                RPButton.SetActiveWithCheck(false);
                GemButton.SetActiveWithCheck(false);
                UnlockText.SetActiveWithCheck(false);
            }

            HighlightButton();
        }
        else if(_lastSelected == selectedAbility && AbilityUtilities.IsAvailable(selectedAbility))
        {
            if (_index == 1)
                CurrentPlayer.Ability1 = selectedAbility;

            if (_index == 2)
                CurrentPlayer.Ability2 = selectedAbility;

            if (_index == 3)
                CurrentPlayer.Ability3 = selectedAbility;

            if (EndlessController != null)
                EndlessController.ReturnPressed();

            if (PlanetSelectionController != null)
                PlanetSelectionController.ReturnPressed();
        }
    }

    /// <summary>
    /// Opens the confirm box for an RP purchase of the focused ability. The localized template gets
    /// the enum name as {0} and the RP cost as {1}. The purchase itself waits for OKPressed.
    /// </summary>
    public void PromptForRP()
    {
        _promptRP = true;
        ConfirmText.text = string.Format(I2.Loc.ScriptLocalization.AbilityPurchaseRP, _lastSelected, AbilityUtilities.GetRPCost(_lastSelected));

        ConfirmBox.SetActiveWithCheck(true);
    }

    /// <summary>
    /// Same as PromptForRP, using the gem template and the gem cost.
    /// </summary>
    public void PromptForGems()
    {
        _promptGem = true;
        ConfirmText.text = string.Format(I2.Loc.ScriptLocalization.AbilityPurchaseGems, _lastSelected, AbilityUtilities.GetGemCost(_lastSelected));
        ConfirmBox.SetActiveWithCheck(true);
    }


    /// <summary>
    /// Runs from OKPressed. The balance is checked again, so with too few RP nothing changes and
    /// the box simply closes. On success the points are spent, the ability is unlocked, the
    /// purchase controls are hidden and the tile is recoloured before the unlock effect plays.
    /// </summary>
    private void PurchaseWithRP ()
    {
        if (AbilityUtilities.GetRPCost(_lastSelected) <= CurrentPlayer.ResearchPoints)
        {
            CurrentPlayer.UseResearch(AbilityUtilities.GetRPCost(_lastSelected));
            CurrentPlayer.UnlockAbilityWithPurchase(_lastSelected);

            RPButton.SetActiveWithCheck(false);
            GemButton.SetActiveWithCheck(false);
            UnlockText.SetActiveWithCheck(false);

            RefreshButton();

            AbilityUnlock.SetActive(false); // This reinitializes the particle system
            AbilityUnlock.SetActive(true);
        }
    }

    /// <summary>
    /// Gem counterpart of PurchaseWithRP; gems are spent by adding the negated cost, so a cost of
    /// 30 adds -30.
    /// </summary>
    private void PurchaseWithGems()
    {
        if (AbilityUtilities.GetGemCost(_lastSelected) <= CurrentPlayer.Gems)
        {
            CurrentPlayer.AddGems(-1 * AbilityUtilities.GetGemCost(_lastSelected));
            CurrentPlayer.UnlockAbilityWithPurchase(_lastSelected);

            RPButton.SetActiveWithCheck(false);
            GemButton.SetActiveWithCheck(false);
            UnlockText.SetActiveWithCheck(false);

            RefreshButton();

            AbilityUnlock.SetActive(false); // This reinitializes the particle system
            AbilityUnlock.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the highlight and moves it to the world position of the focused ability's tile. Bomb,
    /// OribitalStrike and any other unlisted value have no tile reference here, so the highlight
    /// reappears wherever it last was.
    /// </summary>
    private void HighlightButton ()
    {
        AbilityHighlight.SetActiveWithCheck(true);

        switch (_lastSelected)
        {
            case GameEnums.Abilities.BioBomb:
                AbilityHighlight.transform.position = BioBombButton.transform.position;
                break;
            case GameEnums.Abilities.Bomb:
                break;
            case GameEnums.Abilities.CoreShield:
                AbilityHighlight.transform.position = CoreShieldButton.transform.position;
                break;
            case GameEnums.Abilities.FrostBomb:
                AbilityHighlight.transform.position = FrostButton.transform.position;
                break;
            case GameEnums.Abilities.Napalm:
                AbilityHighlight.transform.position = NapalmButton.transform.position;
                break;
            case GameEnums.Abilities.OribitalStrike:
                break;
            case GameEnums.Abilities.Storm:
                AbilityHighlight.transform.position = StormButton.transform.position;
                break;
            case GameEnums.Abilities.Sword:
                AbilityHighlight.transform.position = SwordButton.transform.position;
                break;
            case GameEnums.Abilities.TowerBuff:
                AbilityHighlight.transform.position = TowerBuffButton.transform.position;
                break;
            case GameEnums.Abilities.EMP:
                AbilityHighlight.transform.position = EMPButton.transform.position;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Turns the purchased ability's tile white, replacing the grey locked tint that
    /// AbilitySelectionController applies. Tiles for Bomb, CoreShield, OribitalStrike and TowerBuff
    /// keep their current colour.
    /// </summary>
    private void RefreshButton ()
    {
        switch (_lastSelected)
        {
            case GameEnums.Abilities.BioBomb:
                BioBombButton.GetComponent<SpriteRenderer>().color = Color.white;
                break;
            case GameEnums.Abilities.Bomb:
                break;
            case GameEnums.Abilities.CoreShield:
                break;
            case GameEnums.Abilities.FrostBomb:
                FrostButton.GetComponent<SpriteRenderer>().color = Color.white;
                break;
            case GameEnums.Abilities.Napalm:
                NapalmButton.GetComponent<SpriteRenderer>().color = Color.white;
                break;
            case GameEnums.Abilities.OribitalStrike:
                break;
            case GameEnums.Abilities.Storm:
                StormButton.GetComponent<SpriteRenderer>().color = Color.white;
                break;
            case GameEnums.Abilities.Sword:
                SwordButton.GetComponent<SpriteRenderer>().color = Color.white;
                break;
            case GameEnums.Abilities.TowerBuff:
                break;
            case GameEnums.Abilities.EMP:
                EMPButton.GetComponent<SpriteRenderer>().color = Color.white;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Carries out whichever purchase was prompted, then always clears both flags and hides the
    /// box, whether or not the purchase went through.
    /// </summary>
    public void OKPressed ()
    {
        if (_promptRP)
            PurchaseWithRP();

        if (_promptGem)
            PurchaseWithGems();

        _promptRP = _promptGem = false;
        ConfirmBox.SetActiveWithCheck(false);
    }

    /// <summary>
    /// Drops the pending purchase without spending anything.
    /// </summary>
    public void CancelPressed()
    {
        _promptRP = _promptGem = false;
        ConfirmBox.SetActiveWithCheck(false);
    }

   
}
