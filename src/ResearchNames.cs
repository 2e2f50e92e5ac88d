/// <summary>
/// Display names of the research lines; ResearchManager adds the tier numeral.
/// </summary>
public static class ResearchNames
{
    public const string Offense_PhysicalDamage = "Physical Damage";
    public const string Offense_TrueDamage = "True Damage";
    /// <summary>
    /// Added as points, not percent: a base of 40 with 5 points researched becomes 45, and only for
    /// physical damage.
    /// </summary>
    public const string Offense_PhysicalPenetration = "Armor Penetration";
    public const string Offense_ShieldDamage = "Shield Damage";
    public const string Offense_ElementalDamage = "Elemental Damage";
    public const string Offense_BioEffect = "Bio Effect";
    public const string Offense_FlameEffect = "Flame Effect";
    public const string Offense_FrostEffect = "Frost Effect";
    public const string Offense_ElectricalEffect = "Electrical Effect";

    /// <summary>
    /// GetTotalDamage adds this line only when the caller passes a tier above 0, so abilities skip
    /// it.
    /// </summary>
    public const string Towers_Damage = "Tower Damage";
    public const string Towers_Cost = "Tower Cost";
    public const string Towers_Range = "Tower Range";
    public const string Towers_RateOfFire = "Rate of Fire";

    public const string Utility_PlayerHealth = "Core Health";
    public const string Utility_WaveBonus = "Wave Bonus";
    public const string Utility_StartBonus = "Starting Credits";
    public const string Utility_BountyBonus = "Credit Bounty";
    public const string Utility_ResearchBounty = "Research Bounty";
    public const string Utility_ComboMeter = "Combo Meter";

    /// <summary>
    /// GetTotalMana truncates the result: a cap of 100 with 7.5 percent gives 107.5, which is
    /// returned as 107.
    /// </summary>
    public const string Abilities_ManaMeter = "Mana Capacity";
    public const string Abilities_AdditionalAbility = "Additional Ability";
    public const string Abilities_ManaRegen = "Mana Regeneration";
    public const string Abilities_ManaStart = "Starting Mana";
    public const string Abilities_AbilityDuration = "Ability Duration";
    public const string Abilities_AOERange = "Ability Range";
    public const string Abilities_TowerBuff = "Tower Buff";
    public const string Abilities_CoreShield = "Core Shield";
}
