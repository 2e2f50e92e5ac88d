/*
 * Defines a ground boss with the same static, class-wide stat scaling as the other enemies: Init
 * seeds health and speed, MutateStats compounds them per new wave, and Reset sets them to zero.
 * While active, each instance runs a coroutine that first pulls bodies toward itself with a
 * negative PointEffector2D force over a 400-unit sphere and lights up to three auras. Once its
 * health falls to 15% of the scaled health, the coroutine switches to a positive, repelling force
 * over a 200-unit sphere. OnDeath stops that coroutine before the base death handling runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyMagnetron : EnemyBase
{
    private static List<GameEnums.Achievements> IDs = new List<GameEnums.Achievements>()
    {
        GameEnums.Achievements.KnowYourEnemyBossI,
        GameEnums.Achievements.KnowYourEnemyBossII,
        GameEnums.Achievements.KnowYourEnemyBossIII
    };

    private static int _lastWave = 0;
    private static float _baseHealth = 11000f;
    private static float _modifiedHealth;
    private static float _baseVelocity = 30f;
    private static float _modifiedVelocity;
    private static int _baseCreditValue = 1000;
    private static float _baseDamageValue = 10f;
    private static float _baseArmorValue = 40f;
    private static float _baseShieldChance = 50f;
    private static float _baseResearchValue = 1000f;

    public GameObject SpawnFX;
    public AudioClip SpawnSFX;
    public AudioClip DeathSFX;
    /// <summary>
    /// A negative forceMagnitude attracts bodies and a positive one repels them, and Magnetize uses
    /// both.
    /// </summary>
    public PointEffector2D PointEffector;
    public CircleCollider2D MagnentSphere;
    /// <summary>
    /// Magnetize indexes Auras by the Animators count and lights the first three. Both arrays
    /// therefore need at least three entries, and Auras needs at least as many as Animators.
    /// </summary>
    public GameObject[] Auras;
    public Animator[] Animators;

    /// <summary>
    /// Number of auras lit so far in the pull phase, capped at three.
    /// </summary>
    private int _auraCount;
    private Coroutine _magnetize;

    protected override void Initialize()
    {
        EnemyType = GameEnums.Enemies.Magnetron;
        PathType = GameEnums.EnemyType.Ground;
        Category = GameEnums.EnemyCategory.Boss;

        _healthOffset = 20f;
        _healthWidth = 50f;
    }

    public static void Init()
    {
        _modifiedHealth = _baseHealth * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * 0.5f * Singleton<GDGameManager>.Instance.GameProperties.DifficultyModifier;
        _modifiedVelocity = _baseVelocity;
    }

    protected override void Enabled()
    {
        base.Enabled();

        Destroy(Instantiate(SpawnFX, transform.position, transform.rotation), 2f);
        Singleton<SoundManager>.Instance.PlayOneShot(SpawnSFX, transform.position);
        Singleton<SoundManager>.Instance.PlayIntenseTrack();
        _magnetize = StartCoroutine(Magnetize());
    }

    protected override void OnDeath(GameEnums.DamageType type)
    {
        // Stops the magnet loop before death handling, while the boss counter and death sound
        // apply only when IsDead is set.
        StopCoroutine(_magnetize);
        if(IsDead)
        {
            CurrentPlayer.AccumulatedBossesKilled++;
            Singleton<SoundManager>.Instance.PlayOneShot(DeathSFX, transform.position);
        }
        base.OnDeath(type);
    }

    protected override float BaseHealth { get { return _baseHealth; } }

    protected override float BaseArmor { get { return _baseArmorValue; } }
    protected override float BaseVelocity { get { return _baseVelocity; } }

    protected override int CreditValue { get { return _baseCreditValue; } }

    public override float Damage { get { return _baseDamageValue; } }

    protected override float ModifiedHealth { get { return _modifiedHealth; } }

    protected override float ModifiedVelocity { get { return _modifiedVelocity; } }

    protected override float ResearchValue { get { return _baseResearchValue; } }

    public override List<GameEnums.Achievements> AchievementIDs
    {
        get
        {
            return IDs;
        }
    }

    public static void MutateStats(int waveNumber)
    {
        if(waveNumber != _lastWave)
        {
            float modifier = 1f;
            // On every tenth wave the integer quotient replaces 1. For difficulty 3 at wave 20
            // that is 60 / 6 = 10, so health grows by 1 + 0.005 * 3 * 10 = 1.15.
            if(waveNumber % 10 == 0)
            {
                modifier = ((int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * waveNumber) / 6;
            }
            _modifiedHealth *= (1f + (0.005f * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * modifier));
            _modifiedVelocity = Mathf.Clamp((_modifiedVelocity * (1f + (0.0025f * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty))), 0f, _baseVelocity * 2f);
            _lastWave = waveNumber;
        }
    }

    public static void Reset()
    {
        _lastWave = 0;
        _modifiedHealth = 0f;
        _modifiedVelocity = 0f;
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

    private IEnumerator Magnetize()
    {
        // Restores the pull state and hides the auras each time the boss is enabled.
        _auraCount = 0;
        PointEffector.forceMagnitude = -10000f;
        MagnentSphere.radius = 400f;
        for(int i = 0; i < Animators.Length; i++)
        {
            Auras[i].SetActiveWithCheck(false);
        }
        // Waits one frame before health is read.
        yield return null;
        // The rage point is 15% of the class-wide scaled health, for example 1650 for a scaled
        // health of 11000. Once InstanceHealth is at or below it, the pull phase ends.
        float rageHealth = ModifiedHealth * 0.15f;
        while(InstanceHealth > rageHealth)
        {
            // Another aura appears every 0.16 seconds until three are lit. After that the loop
            // only waits for health to drop.
            if(_auraCount < 3)
            {
                Auras[_auraCount].SetActiveWithCheck(true);
                Animators[_auraCount].Play("Pull");
                _auraCount++;
            }
            yield return new WaitForSeconds(0.16f);
        }
        // In the repel phase the force turns positive, the sphere shrinks to half and every
        // animator plays Repel. The coroutine then ends and leaves this state in place.
        PointEffector.forceMagnitude = 10000f;
        MagnentSphere.radius = 200f;
        for(int i = 0; i < Animators.Length; i++)
        {
            Animators[i].Play("Repel");
        }
    }
}
