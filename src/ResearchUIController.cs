/*
 * Runs the research screen: opening and closing it toggles its canvases, the four branch
 * highlights, camera zoom and pan, and the ItemsToDisable objects, which are shown only while the
 * screen is closed. While enabled it listens to static ResearchManager and CurrentPlayer events,
 * so selecting a node rebuilds the description panel and moves the highlight, and balance changes
 * rewrite the RP and gem labels. Unlock spends on the selected node through ResearchManager and
 * then refreshes every ResearchButton gathered in Start. When research points fall short but gems
 * cover the gap at 5 RP per gem, a buy popup appears and BuyRPWithGems performs that exchange.
 */
using UnityEngine;
using UnityEngine.UI;
using MelnoRo;

public class ResearchUIController : MonoBehaviour
{
    public GameObject Canvas;
    public MelnoRo.UI.Input.InputFacade InputFacade;
    public GameObject WorldCanvas;
    public GameObject BackgroundCanvas;
    public GameObject UpperCanvas;

    public GameObject SelectedDescription;
    public GameObject UnlockButton;

    public GameObject OffenseHighlight;
    public GameObject TowersHighlight;
    public GameObject UtilityHighlight;
    public GameObject AbilitiesHighlight;


    public GameObject UnlockAnimation;

    public Text Stars;
    public Text ResearchPoints;
    public Text GemsText;

    public Text SelectedTextDescription;
    public Text SelectedCostText;
    public Text ResearchText;

    public AudioClip SFX;
    public AudioClip SFX2;
    public AudioClip SFX3;

    public GameObject BuyGemsPopup;
    public Text GemsCostText;
    public Text GemsButtonText;
    /// <summary>
    /// Every ResearchButton under WorldCanvas, gathered once in Start and refreshed after each
    /// unlock.
    /// </summary>
    private ResearchButton[] _nodes;

    /// <summary>
    /// Objects hidden while the research window is open and shown again when it closes.
    /// </summary>
    public GameObject[] ItemsToDisable;

    public void Start()
    {
        // Closing first leaves the screen hidden, the camera reset and ItemsToDisable shown before
        // anything else runs.
        CloseResearchWindow();

        // WorldCanvas was just deactivated by CloseResearchWindow, so the true flag is what lets
        // inactive children be found; without it the array would come back empty.
        _nodes = this.WorldCanvas.GetComponentsInChildren<ResearchButton>(true);
        // Premium only changes this label; no research values are touched here.
        if(CurrentPlayer.Premium)
        {
            ResearchText.text = "+100 RP!";
        }
    }

    public void OnEnable()
    {
        // Handlers are added here and removed in OnDisable, so the static events never call into a
        // disabled or destroyed controller.
        ResearchManager.OnResearchNodeSelected += HandleSelected;
        CurrentPlayer.OnPlayerResearchPointsChanged += UpdateRP;
        CurrentPlayer.OnPlayerGemsChanged += UpdateGems;
    }

    public void OnDisable()
    {
        ResearchManager.OnResearchNodeSelected -= HandleSelected;
        CurrentPlayer.OnPlayerResearchPointsChanged -= UpdateRP;
        CurrentPlayer.OnPlayerGemsChanged -= UpdateGems;
    }

    public void Unlock()
    {
        // Expects a node to be selected; locked nodes are ignored, so pressing Unlock on one does
        // nothing.
        if (!ResearchManager.SelectedNode.IsLocked)
        {
            ResearchManager.UnlockCurrentNode();

            // The labels are rewritten right after spending; "{0:n0}" groups digits, so 12500
            // shows as 12,500 under an English culture.
            ResearchPoints.text = string.Format("{0:n0}", CurrentPlayer.ResearchPoints);
            GemsText.text = CurrentPlayer.Gems.ToString();

            //Refresh all the buttons
            for (int i = 0; i < this._nodes.Length; i++)
            {
                // Other nodes name this one as PreviousNode with a RequiredLevel, so every button
                // is refreshed, not just the selected one.
                this._nodes[i].Refresh();
            }

            // Recomputes text, cost, button colour and popup for the node's new level.
            this.UpdateDescription();

            Singleton<SoundManager>.Instance.PlayUIEffect(this.SFX3, 0.0f);
            // Turning the animation off and then on restarts it even when it is still active from
            // an earlier unlock.
            this.UnlockAnimation.SetActive(false);
            this.UnlockAnimation.SetActive(true);

        }
    }

    private void HandleSelected(Vector2 position)
    {
        this.UpdateDescription();

        // The highlight goes to the node's x and y with a fixed z of -15, and its branch decides
        // which highlight is used.
        this.MoveHighlight(ResearchManager.SelectedNode.PersistedData.Branch, new Vector3(position.x, position.y, -15.0f));
    }

    /// <summary>
    /// Hides the buy popup first so it reappears only when the gem case below applies; SFX2 plays
    /// on every call, including after Unlock and BuyRPWithGems. With no selected node the panel
    /// keeps its old content.
    /// </summary>
    private void UpdateDescription()
    {
        this.BuyGemsPopup.SetActiveWithCheck(false);
        Singleton<SoundManager>.Instance.PlayUIEffect(this.SFX2, 0.0f);

        if (ResearchManager.SelectedNode != null)
        {
            ResearchNode node = ResearchManager.SelectedNode;

            this.SelectedDescription.SetActiveWithCheck(true);

            if (node.IsLocked)
            {
                // A locked node without a prerequisite shows only its star cost; otherwise the
                // prerequisite is looked up in ResearchTree by branch index and node index, and
                // its name and required level are shown as well.
                if (node.PreviousNode == null)
                {
                    this.SelectedTextDescription.text = 
                        string.Format(I2.Loc.ScriptLocalization.Star_Req, node.Name, node.Description + "\r\n\r\n", node.StarCost);
                }
                else
                {
                    PreviousNodeData nodeData = node.PreviousNode;

                    this.SelectedTextDescription.text =
                        string.Format(I2.Loc.ScriptLocalization.StarLevel_Req, node.Name, node.Description + "\r\n\r\n", node.StarCost,
                        ResearchManager.ResearchTree[(int)nodeData.Branch][nodeData.Node].Name, nodeData.RequiredLevel);
                }
            }
            else
            {
                // CurrentLevel equal to the level count means fully researched, so only the
                // current bonus is shown and the next-bonus argument is left out.
                if (node.PerLevelInformation.Count == node.CurrentLevel)
                {
                    this.SelectedTextDescription.text =
                        string.Format(I2.Loc.ScriptLocalization.Research_Level_Info_Maxed,
                        node.Name, node.Description + "\r\n\r\n", node.CurrentLevel, node.PerLevelInformation.Count, "\r\n\r\n", node.GetCurrentBonusString() + "\r\n");
                }
                else
                { 
                    this.SelectedTextDescription.text =
                        string.Format(I2.Loc.ScriptLocalization.Research_Level_Info,
                        node.Name, node.Description + "\r\n\r\n", node.CurrentLevel, node.PerLevelInformation.Count, "\r\n\r\n", node.GetCurrentBonusString() + "\r\n", node.GetNextBonusString());
                }
            }

            // Levels are indexed from zero, so the next level's cost is entry CurrentLevel: at
            // level 2 of 5, entry 2 holds the third level's price.
            if (node.CurrentLevel < node.PerLevelInformation.Count)
            {
                this.SelectedCostText.text = string.Format("{0:n0}", node.PerLevelInformation[node.CurrentLevel].ResearchCost);

                this.UnlockButton.SetActiveWithCheck(true);
                // Three outcomes: enough RP gives a white, clickable button; a shortfall the
                // player's gems can cover gives a red, unclickable button plus the buy popup;
                // anything else is red and unclickable. A locked node always lands in the last
                // case.
                if (node.CurrentLevel != node.PerLevelInformation.Count && !node.IsLocked &&
                    CurrentPlayer.ResearchPoints >= node.PerLevelInformation[node.CurrentLevel].ResearchCost)
                {
                    this.UnlockButton.GetComponent<SpriteRenderer>().color = Color.white;
                    this.SelectedCostText.color = new Color(0.4f, 0.1764706f, 0.5686275f);

                    this.UnlockButton.GetComponent<BoxCollider2D>().enabled = true;
                }
                else if(node.CurrentLevel != node.PerLevelInformation.Count && !node.IsLocked && CurrentPlayer.Gems >= (node.PerLevelInformation[node.CurrentLevel].ResearchCost - CurrentPlayer.ResearchPoints) / 5)
                {
                    // One gem buys 5 RP. For a cost of 1000 with 640 RP, the shortfall is 360, so
                    // the price is 72 gems.
                    int gemsCost = (int)((node.PerLevelInformation[node.CurrentLevel].ResearchCost - CurrentPlayer.ResearchPoints) / 5);
                    this.UnlockButton.GetComponent<SpriteRenderer>().color = Color.red;
                    this.SelectedCostText.color = Color.red;

                    this.UnlockButton.GetComponent<BoxCollider2D>().enabled = false;

                    // The popup offers gemsCost * 5 RP for gemsCost gems, each wrapped in
                    // rich-text colour tags.
                    this.GemsCostText.text = string.Format(I2.Loc.ScriptLocalization.Research_Purchase_RP, "<color=purple>" + gemsCost * 5 + "</color>", "<color=magenta>" + gemsCost + "</color>");
                    this.GemsButtonText.text = gemsCost.ToString();

                    this.BuyGemsPopup.SetActiveWithCheck(true);
                }
                else
                {
                    this.UnlockButton.GetComponent<SpriteRenderer>().color = Color.red;
                    this.SelectedCostText.color = Color.red;
                    this.UnlockButton.GetComponent<BoxCollider2D>().enabled = false;
                }
            }
            else
            {
                this.UnlockButton.SetActiveWithCheck(false);
            }
        }
    }

    public void CancelPurchaseRP()
    {
        // Only closes the popup; no balances change.
        this.BuyGemsPopup.SetActiveWithCheck(false);
    }

    public void BuyRPWithGems()
    {
        ResearchNode node = ResearchManager.SelectedNode;
        // Recomputes the shortfall from current balances instead of reusing the popup's figure.
        // For a shortfall of 360, the player gains 360 RP and loses 72 gems.
        float gemCost = (node.PerLevelInformation[node.CurrentLevel].ResearchCost - CurrentPlayer.ResearchPoints) / 5;

        CurrentPlayer.AddResearchFromGems(gemCost * 5);
        CurrentPlayer.AddGems((int)gemCost * -1);

        this.BuyGemsPopup.SetActiveWithCheck(false);

        // Re-evaluates the unlock button against the new balance.
        this.UpdateDescription();
    }

    /// <summary>
    /// Shows and moves exactly one of the four highlights. A branch matching none of them changes
    /// nothing, so the previous highlight stays.
    /// </summary>
    private void MoveHighlight(ResearchBranches branch, Vector3 position)
    {
        if (branch == ResearchBranches.Offense)
        {
            this.OffenseHighlight.SetActiveWithCheck(true);
            this.TowersHighlight.SetActiveWithCheck(false);
            this.UtilityHighlight.SetActiveWithCheck(false);
            this.AbilitiesHighlight.SetActiveWithCheck(false);

            this.OffenseHighlight.transform.position = position;
        }
        else if (branch == ResearchBranches.Towers)
        {
            this.OffenseHighlight.SetActiveWithCheck(false);
            this.TowersHighlight.SetActiveWithCheck(true);
            this.UtilityHighlight.SetActiveWithCheck(false);
            this.AbilitiesHighlight.SetActiveWithCheck(false);

            this.TowersHighlight.transform.position = position;
        }
        else if (branch == ResearchBranches.Utility)
        {
            this.OffenseHighlight.SetActiveWithCheck(false);
            this.TowersHighlight.SetActiveWithCheck(false);
            this.UtilityHighlight.SetActiveWithCheck(true);
            this.AbilitiesHighlight.SetActiveWithCheck(false);

            this.UtilityHighlight.transform.position = position;
        }
        else if (branch == ResearchBranches.Abilities)
        {
            this.OffenseHighlight.SetActiveWithCheck(false);
            this.TowersHighlight.SetActiveWithCheck(false);
            this.UtilityHighlight.SetActiveWithCheck(false);
            this.AbilitiesHighlight.SetActiveWithCheck(true);

            this.AbilitiesHighlight.transform.position = position;
        }
    }

    /// <summary>
    /// Undoes OpenResearchWindow: both cameras go back to size 320 at the origin with pan and zoom
    /// off, and ItemsToDisable are shown again.
    /// </summary>
    public void CloseResearchWindow()
    {
        Singleton<SoundManager>.Instance.PlayUIEffect(this.SFX, 0.0f);
        this.Canvas.SetActiveWithCheck(false);
        this.WorldCanvas.SetActiveWithCheck(false);
        this.BackgroundCanvas.SetActiveWithCheck(false);
        this.UpperCanvas.SetActiveWithCheck(false);

        this.OffenseHighlight.SetActiveWithCheck(false);
        this.TowersHighlight.SetActiveWithCheck(false);
        this.UtilityHighlight.SetActiveWithCheck(false);
        this.AbilitiesHighlight.SetActiveWithCheck(false);

        //reset camera
        this.InputFacade.AllowPan = false;
        this.InputFacade.AllowZoom = false;
        this.InputFacade.transform.position = Vector3.zero;
        this.InputFacade.Main.orthographicSize = 320.0f;
        this.InputFacade.GUICamera.orthographicSize = 320.0f;

        this.UnlockAnimation.SetActive(false);
        this.BuyGemsPopup.SetActiveWithCheck(false);

        foreach (GameObject item in this.ItemsToDisable)
            item.SetActiveWithCheck(true);
    }


    /// <summary>
    /// Both cameras zoom out to size 640 with pan and zoom on. Highlights, the unlock button and
    /// the description stay hidden until a node is selected.
    /// </summary>
    public void OpenResearchWindow()
    {
        this.InputFacade.Main.orthographicSize = 640.0f;
        this.InputFacade.GUICamera.orthographicSize = 640.0f;
        Singleton<SoundManager>.Instance.PlayUIEffect(this.SFX, 0.0f);
        this.Canvas.SetActiveWithCheck(true);
        this.WorldCanvas.SetActiveWithCheck(true);
        this.BackgroundCanvas.SetActiveWithCheck(true);
        this.UpperCanvas.SetActiveWithCheck(true);

        this.OffenseHighlight.SetActiveWithCheck(false);
        this.TowersHighlight.SetActiveWithCheck(false);
        this.UtilityHighlight.SetActiveWithCheck(false);
        this.AbilitiesHighlight.SetActiveWithCheck(false);

        this.UnlockButton.SetActiveWithCheck(false);
        this.UnlockButton.GetComponent<BoxCollider2D>().gameObject.SetActiveWithCheck(false);
        this.SelectedDescription.SetActiveWithCheck(false);

        // Stars are set only when the window opens; RP and gems are kept current afterwards by
        // UpdateRP and UpdateGems through the player events.
        this.Stars.text = CampaignManager.TotalStarsEarned.ToString();
        this.ResearchPoints.text = string.Format("{0:n0}", CurrentPlayer.ResearchPoints);
        this.GemsText.text = CurrentPlayer.Gems.ToString();

        //reset camera
        this.InputFacade.AllowPan = true;
        this.InputFacade.AllowZoom = true;
        this.InputFacade.transform.position = Vector3.zero;
        this.InputFacade.Main.orthographicSize = 640.0f;

        foreach (GameObject item in this.ItemsToDisable)
            item.SetActiveWithCheck(false);
    }

    /// <summary>
    /// Handler for the research-points change event, using the same grouped format as the other RP
    /// labels.
    /// </summary>
    private void UpdateRP()
    {
        this.ResearchPoints.text = string.Format("{0:n0}", CurrentPlayer.ResearchPoints);
    }

    private void UpdateGems()
    {
        this.GemsText.text = CurrentPlayer.Gems.ToString();
    }
}
