/// <summary>
/// Descriptions of the research lines, shown under the selected node's name.
/// </summary>
public static class ResearchDescriptions
{
    /// <summary>
    /// The constant names match ResearchNames one for one, so a line's display name and its
    /// description share an identifier.
    /// </summary>
    public const string Offense_PhysicalDamage = "Increases the damage of physical attacks.";
    public const string Offense_TrueDamage = "Increases the damage of every attack, whatever its type.";
    public const string Offense_PhysicalPenetration = "Physical attacks ignore more of an enemy's armor.";
    public const string Offense_ShieldDamage = "Increases the damage energy attacks deal to enemy shields.";
    /// <summary>
    /// GetTotalDamage adds this line for every damage type other than Physical, Void included.
    /// </summary>
    public const string Offense_ElementalDamage = "Increases the damage of energy, fire, bio, frost and electrical attacks.";
    public const string Offense_BioEffect = "Increases the damage of bio attacks and the poison they leave.";
    /// <summary>
    /// The matching research nodes are named Offense_FireEffect_I to Offense_FireEffect_V.
    /// </summary>
    public const string Offense_FlameEffect = "Increases the damage of fire attacks and the burning they leave.";
    public const string Offense_FrostEffect = "Increases the damage of frost attacks.";
    public const string Offense_ElectricalEffect = "Increases the damage of electrical attacks.";

    public const string Towers_Damage = "Increases the damage of every tower.";
    /// <summary>
    /// GetTotalTowerCost subtracts the summed percent: a 100-credit tower with 12 percent
    /// researched across tiers costs 88.
    /// </summary>
    public const string Towers_Cost = "Lowers the cost of building towers.";
    public const string Towers_Range = "Increases the range of every tower.";
    public const string Towers_RateOfFire = "Towers fire faster.";

    public const string Utility_PlayerHealth = "Increases the health you start each game with.";
    public const string Utility_WaveBonus = "Increases the credits earned when a wave starts early or is cleared.";
    public const string Utility_StartBonus = "Increases the credits you start each game with.";
    /// <summary>
    /// The matching research nodes are named Utility_CreditBounty_I to Utility_CreditBounty_V.
    /// </summary>
    public const string Utility_BountyBonus = "Increases the credits earned for each enemy destroyed.";
    public const string Utility_ResearchBounty = "Increases the research earned for each enemy destroyed.";
    public const string Utility_ComboMeter = "Raises the combo level.";

    public const string Abilities_ManaMeter = "Increases the most mana you can hold.";
    /// <summary>
    /// GetTotalAbilities adds this node's level to 2, so a third slot exists once its level is 1.
    /// </summary>
    public const string Abilities_AdditionalAbility = "Adds a third ability slot.";
    public const string Abilities_ManaRegen = "Mana fills faster.";
    public const string Abilities_ManaStart = "Increases the mana you start each game with.";
    public const string Abilities_AbilityDuration = "Abilities last longer.";
    public const string Abilities_AOERange = "Increases the area that abilities reach.";
    public const string Abilities_TowerBuff = "Unlocks the Tower Buff ability.";
    public const string Abilities_CoreShield = "Unlocks the Core Shield ability.";
}
