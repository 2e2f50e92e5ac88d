/*
 * Lets the player trade gems for research points through a confirmation box. Start fixes the gem
 * cost at a fifth of RPAmount. Update tints the sprite red while the player has too few gems.
 * AttemptToPurchaseRP wires the OK and Cancel buttons and shows the box. OKPressed checks the gem
 * count again, spends the gems, adds research and plays a run of camera effects.
 */
using UnityEngine;
using UnityEngine.UI;
using MelnoRo.Utilities.Buttons;

public class BuyResearchButton : MonoBehaviour
{
    ///<summary>Confirmation box object</summary>
    public GameObject ConfirmBox;
    ///<summary>Confirmation message text</summary>
    public Text ConfirmText;
    ///<summary>Yes button</summary>
    public SimpleButton OK;
    ///<summary>No button</summary>
    public SimpleButton Cancel;
    ///<summary>Number of RP given when purchased</summary>
    public int RPAmount;

    SpriteRenderer _renderer;

    int _gemCost;

    Color _disabledColor = new Color(1, 0.15f, 0.15f);

    void Start()
    {
        // Integer division rounds down, e.g. RPAmount 250 costs 50 gems and 249 costs 49.
        _gemCost = RPAmount / 5;

        _renderer = GetComponent<SpriteRenderer>();
    }

    //===========================================================================================================
    void Update()
    {
        if (CurrentPlayer.Gems < _gemCost)
        {
            _renderer.color = _disabledColor;
        }
        else
        {
            _renderer.color = Color.white;
        }
    }

    //===========================================================================================================
    ///<summary>Attempt to purchase RP</summary>
    public void AttemptToPurchaseRP()
    {
        // Clearing first means a second tap never adds a second listener, which would run the
        // purchase twice per OK press.
        OK.OnTap.RemoveAllListeners();
        Cancel.OnTap.RemoveAllListeners();

        // With too few gems the listeners stay cleared and no box opens.
        if (CurrentPlayer.Gems >= _gemCost)
        {
            OK.OnTap.AddListener(OKPressed);
            Cancel.OnTap.AddListener(CancelPressed);

            ConfirmText.text = string.Format(I2.Loc.ScriptLocalization.Store_Purchase_RP,
                    "<color=purple>" + RPAmount + "</color>", "<color=magenta>" + _gemCost + "</color>");
            ConfirmBox.SetActiveWithCheck(true);
        }
    }

    //===========================================================================================================
    //===========================================================================================================
    void OKPressed()
    {
        // Checked again because the gem count can change between opening the box and pressing OK.
        if (CurrentPlayer.Gems >= _gemCost)
        {
            CurrentPlayer.AddGems(-1 * _gemCost);
            CurrentPlayer.AddResearchFromGems(RPAmount);

            ConfirmBox.SetActiveWithCheck(false);

            StartCoroutine(PlayResearchEffect());
        }
    }

    //===========================================================================================================
    void CancelPressed()
    {
        OK.OnTap.RemoveAllListeners();
        Cancel.OnTap.RemoveAllListeners();

        ConfirmBox.SetActiveWithCheck(false);
    }

    System.Collections.IEnumerator PlayResearchEffect()
    {
        // One effect per 50 RP, rounded down, e.g. 250 RP plays 5 effects and under 50 RP plays
        // none.
        var effectCount = RPAmount / 50;
        for (var i = 0; i < effectCount; ++i)
        {
            Camera.main.GetComponent<CameraUtilities>().PlayResearchEffect(5);
            // Spaces the effects roughly one 60 fps frame apart.
            yield return new WaitForSeconds(1f / 60f);
        }
    }
}
