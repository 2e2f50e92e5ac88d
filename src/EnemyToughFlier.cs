/*
 * Keeps the stats of the slow, heavily armored air enemy in static fields shared by all of its
 * instances. Init derives the starting health from the difficulty settings, MutateStats compounds
 * health and speed for each new wave number, and Reset zeroes the shared state. Call Init again
 * after every Reset. The overridden properties only relay the shared values to EnemyBase, and the
 * static getters give the unscaled base numbers.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyToughFlier : EnemyBase
{
	protected override void Initialize()
	{
		// Air path in the Special category, with a health bar 20 units above the enemy and 40
		// wide.
		EnemyType = GameEnums.Enemies.ToughFlier;
		PathType = GameEnums.EnemyType.Air;
		Category = GameEnums.EnemyCategory.Special;
		_healthOffset = 20;
		_healthWidth = 40;
	}

	#region Data Members

	private static int _lastWave = 0;
	private static float _baseHealth = 1500.0f;
	/// <summary>
	/// The slowest base speed among the shown types; MutateStats can raise it to at most 80.
	/// </summary>
	private static float _baseVelocity = 40.0f;
	private static int _baseCreditValue = 50;
	private static float _baseDamageValue = 1.0f;
	private static float _baseArmorValue = 45.0f;
	private static float _baseShieldChance = 50.0f;
	private static float _baseResearchValue = 15.0f;

	private static float _modifiedHealth = 0.0f;
	private static float _modifiedVelocity = 0.0f;

	private static List<GameEnums.Achievements> IDs = new List<GameEnums.Achievements>()
	{
		GameEnums.Achievements.KnowYourEnemyToughFlierI,
		GameEnums.Achievements.KnowYourEnemyToughFlierII,
		GameEnums.Achievements.KnowYourEnemyToughFlierIII,
	};

	#endregion
	
	#region Methods

	public static void Init()
	{
		// Example: if Difficulty casts to 2 and DifficultyModifier is 1, health is 1500 × 2 × 0.5
		// = 1500.
		_modifiedHealth = _baseHealth * (int) Singleton<GDGameManager>.Instance.GameProperties.Difficulty * 0.5f * Singleton<GDGameManager>.Instance.GameProperties.DifficultyModifier;
		_modifiedVelocity = _baseVelocity;
	}

	#endregion

	#region Properties
	
	protected override float BaseHealth
	{
		get
		{
			return _baseHealth;
		}
	}

	protected override float BaseArmor { get { return _baseArmorValue; } }
	protected override float BaseVelocity
	{
		get
		{
			return _baseVelocity;
		}
	}
	
	protected override int CreditValue
	{
		get
		{
			return _baseCreditValue;
		}
	}
	
	public override float Damage
	{
		get
		{
			return _baseDamageValue;
		}
	}

	protected override float ModifiedHealth
	{
		get
		{
			return _modifiedHealth;
		}
	}
	
	protected override float ModifiedVelocity
	{
		get
		{
			return _modifiedVelocity;
		}
	}
	
	protected override float ResearchValue
	{
		get
		{
			return _baseResearchValue;
		}
	}

	/// <summary>
	/// The same static list goes to every caller.
	/// </summary>
	public override List<GameEnums.Achievements> AchievementIDs
	{
		get
		{
			return IDs;
		}
	}

	#endregion
	
	public static void MutateStats(int waveNumber)
	{
		// A different wave number, higher or lower, triggers scaling; the same number twice does
		// not.
		if(waveNumber != _lastWave)
		{
			float difficultyOffset = 1.0f;
			if(waveNumber % 10 == 0)
			{
				// Integer arithmetic truncates before the float is stored: Difficulty 3 at wave 10
				// gives 30 / 6 = 5.
				difficultyOffset = ((int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * waveNumber) / 6;
			}
			// With Difficulty 3 at wave 10, health grows by 1 + 0.003 × 3 × 5 = 1.045; ordinary
			// waves at that difficulty give 1.009.
			_modifiedHealth *= 1.0f + (0.003f * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * difficultyOffset);
			// Each wave multiplies speed by 1 + 0.0025 × difficulty, and the clamp keeps it at or
			// below 80.
			_modifiedVelocity = Mathf.Clamp(_modifiedVelocity * (1.0f + (0.0025f * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty)), 0.0f, _baseVelocity * 2.0f);
			_lastWave = waveNumber;
		}
	}

	/// <summary>
	/// Leaves the stats at zero until Init runs again.
	/// </summary>
	public static void Reset()
	{
		_lastWave = 0;
		_modifiedHealth = 0.0f;
		_modifiedVelocity = 0.0f;
	}

	public static float GetBaseHealth()
	{
		return _baseHealth;
	}

	public static float GetBaseVelocity()
	{
		return _baseVelocity;
	}

	public static float GetBaseArmor()
	{
		return _baseArmorValue;
	}

	public static float GetBaseCreditValue()
	{
		return _baseCreditValue;
	}

	public static float GetBaseResearchValue()
	{
		return _baseResearchValue;
	}
	/// <summary>
	/// Returns 50, the highest base shield chance after the two bosses' 75.
	/// </summary>
	public static float GetBaseShieldChance()
	{
		return _baseShieldChance;
	}
}
