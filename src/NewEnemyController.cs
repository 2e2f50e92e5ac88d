/*
 * Shows an info panel whenever the enemy manager raises OnNewEnemySpawned. Each stat is drawn as a
 * bar filled relative to the strongest of the twelve enemy types. Awake subscribes and caches the
 * per-stat maxima. EnableEnemyInfo fills the bars and turns on the matching image, ability and
 * tower objects, remembering them so CloseInfo can turn the same ones off. Opening and closing are
 * reported to the game manager through NewInfoOpened and NewInfoClosed, and OnDestroy removes the
 * subscription.
 */
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class NewEnemyController : MonoBehaviour
{
	public GameObject Root;

	/// <summary>
	/// EnemyImages, EnemyAbilities, T1Towers and T2Towers are indexed by the GameEnums.Enemies
	/// value, so each must hold one entry per enemy in that enum's order.
	/// </summary>
	public GameObject[] EnemyImages;

	public GameObject[] EnemyAbilities;

	public GameObject[] T1Towers;

	public GameObject[] T2Towers;

	public Text Title;

	public Image Health;

	public Image Armor;

	public Image Shield;

	public Image Speed;

	public Image CreditValue;

	public Image ResearchValue;

	public Text EnemyDescription;

	/// <summary>
	/// These hold the objects turned on by the last EnableEnemyInfo call. CloseInfo hides exactly
	/// these, so it relies on a panel having been opened first.
	/// </summary>
	private GameObject _lastImage;

	private GameObject _lastAbility;

	private GameObject _lastT1;

	private GameObject _lastT2;

	/// <summary>
	/// These are the denominators for the bar fills. Health, velocity, credit and research maxima
	/// are computed in Awake, while armor and shield use a fixed scale of 100.
	/// </summary>
	private float GreatestHealth;

	private float GreatestVelocity;

	private float GreatestArmor = 100f;

	private float GreatestShield = 100f;

	private float GreatestCredit;

	private float GreatestResearch;

	/// <summary>
	/// Subscribes first, then takes the maximum of each stat over all twelve enemy types. A new
	/// enemy type must therefore be added to every list here as well as to the switch in
	/// EnableEnemyInfo.
	/// </summary>
	private void Awake()
	{
		Singleton<EnemyManager>.Instance.OnNewEnemySpawned += EnableEnemyInfo;
		GreatestHealth = new List<float>
		{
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
		}.Max();
		GreatestVelocity = new List<float>
		{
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
		}.Max();
		GreatestCredit = new List<float>
		{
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
		}.Max();
		GreatestResearch = new List<float>
		{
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
		}.Max();
	}

	/// <summary>
	/// Each case divides the enemy's base stat by the cached maximum. For example, a base health of
	/// 50 against a greatest health of 200 fills the bar to 0.25, and the enemy holding the
	/// greatest value fills its bar completely. An enemy value with no case keeps the fills and
	/// description from the previous call.
	/// </summary>
	public void EnableEnemyInfo(GameEnums.Enemies enemy)
	{
		// Reported before the panel content changes; CloseInfo makes the matching NewInfoClosed
		// call.
		Singleton<GDGameManager>.Instance.NewInfoOpened();
		// The title is the enum member name, not a localized string.
		Title.text = enemy.ToString();
		// All twelve cases share one pattern. Only the enemy class and the description key differ,
		// and both must match the enum member.
		switch (enemy)
		{
		case GameEnums.Enemies.Pawn:
			Health.fillAmount = EnemyPawn.GetBaseHealth() / GreatestHealth;
			// Armor is scaled by the fixed 100, so a base armor of 25 fills a quarter of the bar.
			Armor.fillAmount = EnemyPawn.GetBaseArmor() / GreatestArmor;
			// Shield chance is likewise scaled by 100, so a chance at or above 100 fills the whole
			// bar.
			Shield.fillAmount = EnemyPawn.GetBaseShieldChance() / GreatestShield;
			// Speed uses velocity, so the fastest enemy type fills the bar.
			Speed.fillAmount = EnemyPawn.GetBaseVelocity() / GreatestVelocity;
			CreditValue.fillAmount = EnemyPawn.GetBaseCreditValue() / GreatestCredit;
			ResearchValue.fillAmount = EnemyPawn.GetBaseResearchValue() / GreatestResearch;
			// Descriptions come from the localization table and follow the current language.
			EnemyDescription.text = ScriptLocalization.Pawn_Description;
			break;
		case GameEnums.Enemies.ArmoredPawn:
			Health.fillAmount = EnemyArmoredPawn.GetBaseHealth() / GreatestHealth;
			Armor.fillAmount = EnemyArmoredPawn.GetBaseArmor() / GreatestArmor;
			Shield.fillAmount = EnemyArmoredPawn.GetBaseShieldChance() / GreatestShield;
			Speed.fillAmount = EnemyArmoredPawn.GetBaseVelocity() / GreatestVelocity;
			CreditValue.fillAmount = EnemyArmoredPawn.GetBaseCreditValue() / GreatestCredit;
			ResearchValue.fillAmount = EnemyArmoredPawn.GetBaseResearchValue() / GreatestResearch;
			EnemyDescription.text = ScriptLocalization.ArmoredPawn_Description;
			break;
		case GameEnums.Enemies.Runner:
			Health.fillAmount = EnemyRunner.GetBaseHealth() / GreatestHealth;
			Armor.fillAmount = EnemyRunner.GetBaseArmor() / GreatestArmor;
			Shield.fillAmount = EnemyRunner.GetBaseShieldChance() / GreatestShield;
			Speed.fillAmount = EnemyRunner.GetBaseVelocity() / GreatestVelocity;
			CreditValue.fillAmount = EnemyRunner.GetBaseCreditValue() / GreatestCredit;
			ResearchValue.fillAmount = EnemyRunner.GetBaseResearchValue() / GreatestResearch;
			EnemyDescription.text = ScriptLocalization.Runner_Description;
			break;
		case GameEnums.Enemies.Tank:
			Health.fillAmount = EnemyTank.GetBaseHealth() / GreatestHealth;
			Armor.fillAmount = EnemyTank.GetBaseArmor() / GreatestArmor;
			Shield.fillAmount = EnemyTank.GetBaseShieldChance() / GreatestShield;
			Speed.fillAmount = EnemyTank.GetBaseVelocity() / GreatestVelocity;
			CreditValue.fillAmount = EnemyTank.GetBaseCreditValue() / GreatestCredit;
			ResearchValue.fillAmount = EnemyTank.GetBaseResearchValue() / GreatestResearch;
			EnemyDescription.text = ScriptLocalization.Tank_Description;
			break;
		case GameEnums.Enemies.Boss:
			Health.fillAmount = EnemyBoss.GetBaseHealth() / GreatestHealth;
			Armor.fillAmount = EnemyBoss.GetBaseArmor() / GreatestArmor;
			Shield.fillAmount = EnemyBoss.GetBaseShieldChance() / GreatestShield;
			Speed.fillAmount = EnemyBoss.GetBaseVelocity() / GreatestVelocity;
			CreditValue.fillAmount = EnemyBoss.GetBaseCreditValue() / GreatestCredit;
			ResearchValue.fillAmount = EnemyBoss.GetBaseResearchValue() / GreatestResearch;
			EnemyDescription.text = ScriptLocalization.Boss_Description;
			break;
		case GameEnums.Enemies.PawnFlier:
			Health.fillAmount = EnemyPawnFlier.GetBaseHealth() / GreatestHealth;
			Armor.fillAmount = EnemyPawnFlier.GetBaseArmor() / GreatestArmor;
			Shield.fillAmount = EnemyPawnFlier.GetBaseShieldChance() / GreatestShield;
			Speed.fillAmount = EnemyPawnFlier.GetBaseVelocity() / GreatestVelocity;
			CreditValue.fillAmount = EnemyPawnFlier.GetBaseCreditValue() / GreatestCredit;
			ResearchValue.fillAmount = EnemyPawnFlier.GetBaseResearchValue() / GreatestResearch;
			EnemyDescription.text = ScriptLocalization.Pawn_Flier_Description;
			break;
		case GameEnums.Enemies.FastFlier:
			Health.fillAmount = EnemyFastFlier.GetBaseHealth() / GreatestHealth;
			Armor.fillAmount = EnemyFastFlier.GetBaseArmor() / GreatestArmor;
			Shield.fillAmount = EnemyFastFlier.GetBaseShieldChance() / GreatestShield;
			Speed.fillAmount = EnemyFastFlier.GetBaseVelocity() / GreatestVelocity;
			CreditValue.fillAmount = EnemyFastFlier.GetBaseCreditValue() / GreatestCredit;
			ResearchValue.fillAmount = EnemyFastFlier.GetBaseResearchValue() / GreatestResearch;
			EnemyDescription.text = ScriptLocalization.Fast_Flier_Description;
			break;
		case GameEnums.Enemies.ToughFlier:
			Health.fillAmount = EnemyToughFlier.GetBaseHealth() / GreatestHealth;
			Armor.fillAmount = EnemyToughFlier.GetBaseArmor() / GreatestArmor;
			Shield.fillAmount = EnemyToughFlier.GetBaseShieldChance() / GreatestShield;
			Speed.fillAmount = EnemyToughFlier.GetBaseVelocity() / GreatestVelocity;
			CreditValue.fillAmount = EnemyToughFlier.GetBaseCreditValue() / GreatestCredit;
			ResearchValue.fillAmount = EnemyToughFlier.GetBaseResearchValue() / GreatestResearch;
			EnemyDescription.text = ScriptLocalization.Tough_Flier_Description;
			break;
		case GameEnums.Enemies.BossFlier:
			Health.fillAmount = EnemyBossFlier.GetBaseHealth() / GreatestHealth;
			Armor.fillAmount = EnemyBossFlier.GetBaseArmor() / GreatestArmor;
			Shield.fillAmount = EnemyBossFlier.GetBaseShieldChance() / GreatestShield;
			Speed.fillAmount = EnemyBossFlier.GetBaseVelocity() / GreatestVelocity;
			CreditValue.fillAmount = EnemyBossFlier.GetBaseCreditValue() / GreatestCredit;
			ResearchValue.fillAmount = EnemyBossFlier.GetBaseResearchValue() / GreatestResearch;
			EnemyDescription.text = ScriptLocalization.Boss_Flier_Description;
			break;
		case GameEnums.Enemies.Sapper:
			Health.fillAmount = EnemySapper.GetBaseHealth() / GreatestHealth;
			Armor.fillAmount = EnemySapper.GetBaseArmor() / GreatestArmor;
			Shield.fillAmount = EnemySapper.GetBaseShieldChance() / GreatestShield;
			Speed.fillAmount = EnemySapper.GetBaseVelocity() / GreatestVelocity;
			CreditValue.fillAmount = EnemySapper.GetBaseCreditValue() / GreatestCredit;
			ResearchValue.fillAmount = EnemySapper.GetBaseResearchValue() / GreatestResearch;
			EnemyDescription.text = ScriptLocalization.Sapper_Description;
			break;
		case GameEnums.Enemies.FrostBoss:
			Health.fillAmount = EnemyFrostBoss.GetBaseHealth() / GreatestHealth;
			Armor.fillAmount = EnemyFrostBoss.GetBaseArmor() / GreatestArmor;
			Shield.fillAmount = EnemyFrostBoss.GetBaseShieldChance() / GreatestShield;
			Speed.fillAmount = EnemyFrostBoss.GetBaseVelocity() / GreatestVelocity;
			CreditValue.fillAmount = EnemyFrostBoss.GetBaseCreditValue() / GreatestCredit;
			ResearchValue.fillAmount = EnemyFrostBoss.GetBaseResearchValue() / GreatestResearch;
			EnemyDescription.text = ScriptLocalization.FrostBoss_Description;
			break;
		case GameEnums.Enemies.Magnetron:
			Health.fillAmount = EnemyMagnetron.GetBaseHealth() / GreatestHealth;
			Armor.fillAmount = EnemyMagnetron.GetBaseArmor() / GreatestArmor;
			Shield.fillAmount = EnemyMagnetron.GetBaseShieldChance() / GreatestShield;
			Speed.fillAmount = EnemyMagnetron.GetBaseVelocity() / GreatestVelocity;
			CreditValue.fillAmount = EnemyMagnetron.GetBaseCreditValue() / GreatestCredit;
			ResearchValue.fillAmount = EnemyMagnetron.GetBaseResearchValue() / GreatestResearch;
			EnemyDescription.text = ScriptLocalization.Magnetron_Description;
			break;
		}
		// The enum value picks the matching entry from each of the four arrays. Each entry is
		// stored before it is shown so CloseInfo can hide it later.
		_lastImage = EnemyImages[(int)enemy];
		_lastImage.SetActiveWithCheck(true);
		_lastAbility = EnemyAbilities[(int)enemy];
		_lastAbility.SetActiveWithCheck(true);
		_lastT1 = T1Towers[(int)enemy];
		_lastT1.SetActiveWithCheck(true);
		_lastT2 = T2Towers[(int)enemy];
		_lastT2.SetActiveWithCheck(true);
		// The root is activated last, after its contents are in place.
		Root.SetActiveWithCheck(true);
	}

	public void CloseInfo()
	{
		// Hides the root and the objects remembered from EnableEnemyInfo, then tells the game
		// manager the panel is closed.
		Root.SetActiveWithCheck(false);
		_lastImage.SetActiveWithCheck(false);
		_lastAbility.SetActive(false);
		_lastT1.SetActive(false);
		_lastT2.SetActive(false);
		Singleton<GDGameManager>.Instance.NewInfoClosed();
	}

	private void OnDestroy()
	{
		// Unsubscribes only when the enemy manager instance is not null, so the handler is not
		// left attached after this object is destroyed.
		if (Singleton<EnemyManager>.Instance != null)
		{
			Singleton<EnemyManager>.Instance.OnNewEnemySpawned -= EnableEnemyInfo;
		}
	}
}
