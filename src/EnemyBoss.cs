/*
 * Keeps the ground boss's stats in static fields shared by all instances. Init, MutateStats and
 * Reset scale and clear the stats in the same way as for the other enemy types, with a steeper
 * health growth per wave. Each time an instance is enabled, it spawns a short-lived effect, plays
 * its spawn sound and switches the music to the intense track. On death it counts the kill for the
 * player before the base death handling runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyBoss : EnemyBase
{
	/// <summary>
	/// Marks the enemy as a Boss category and sets a wider health bar; Sapper's Move shows that
	/// _healthOffset is the bar's height above the enemy.
	/// </summary>
	protected override void Initialize()
	{
		EnemyType = GameEnums.Enemies.Boss;
		PathType = GameEnums.EnemyType.Ground;
		Category = GameEnums.EnemyCategory.Boss;
		_healthOffset = 20;
		_healthWidth = 50;
	}

	#region Data Members

	/// <summary>
	/// Instantiated on every enable without a null check, so it must be assigned on the prefab.
	/// </summary>
	public GameObject SpawnFX = null;

	public AudioClip SpawnSFX;

	public AudioClip DeathSFX;

	/// <summary>
	/// Last wave applied by MutateStats; any different wave number counts as new here.
	/// </summary>
	private static int _lastWave = 0;
	private static float _baseHealth = 18000.0f;
	private static float _baseVelocity = 45.0f;
	private static int _baseCreditValue = 1000;
	private static float _baseDamageValue = 10.0f;
	private static float _baseArmorValue = 80.0f;
	private static float _baseShieldChance = 75.0f;
	private static float _baseResearchValue = 1000.0f;

	private static float _modifiedHealth = 0.0f;
	private static float _modifiedVelocity = 0.0f;
	
	private static List<GameEnums.Achievements> IDs = new List<GameEnums.Achievements>()
	{
		GameEnums.Achievements.KnowYourEnemyBossI,
		GameEnums.Achievements.KnowYourEnemyBossII,
		GameEnums.Achievements.KnowYourEnemyBossIII,
	};

	#endregion

	#region Methods

	public static void Init()
	{
		_modifiedHealth = _baseHealth * (int) Singleton<GDGameManager>.Instance.GameProperties.Difficulty * 0.5f * Singleton<GDGameManager>.Instance.GameProperties.DifficultyModifier;
		_modifiedVelocity = _baseVelocity;
	}

	protected override void Enabled()
	{
		// Runs the base enable logic first, then adds the boss-only spawn presentation.
		base.Enabled();
		
		// The spawned effect object is destroyed 2 seconds after it is created, whether or not it
		// has finished.
		Destroy(Instantiate(SpawnFX, transform.position, transform.rotation), 2.0f);

		Singleton<SoundManager>.Instance.PlayOneShot(SpawnSFX, transform.position);
		Singleton<SoundManager>.Instance.PlayIntenseTrack();
	}

	protected override void OnDeath(GameEnums.DamageType type)
	{
		// The kill counter and the death sound depend on IsDead already being true when this is
		// called; base.OnDeath runs in every case.
		if (IsDead)
		{
			CurrentPlayer.AccumulatedBossesKilled++;
	
			Singleton<SoundManager>.Instance.PlayOneShot(DeathSFX, transform.position);
		}
		
		base.OnDeath(type);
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
	/// Returns the shared list itself rather than a copy.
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
		// Uses inequality, so a lower wave number than the last one also scales the stats again;
		// only repeating the same number is skipped.
		if(waveNumber != _lastWave)
		{
			var difficultyOffset = 1.0f;
			if(waveNumber % 10 == 0)
			{
				// Integer division happens before conversion to float: Difficulty 2 at wave 10
				// gives 20 / 6 = 3.
				difficultyOffset = ((int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * waveNumber) / 6;
			}
			// With Difficulty 2 at wave 10, health is multiplied by 1 + 0.005 × 2 × 3 = 1.03; on
			// an ordinary wave the factor is 1.01.
			_modifiedHealth *= 1.0f + (0.005f * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * difficultyOffset);
			// Compounding speed is capped at 90, twice the base of 45.
			_modifiedVelocity = Mathf.Clamp(_modifiedVelocity * (1.0f + (0.0025f * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty)), 0.0f, _baseVelocity * 2.0f);
			_lastWave = waveNumber;
		}
	}

	/// <summary>
	/// Leaves health at zero until Init runs again, because MutateStats only multiplies the stored
	/// value.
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
	public static float GetBaseShieldChance()
	{
		return _baseShieldChance;
	}
}
