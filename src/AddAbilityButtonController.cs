/*
 * Each time it is enabled, shows the icon for the ability held in one loadout slot by hiding every
 * icon and then activating the one at the slot ability's enum value minus one.
 */
using UnityEngine;

public class AddAbilityButtonController : MonoBehaviour
{
    public int AbilityIndex;
    public GameObject[] AbilityIcons;

    private void OnEnable()
    {
        SetActiveIcon(GetAbilityIndex());
    }

    /// <summary>
    /// AbilityIndex 1 to 3 picks the slot. Enum value 3 shows AbilityIcons[2]; enum value 0, or any
    /// other slot number, gives -1, so no icon is shown.
    /// </summary>
    private int GetAbilityIndex()
    {
        if (AbilityIndex == 1)
            return (int)CurrentPlayer.Ability1 - 1;
        if (AbilityIndex == 2)
            return (int)CurrentPlayer.Ability2 - 1;
        if (AbilityIndex == 3)
            return (int)CurrentPlayer.Ability3 - 1;

        return -1;
    }

    private void SetActiveIcon (int index)
    {
        for (int i = 0; i < AbilityIcons.Length; ++i)
        {
            AbilityIcons[i].SetActiveWithCheck(false);
        }

        if(index != -1)
            AbilityIcons[index].SetActiveWithCheck(true);
    }
}
