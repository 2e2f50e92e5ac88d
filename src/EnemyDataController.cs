/*
 * Sizes six stat bars for one chosen enemy type so that the bars compare that enemy against the
 * whole roster. On Awake it asks twelve enemy classes for their base health, velocity, credit
 * value and research value, and keeps the largest of each. It then divides the chosen enemy's own
 * value by that largest value and writes the ratio into the matching Image.fillAmount. Armor and
 * shield use fixed divisors instead of a roster maximum. Everything runs once, so later changes to
 * EnemyType or to base stats do not redraw the bars.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attach this to a stat panel whose six Image fields use a filled image type; EnemyType picks
/// which enemy the panel describes.
/// </summary>
public class EnemyDataController : MonoBehaviour {
  public Image Health;
  public Image Armor;
  public Image Shield;
  public Image Speed;
  public Image CreditValue;
  public Image ResearchValue;

  /// <summary>
  /// Must be set before Awake runs, for example in the inspector or on the prefab, because it is
  /// read only there.
  /// </summary>
  public GameEnums.Enemies EnemyType;

  /// <summary>
  /// Roster-wide maximums used as denominators, so the enemy with the highest value in each stat
  /// gets a full bar.
  /// </summary>
  private float GreatestHealth;
  /// <summary>
  /// Armor and shield are not taken from the roster; they are always divided by 100. A base armor
  /// of 25 fills a quarter of the bar, and a value of 100 or more fills it completely, as Unity
  /// clamps fillAmount to the 0 to 1 range.
  /// </summary>
  private float GreatestArmor = 100f;
  private float GreatestShield = 100f;
  private float GreatestVelocity;
  private float GreatestCredit;
  private float GreatestResearch;

  /// <summary>
  /// Awake fills the bars before the first frame is drawn. Because it fires once per object, the
  /// values are not recomputed if the panel is disabled and re-enabled.
  /// </summary>
  private void Awake() {
    // The four lists below name the same twelve enemy classes. A new enemy type must be added to
    // each list, or its values will not count toward the maximums, and to the switch, or its bars
    // will stay as authored.
    var healthList = new List<float>() {
      EnemyPawn.GetBaseHealth(),
      EnemyArmoredPawn.GetBaseHealth(),
      EnemyRunner.GetBaseHealth(),
      EnemyTank.GetBaseHealth(),
      EnemyBoss.GetBaseHealth(),
      EnemyPawnFlier.GetBaseHealth(),
      EnemyFastFlier.GetBaseHealth(),
      EnemyToughFlier.GetBaseHealth(),
      EnemyBossFlier.GetBaseHealth(),
      EnemySapper.GetBaseHealth(),
      EnemyFrostBoss.GetBaseHealth(),
      EnemyMagnetron.GetBaseHealth()
    };

    var velocityList = new List<float>() {
      EnemyPawn.GetBaseVelocity(),
      EnemyArmoredPawn.GetBaseVelocity(),
      EnemyRunner.GetBaseVelocity(),
      EnemyTank.GetBaseVelocity(),
      EnemyBoss.GetBaseVelocity(),
      EnemyPawnFlier.GetBaseVelocity(),
      EnemyFastFlier.GetBaseVelocity(),
      EnemyToughFlier.GetBaseVelocity(),
      EnemyBossFlier.GetBaseVelocity(),
      EnemySapper.GetBaseVelocity(),
      EnemyFrostBoss.GetBaseVelocity(),
      EnemyMagnetron.GetBaseVelocity()
    };

    var creditValueList = new List<float>() {
      EnemyPawn.GetBaseCreditValue(),
      EnemyArmoredPawn.GetBaseCreditValue(),
      EnemyRunner.GetBaseCreditValue(),
      EnemyTank.GetBaseCreditValue(),
      EnemyBoss.GetBaseCreditValue(),
      EnemyPawnFlier.GetBaseCreditValue(),
      EnemyFastFlier.GetBaseCreditValue(),
      EnemyToughFlier.GetBaseCreditValue(),
      EnemyBossFlier.GetBaseCreditValue(),
      EnemySapper.GetBaseCreditValue(),
      EnemyFrostBoss.GetBaseCreditValue(),
      EnemyMagnetron.GetBaseCreditValue()
    };

    var researchValueList = new List<float>() {
      EnemyPawn.GetBaseResearchValue(),
      EnemyArmoredPawn.GetBaseResearchValue(),
      EnemyRunner.GetBaseResearchValue(),
      EnemyTank.GetBaseResearchValue(),
      EnemyBoss.GetBaseResearchValue(),
      EnemyPawnFlier.GetBaseResearchValue(),
      EnemyFastFlier.GetBaseResearchValue(),
      EnemyToughFlier.GetBaseResearchValue(),
      EnemyBossFlier.GetBaseResearchValue(),
      EnemySapper.GetBaseResearchValue(),
      EnemyFrostBoss.GetBaseResearchValue(),
      EnemyMagnetron.GetBaseResearchValue()
    };

    // Max scans every entry. With health values of, say, 50, 200 and 1500 across the roster,
    // GreatestHealth becomes 1500, and an enemy with 200 health later shows a bar about 13 percent
    // full.
    GreatestHealth = healthList.Max();
    GreatestVelocity = velocityList.Max();

    // Credit and research maximums work the same way, so the enemy with the largest reward gets a
    // full bar in that row.
    GreatestCredit = creditValueList.Max();
    GreatestResearch = researchValueList.Max();

    // Each case reads the base stats straight from that enemy's class, so it must name the same
    // class the lists above use for that enemy. Enum values without a case leave all six bars at
    // whatever fillAmount they were given in the editor.
    switch (EnemyType) {
      case GameEnums.Enemies.Pawn: {
          // The ratio of the enemy's own value to the roster maximum lies between 0 and 1 when the
          // base values are non-negative.
          Health.fillAmount = EnemyPawn.GetBaseHealth() / GreatestHealth;
          Armor.fillAmount = EnemyPawn.GetBaseArmor() / GreatestArmor;
          // Shield is read as a chance and shares the fixed 100 divisor, so a shield chance of 30
          // shows as 0.3 of the bar.
          Shield.fillAmount = EnemyPawn.GetBaseShieldChance() / GreatestShield;
          // Speed compares velocity to the fastest enemy, so the fastest type gets a full bar.
          Speed.fillAmount = EnemyPawn.GetBaseVelocity() / GreatestVelocity;
          CreditValue.fillAmount = EnemyPawn.GetBaseCreditValue() / GreatestCredit;
          ResearchValue.fillAmount = EnemyPawn.GetBaseResearchValue() / GreatestResearch;

          break;
        }

      case GameEnums.Enemies.ArmoredPawn: {
          Health.fillAmount = EnemyArmoredPawn.GetBaseHealth() / GreatestHealth;
          Armor.fillAmount = EnemyArmoredPawn.GetBaseArmor() / GreatestArmor;
          Shield.fillAmount = EnemyArmoredPawn.GetBaseShieldChance() / GreatestShield;
          Speed.fillAmount = EnemyArmoredPawn.GetBaseVelocity() / GreatestVelocity;
          CreditValue.fillAmount = EnemyArmoredPawn.GetBaseCreditValue() / GreatestCredit;
          ResearchValue.fillAmount = EnemyArmoredPawn.GetBaseResearchValue() / GreatestResearch;

          break;
        }

      case GameEnums.Enemies.Runner: {
          Health.fillAmount = EnemyRunner.GetBaseHealth() / GreatestHealth;
          Armor.fillAmount = EnemyRunner.GetBaseArmor() / GreatestArmor;
          Shield.fillAmount = EnemyRunner.GetBaseShieldChance() / GreatestShield;
          Speed.fillAmount = EnemyRunner.GetBaseVelocity() / GreatestVelocity;
          CreditValue.fillAmount = EnemyRunner.GetBaseCreditValue() / GreatestCredit;
          ResearchValue.fillAmount = EnemyRunner.GetBaseResearchValue() / GreatestResearch;

          break;
        }

      case GameEnums.Enemies.Tank: {
          Health.fillAmount = EnemyTank.GetBaseHealth() / GreatestHealth;
          Armor.fillAmount = EnemyTank.GetBaseArmor() / GreatestArmor;
          Shield.fillAmount = EnemyTank.GetBaseShieldChance() / GreatestShield;
          Speed.fillAmount = EnemyTank.GetBaseVelocity() / GreatestVelocity;
          CreditValue.fillAmount = EnemyTank.GetBaseCreditValue() / GreatestCredit;
          ResearchValue.fillAmount = EnemyTank.GetBaseResearchValue() / GreatestResearch;

          break;
        }

      case GameEnums.Enemies.Boss: {
          Health.fillAmount = EnemyBoss.GetBaseHealth() / GreatestHealth;
          Armor.fillAmount = EnemyBoss.GetBaseArmor() / GreatestArmor;
          Shield.fillAmount = EnemyBoss.GetBaseShieldChance() / GreatestShield;
          Speed.fillAmount = EnemyBoss.GetBaseVelocity() / GreatestVelocity;
          CreditValue.fillAmount = EnemyBoss.GetBaseCreditValue() / GreatestCredit;
          ResearchValue.fillAmount = EnemyBoss.GetBaseResearchValue() / GreatestResearch;

          break;
        }
      case GameEnums.Enemies.PawnFlier: {
          Health.fillAmount = EnemyPawnFlier.GetBaseHealth() / GreatestHealth;
          Armor.fillAmount = EnemyPawnFlier.GetBaseArmor() / GreatestArmor;
          Shield.fillAmount = EnemyPawnFlier.GetBaseShieldChance() / GreatestShield;
          Speed.fillAmount = EnemyPawnFlier.GetBaseVelocity() / GreatestVelocity;
          CreditValue.fillAmount = EnemyPawnFlier.GetBaseCreditValue() / GreatestCredit;
          ResearchValue.fillAmount = EnemyPawnFlier.GetBaseResearchValue() / GreatestResearch;

          break;
        }
      case GameEnums.Enemies.FastFlier: {
          Health.fillAmount = EnemyFastFlier.GetBaseHealth() / GreatestHealth;
          Armor.fillAmount = EnemyFastFlier.GetBaseArmor() / GreatestArmor;
          Shield.fillAmount = EnemyFastFlier.GetBaseShieldChance() / GreatestShield;
          Speed.fillAmount = EnemyFastFlier.GetBaseVelocity() / GreatestVelocity;
          CreditValue.fillAmount = EnemyFastFlier.GetBaseCreditValue() / GreatestCredit;
          ResearchValue.fillAmount = EnemyFastFlier.GetBaseResearchValue() / GreatestResearch;

          break;
        }
      case GameEnums.Enemies.ToughFlier: {
          Health.fillAmount = EnemyToughFlier.GetBaseHealth() / GreatestHealth;
          Armor.fillAmount = EnemyToughFlier.GetBaseArmor() / GreatestArmor;
          Shield.fillAmount = EnemyToughFlier.GetBaseShieldChance() / GreatestShield;
          Speed.fillAmount = EnemyToughFlier.GetBaseVelocity() / GreatestVelocity;
          CreditValue.fillAmount = EnemyToughFlier.GetBaseCreditValue() / GreatestCredit;
          ResearchValue.fillAmount = EnemyToughFlier.GetBaseResearchValue() / GreatestResearch;

          break;
        }
      case GameEnums.Enemies.BossFlier: {
          Health.fillAmount = EnemyBossFlier.GetBaseHealth() / GreatestHealth;
          Armor.fillAmount = EnemyBossFlier.GetBaseArmor() / GreatestArmor;
          Shield.fillAmount = EnemyBossFlier.GetBaseShieldChance() / GreatestShield;
          Speed.fillAmount = EnemyBossFlier.GetBaseVelocity() / GreatestVelocity;
          CreditValue.fillAmount = EnemyBossFlier.GetBaseCreditValue() / GreatestCredit;
          ResearchValue.fillAmount = EnemyBossFlier.GetBaseResearchValue() / GreatestResearch;

          break;
        }
      case GameEnums.Enemies.Sapper: {
          Health.fillAmount = EnemySapper.GetBaseHealth() / GreatestHealth;
          Armor.fillAmount = EnemySapper.GetBaseArmor() / GreatestArmor;
          Shield.fillAmount = EnemySapper.GetBaseShieldChance() / GreatestShield;
          Speed.fillAmount = EnemySapper.GetBaseVelocity() / GreatestVelocity;
          CreditValue.fillAmount = EnemySapper.GetBaseCreditValue() / GreatestCredit;
          ResearchValue.fillAmount = EnemySapper.GetBaseResearchValue() / GreatestResearch;

          break;
        }
      case GameEnums.Enemies.FrostBoss: {
          Health.fillAmount = EnemyFrostBoss.GetBaseHealth() / GreatestHealth;
          Armor.fillAmount = EnemyFrostBoss.GetBaseArmor() / GreatestArmor;
          Shield.fillAmount = EnemyFrostBoss.GetBaseShieldChance() / GreatestShield;
          Speed.fillAmount = EnemyFrostBoss.GetBaseVelocity() / GreatestVelocity;
          CreditValue.fillAmount = EnemyFrostBoss.GetBaseCreditValue() / GreatestCredit;
          ResearchValue.fillAmount = EnemyFrostBoss.GetBaseResearchValue() / GreatestResearch;

          break;
        }

      // Like every case above, this one ends with break, since C# forbids falling through from one
      // non-empty case into the next.
      case GameEnums.Enemies.Magnetron: {
          Health.fillAmount = EnemyMagnetron.GetBaseHealth() / GreatestHealth;
          Armor.fillAmount = EnemyMagnetron.GetBaseArmor() / GreatestArmor;
          Shield.fillAmount = EnemyMagnetron.GetBaseShieldChance() / GreatestShield;
          Speed.fillAmount = EnemyMagnetron.GetBaseVelocity() / GreatestVelocity;
          CreditValue.fillAmount = EnemyMagnetron.GetBaseCreditValue() / GreatestCredit;
          ResearchValue.fillAmount = EnemyMagnetron.GetBaseResearchValue() / GreatestResearch;

          break;
        }
    }
  }
}
