/*
 * On start, shows the button at index 8. Then, for each of the current player's three ability
 * slots that holds an ability, it shows that ability's button at a fixed screen position for that
 * slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameAbilityController : MonoBehaviour
{
    public GameObject[] AbilityButtons;

    private void Start()
    {
        AbilityButtons[8].SetActiveWithCheck(true);
        if (CurrentPlayer.Ability1 != GameEnums.Abilities.None)
        {
            // The button index is the ability's enum value minus one. Slots one to three use
            // anchored positions (-124,40), (-40,40) and (-124,124).
            AbilityButtons[(int) CurrentPlayer.Ability1 - 1].GetComponent<RectTransform>().anchoredPosition = new Vector2(-124, 40);
            AbilityButtons[(int) CurrentPlayer.Ability1 - 1].SetActiveWithCheck(true);
        }

        if (CurrentPlayer.Ability2 != GameEnums.Abilities.None)
        {
            AbilityButtons[(int) CurrentPlayer.Ability2 - 1].GetComponent<RectTransform>().anchoredPosition = new Vector2(-40, 40);
            AbilityButtons[(int) CurrentPlayer.Ability2 - 1].SetActiveWithCheck(true);
        }

        if (CurrentPlayer.Ability3 != GameEnums.Abilities.None)
        {
            AbilityButtons[(int) CurrentPlayer.Ability3 - 1].GetComponent<RectTransform>().anchoredPosition = new Vector2(-124, 124);
            AbilityButtons[(int) CurrentPlayer.Ability3 - 1].SetActiveWithCheck(true);
        }
    }
}
