/*
 * Drives an air enemy that appears on a random grid tile, flies to a nearby tower and attaches to
 * it. Its stats follow the same static Init, MutateStats and Reset pattern as the other enemy
 * types. Enabled puts the enemy into a spawning state, and Move keeps it still until SpawnComplete
 * clears that state. Move then either homes on a tower within 880 units or drifts toward a random
 * player core. Within 5 units of its tower, it snaps onto the tower, marks the tower Sapped and
 * becomes Attached. TransformComplete ends the transform animation, and OnDeath releases the
 * tower's Sapped flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemySapper : EnemyBase
{
	/// <summary>
	/// Air path with the Special category and a medium health bar; Move uses _healthOffset as the
	/// bar's height above the enemy.
	/// </summary>
	protected override void Initialize()
	{
		EnemyType = GameEnums.Enemies.Sapper;
		PathType = GameEnums.EnemyType.Air;
		Category = GameEnums.EnemyCategory.Special;
		_healthOffset = 20;
		_healthWidth = 30;
	}

	#region Data Members

	private static int _lastWave = 0;
	private static float _baseHealth = 1000.0f;
	private static float _baseVelocity = 120.0f;
	private static int _baseCreditValue = 100;
	private static float _baseDamageValue = 1.0f;
	private static float _baseArmorValue = 20.0f;
	/// <summary>
	/// Zero in the shown code; exposed only through GetBaseShieldChance.
	/// </summary>
	private static float _baseShieldChance = 0.0f;
	private static float _baseResearchValue = 25.0f;

	public Rigidbody2D RigidBody;

	public Animator Animator;

	public GameObject Effect;

	public GameObject TrailRenderer;

	public GameObject TargetAnimation;
	
	private static float _modifiedHealth = 0.0f;
	private static float _modifiedVelocity = 0.0f;
	
	/// <summary>
	/// Tower currently chased or attached to; null while the enemy is searching.
	/// </summary>
	public TowerBase TowerTarget = null;

	/// <summary>
	/// True from Enabled until SpawnComplete; Move does nothing while it is set.
	/// </summary>
	private bool _spawning = false;

	/// <summary>
	/// True from the moment of attaching until TransformComplete.
	/// </summary>
	private bool _transforming = false;

	/// <summary>
	/// Stays true after attaching, and only Enabled clears it, so an attached sapper never moves
	/// again.
	/// </summary>
	public bool Attached = false;

	private static List<GameEnums.Achievements> IDs = new List<GameEnums.Achievements>()
	{
		GameEnums.Achievements.KnowYourEnemySapperI,
		GameEnums.Achievements.KnowYourEnemySapperII,
		GameEnums.Achievements.KnowYourEnemySapperIII,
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
		// Clears the state left by a previous use of the object before it spawns again.
		_spawning = true;
		_transforming = false;
		Attached = false;
		// The hover effect stays off until TransformComplete turns it on.
		Effect.SetActiveWithCheck(false);
		// Changed to layer 19 on attach and restored here on each enable.
		gameObject.layer = 13;
		
		Tile tile = null;
		// Keeps drawing random cells until one has a tile with a transform, so the grid must
		// contain at least one such tile or this loop never ends.
		while (tile == null || tile.TileTransform == null)
		{
			tile = Singleton<GDGameManager>.Instance.CurrentGrid.Layout.Tiles[Random.Range(0, Singleton<GDGameManager>.Instance.CurrentGrid.Layout.Tiles.GetLength(0)), Random.Range(0, Singleton<GDGameManager>.Instance.CurrentGrid.Layout.Tiles.GetLength(1))];
		}
	
		transform.position = tile.TileTransform.position;
		// A random facing for the spawn, replaced by target-facing rotation once the sapper moves.
		transform.rotation = Quaternion.AngleAxis(Random.Range(0.0f, 360.0f), Vector3.forward);
		TrailRenderer.SetActiveWithCheck(true);
		TargetAnimation.SetActiveWithCheck(true);
		Animator.Play("Spawn");
	}

	protected override void Move(float time)
	{
		if (RigidBody != null)
		{
			// Motion is applied through the transform, so physics velocity is zeroed each frame to
			// stop collisions from pushing the body.
			RigidBody.velocity = Vector2.zero;
		}
		
		if (_spawning || _transforming || Attached)
		{
			// This early return also skips the health-bar update at the end of the method.
			return;
		}

		if (TowerTarget == null)
		{
			// Searches for towers within 880 units of the current position.
			List<TowerBase> towers = Singleton<GDGameManager>.Instance.CurrentGrid.FindTowers(transform.position, 880.0f);
			if (towers == null || towers.Count <= 0)
			{
				// With no tower in range, a core is drawn at random on every call, so with several
				// cores the heading can switch between frames; CurrentPlayer must have at least
				// one core.
				var target = CurrentPlayer.Cores[Random.Range(0, CurrentPlayer.Cores.Count)];
				Vector2 vectorToTarget = (target.transform.position - TheTransform.position).normalized * InstanceVelocity;
				// Displacement is the normalized direction × InstanceVelocity × frame time ×
				// _speedModifier.
				TheTransform.position += (Vector3)vectorToTarget * time * _speedModifier;
		
				Vector2 dir = TheTransform.position - target.transform.position;
				if (dir != Vector2.zero)
				{
					// dir points from the target back to the sapper, so adding 180° makes it face
					// the target: with the target directly to the right, dir is (−1, 0), atan2
					// gives 180°, and the result is 360°, which faces +x.
					float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + 180;
					TheTransform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
				}
			}
			else
			{
				// A tower is chosen at random from the ones in range; the sapper does not move on
				// the frame it picks a target.
				TowerTarget = towers[Random.Range(0, towers.Count)];
				if (TowerTarget.Sapped)
				{
					// A tower already held by another sapper is dropped, and a new pick is made on
					// the next call.
					TowerTarget = null;
					return;
				}
			}
		}
		else
		{
			// Keeps the target marker on the tower and upright while the sapper closes in.
			TargetAnimation.transform.position = TowerTarget.transform.position;
			TargetAnimation.transform.rotation = Quaternion.identity;
			// The tower may have been taken by another sapper while this one was still flying
			// toward it.
			if (TowerTarget.Sapped)
			{
				TowerTarget = null;
				return;
			}
			else
			{
				// Arrival threshold of 5 units; Attached set here keeps later Move calls on the
				// early return.
				if (Vector2.Distance(transform.position, TowerTarget.transform.position) < 5.0f)
				{
					TrailRenderer.SetActiveWithCheck(false);
					TargetAnimation.SetActiveWithCheck(false);
					
					// Snaps exactly onto the tower and turns to a fixed 90° before the transform
					// animation starts.
					transform.position = TowerTarget.transform.position;
					transform.rotation = Quaternion.AngleAxis(90.0f, Vector3.forward);
					Animator.Play("Transform");

					_transforming = true;
					Attached = true;
					TowerTarget.Sapped = true;
					gameObject.layer = 19;

					// Unlike the top of Move, this line assumes RigidBody is assigned.
					RigidBody.velocity = Vector2.zero;
				}
				else
				{
					Vector2 vectorToTarget = (TowerTarget.transform.position - TheTransform.position).normalized * InstanceVelocity;
					TheTransform.position += (Vector3)vectorToTarget * time * _speedModifier;
		
					Vector2 dir = TheTransform.position - TowerTarget.transform.position;
					if (dir != Vector2.zero)
					{
						float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + 180;
						TheTransform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
					}
				}
			}
		}
		
		// Keeps the health bar unrotated and _healthOffset units above the sapper while it flies.
		_healthBarObj.transform.rotation = Quaternion.identity;
		_healthBarObj.transform.position = new Vector3(TheTransform.position.x, TheTransform.position.y + _healthOffset, 0.0f);
	}

	/// <summary>
	/// Lets Move start steering on its next call.
	/// </summary>
	public void SpawnComplete()
	{
		_spawning = false;
	}
	
	/// <summary>
	/// Clears only _transforming; Attached stays true, so the sapper keeps hovering on the tower.
	/// </summary>
	public void TransformComplete()
	{
		RigidBody.velocity = Vector2.zero;
		_transforming = false;
		Effect.SetActiveWithCheck(true);
		Animator.Play("Hover");
	}

	protected override void OnDeath(GameEnums.DamageType type)
	{
		// Frees the tower so that other sappers can target it, and does this before the base death
		// handling.
		if (TowerTarget != null)
		{
			TowerTarget.Sapped = false;
			TowerTarget = null;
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

	public override List<GameEnums.Achievements> AchievementIDs
	{
		get
		{
			return IDs;
		}
	}

	#endregion
	
	/// <summary>
	/// Skips only a repeat of the same wave number.
	/// </summary>
	public static void MutateStats(int waveNumber)
	{
		if(waveNumber != _lastWave)
		{
			var difficultyOffset = 1.0f;
			if(waveNumber % 10 == 0)
			{
				// Truncated integer result: Difficulty 2 at wave 10 gives 20 / 6 = 3.
				difficultyOffset = ((int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * waveNumber) / 6;
			}
			// With Difficulty 2 at wave 10, health is multiplied by 1 + 0.003 × 2 × 3 = 1.018.
			_modifiedHealth *= 1.0f + (0.003f * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * difficultyOffset);
			// Speed compounds each wave and is capped at 240, twice the 120 base.
			_modifiedVelocity = Mathf.Clamp(_modifiedVelocity * (1.0f + (0.0025f * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty)), 0.0f, _baseVelocity * 2.0f);
			_lastWave = waveNumber;
		}
	}

	/// <summary>
	/// Init must run again after this, since the zeroed health would otherwise stay zero through
	/// MutateStats.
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
