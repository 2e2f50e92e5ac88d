/// <summary>
/// What the loadout shows and sells of each ability. The Bomb is always there; the Sword, Napalm,
/// EMP and Storm come with winning Mercury, Venus, Mars and Jupiter (their last level, as the
/// planets' descriptions say) or can be bought before that with research points or gems; the Tower
/// Buff and Core Shield come only from their research nodes. The other abilities are not available.
/// </summary>
public static class AbilityUtilities
{
    public static string GetAbilityText(GameEnums.Abilities ability)
    {
        switch (ability)
        {
            case GameEnums.Abilities.Sword:
                return "<b>Sword</b>\r\nDraw a blade across the enemies: every cut deals heavy golden damage. Mana is paid while the blade is drawn.\r\n\r\nDefeat level <b>6</b> of <b>Mercury</b> to unlock.";
            case GameEnums.Abilities.Napalm:
                return "<b>Napalm</b>\r\nSets the ground on fire, burning the enemies in the area for 8 seconds.\r\n\r\nDefeat level <b>7</b> of <b>Venus</b> to unlock.";
            case GameEnums.Abilities.EMP:
                return "<b>EMP</b>\r\nA pulse of energy damage that destroys every enemy shield in a wide area.\r\n\r\nDefeat mission <b>13</b> of <b>Mars</b> to unlock.";
            case GameEnums.Abilities.Storm:
                return "<b>Storm</b>\r\nLightning strikes the enemies in the area with electrical and energy damage for 4 seconds.\r\n\r\nDefeat mission <b>15</b> of <b>Jupiter</b> to unlock.";
            case GameEnums.Abilities.Bomb:
                return "<b>Bomb</b>\r\nExplodes after 3 seconds, dealing heavy fire and physical damage to the enemies near it.";
            case GameEnums.Abilities.CoreShield:
                return "<b>Core Shield</b>\r\nShields the cores near it for 20 seconds.\r\n\r\nUnlocked through research.";
            case GameEnums.Abilities.TowerBuff:
                return "<b>Tower Buff</b>\r\nBoosts the towers near it for 10 seconds.\r\n\r\nUnlocked through research.";
            case GameEnums.Abilities.None:
                return "";
            default:
                return "<b>Coming soon!</b> This ability is not available at this time.";
        }
    }

    public static bool IsAvailable(GameEnums.Abilities ability)
    {
        switch (ability)
        {
            case GameEnums.Abilities.Bomb:
                return true;
            case GameEnums.Abilities.Sword:
                return CurrentPlayer.IsAbilityUnlocked(ability) || LevelWon(Planets.Mercury, 6);
            case GameEnums.Abilities.Napalm:
                return CurrentPlayer.IsAbilityUnlocked(ability) || LevelWon(Planets.Venus, 7);
            case GameEnums.Abilities.EMP:
                return CurrentPlayer.IsAbilityUnlocked(ability) || LevelWon(Planets.Mars, 13);
            case GameEnums.Abilities.Storm:
                return CurrentPlayer.IsAbilityUnlocked(ability) || LevelWon(Planets.Jupiter, 15);
            case GameEnums.Abilities.TowerBuff:
                return ResearchManager.ResearchTree[(int)ResearchBranches.Abilities][ResearchNodes.Abilities_TowerBuff_I].CurrentLevel > 0;
            case GameEnums.Abilities.CoreShield:
                return ResearchManager.ResearchTree[(int)ResearchBranches.Abilities][ResearchNodes.Abilities_CoreShield_I].CurrentLevel > 0;
            default:
                return false;
        }
    }

    /// <summary>
    /// Only the abilities won on a planet can be bought, and only until they are available.
    /// </summary>
    public static bool AvailableToPurchase(GameEnums.Abilities ability)
    {
        return GetRPCost(ability) > 0 && !IsAvailable(ability);
    }

    public static int GetRPCost(GameEnums.Abilities ability)
    {
        switch (ability)
        {
            case GameEnums.Abilities.Sword:
                return 1000;
            case GameEnums.Abilities.Napalm:
                return 1500;
            case GameEnums.Abilities.EMP:
                return 2500;
            case GameEnums.Abilities.Storm:
                return 3500;
            default:
                return 0;
        }
    }

    /// <summary>
    /// A gem buys 5 research points, as in the research shop.
    /// </summary>
    public static int GetGemCost(GameEnums.Abilities ability)
    {
        return GetRPCost(ability) / 5;
    }

    /// <summary>
    /// A level counts as won once it has earned a star.
    /// </summary>
    private static bool LevelWon(Planets planet, int level)
    {
        return CampaignManager.PlanetCollection[planet].PersistedData.PersistedLevelData[level - 1].Stars > 0;
    }
}
