/// <summary>
/// Applies the research bought in ResearchManager's tree to the game's numbers. A node gives the
/// amount of its highest level bought (level n's ResearchLevelData.Amount, 0 before level 1); the
/// tiers I to V of a line add up. The percent lines raise (or, for tower cost, lower) the value
/// passed in by their sum in percent; armor penetration adds its sum as points.
/// </summary>
public static class ResearchUtilities
{
    /// <summary>
    /// Damage after research: the damage type's line (physical, or elemental for every other type),
    /// the element's own effect line, true damage for every type, and tower damage for tower shots
    /// (tier 1 and up; abilities pass tier 0).
    /// </summary>
    public static float GetTotalDamage(GameEnums.DamageType type, float damage, int tier = 0)
    {
        float bonus = GetBonus(ResearchBranches.Offense, ResearchNodes.Offense_TrueDamage_I, ResearchNodes.Offense_TrueDamage_I);

        if (type == GameEnums.DamageType.Physical)
        {
            bonus += GetBonus(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_I, ResearchNodes.Offense_PhysicalDamage_V);
        }
        else
        {
            bonus += GetBonus(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_I, ResearchNodes.Offense_ElementalDamage_V);
        }

        if (type == GameEnums.DamageType.Bio)
        {
            bonus += GetBonus(ResearchBranches.Offense, ResearchNodes.Offense_BioEffect_I, ResearchNodes.Offense_BioEffect_V);
        }
        else if (type == GameEnums.DamageType.Fire)
        {
            bonus += GetBonus(ResearchBranches.Offense, ResearchNodes.Offense_FireEffect_I, ResearchNodes.Offense_FireEffect_V);
        }
        else if (type == GameEnums.DamageType.Frost)
        {
            bonus += GetBonus(ResearchBranches.Offense, ResearchNodes.Offense_FrostEffect_I, ResearchNodes.Offense_FrostEffect_V);
        }
        else if (type == GameEnums.DamageType.Electrical)
        {
            bonus += GetBonus(ResearchBranches.Offense, ResearchNodes.Offense_ElectricalEffect_I, ResearchNodes.Offense_ElectricalEffect_V);
        }

        if (tier > 0)
        {
            bonus += GetBonus(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_I, ResearchNodes.Towers_TowerDamage_V);
        }

        return Increase(damage, bonus);
    }

    /// <summary>
    /// Armor penetration after research: physical attacks add the penetration line's points.
    /// </summary>
    public static float GetTotalAP(GameEnums.DamageType type, float armorPen)
    {
        if (type == GameEnums.DamageType.Physical)
        {
            return armorPen + GetBonus(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalPen_I, ResearchNodes.Offense_PhysicalPen_V);
        }

        return armorPen;
    }

    public static float GetTotalShieldDamage(float damage)
    {
        return Increase(damage, GetBonus(ResearchBranches.Offense, ResearchNodes.Offense_ShieldDamage_I, ResearchNodes.Offense_ShieldDamage_V));
    }

    public static float GetTotalRange(float range)
    {
        return Increase(range, GetBonus(ResearchBranches.Towers, ResearchNodes.Towers_TowerRange_I, ResearchNodes.Towers_TowerRange_V));
    }

    public static float GetTotalRateOfFire(float rateOfFire)
    {
        return Increase(rateOfFire, GetBonus(ResearchBranches.Towers, ResearchNodes.Towers_TowerRateOfFire_I, ResearchNodes.Towers_TowerRateOfFire_V));
    }

    public static float GetTotalTowerCost(float cost)
    {
        return cost * (1f - GetBonus(ResearchBranches.Towers, ResearchNodes.Towers_TowerCost_I, ResearchNodes.Towers_TowerCost_V) / 100f);
    }

    public static float GetTotalPlayerHealth(float health)
    {
        return Increase(health, GetBonus(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_I, ResearchNodes.Utility_PlayerHealth_V));
    }

    public static float GetTotalStartCredits(float credits)
    {
        return Increase(credits, GetBonus(ResearchBranches.Utility, ResearchNodes.Utility_StartBonus_I, ResearchNodes.Utility_StartBonus_V));
    }

    public static float GetTotalCreditsPerWave(float credits)
    {
        return Increase(credits, GetBonus(ResearchBranches.Utility, ResearchNodes.Utility_WaveBonus_I, ResearchNodes.Utility_WaveBonus_V));
    }

    public static float GetTotalCreditBounty(float credits)
    {
        return Increase(credits, GetBonus(ResearchBranches.Utility, ResearchNodes.Utility_CreditBounty_I, ResearchNodes.Utility_CreditBounty_V));
    }

    public static float GetTotalResearchBounty(float research)
    {
        return Increase(research, GetBonus(ResearchBranches.Utility, ResearchNodes.Utility_ResearchBounty_I, ResearchNodes.Utility_ResearchBounty_V));
    }

    public static float GetStartingMana(float mana)
    {
        return Increase(mana, GetBonus(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaStart_I, ResearchNodes.Abilities_ManaStart_V));
    }

    /// <summary>
    /// The mana cap after the mana meter research, rounded down.
    /// </summary>
    public static int GetTotalMana(int manaCap)
    {
        return (int)Increase(manaCap, GetBonus(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_I, ResearchNodes.Abilities_ManaMeterLimit_V));
    }

    public static float GetTotalManaRegen(float mana)
    {
        return Increase(mana, GetBonus(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaRegen_I, ResearchNodes.Abilities_ManaRegen_V));
    }

    public static float GetTotalAbilityDuration(float duration)
    {
        return Increase(duration, GetBonus(ResearchBranches.Abilities, ResearchNodes.Abilities_AbilityDuration_I, ResearchNodes.Abilities_AbilityDuration_V));
    }

    public static float GetAbilityRange(float range)
    {
        return Increase(range, GetBonus(ResearchBranches.Abilities, ResearchNodes.Abilities_AOERange_I, ResearchNodes.Abilities_AOERange_V));
    }

    /// <summary>
    /// Ability slots: two, and one more once Additional Ability is researched.
    /// </summary>
    public static int GetTotalAbilities()
    {
        return 2 + ResearchManager.ResearchTree[(int)ResearchBranches.Abilities][ResearchNodes.Abilities_AdditionalAbility_I].CurrentLevel;
    }

    private static float Increase(float value, float percent)
    {
        return value + value * percent / 100f;
    }

    /// <summary>
    /// Sums the current bonus of the nodes first to last of one branch (a line's tiers I to V).
    /// </summary>
    private static float GetBonus(ResearchBranches branch, ResearchNodes first, ResearchNodes last)
    {
        float bonus = 0f;
        for (int i = (int)first; i <= (int)last; i++)
        {
            ResearchNode node = ResearchManager.ResearchTree[(int)branch][(ResearchNodes)i];
            if (node.CurrentLevel > 0)
            {
                bonus += node.PerLevelInformation[node.CurrentLevel - 1].Amount;
            }
        }
        return bonus;
    }
}
