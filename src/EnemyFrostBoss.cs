/*
 * Defines a ground boss whose stats live in static fields shared by every instance, so one scaling
 * step changes all FrostBoss enemies at once. Init seeds the scaled health and speed from the
 * game's difficulty. MutateStats compounds them once per new wave number, and Reset sets them to
 * zero, so Init must run again after Reset before the values are usable. While active, each
 * instance runs a coroutine that debuffs nearby towers every second until OnDeath stops it. The
 * static getters return the unscaled base values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyFrostBoss : EnemyBase
{
    private static List<GameEnums.Achievements> IDs = new List<GameEnums.Achievements>()
    {
        GameEnums.Achievements.KnowYourEnemyBossI,
        GameEnums.Achievements.KnowYourEnemyBossII,
        GameEnums.Achievements.KnowYourEnemyBossIII
    };

    /// <summary>
    /// Last wave number MutateStats applied, so repeated calls for the same wave do nothing.
    /// </summary>
    private static int _lastWave = 0;
    private static float _baseHealth = 10000f;
    private static float _modifiedHealth;
    private static float _baseVelocity = 30f;
    private static float _modifiedVelocity;
    private static int _baseCreditValue = 1000;
    private static float _baseDamageValue = 10f;
    private static float _baseArmorValue = 40f;
    private static float _baseShieldChance = 25f;
    private static float _baseResearchValue = 1000f;

    public GameObject SpawnFX;
    public AudioClip SpawnSFX;
    public AudioClip DeathSFX;

    private Coroutine _debuff;

    protected override void Initialize()
    {
        EnemyType = GameEnums.Enemies.FrostBoss;
        PathType = GameEnums.EnemyType.Ground;
        Category = GameEnums.EnemyCategory.Boss;

        _healthOffset = 20f;
        _healthWidth = 50f;
    }

    public static void Init()
    {
        // Example: base 10000, difficulty 2 and modifier 1 give 10000 * 2 * 0.5 * 1 = 10000.
        _modifiedHealth = _baseHealth * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * 0.5f * Singleton<GDGameManager>.Instance.GameProperties.DifficultyModifier;
        _modifiedVelocity = _baseVelocity;
    }

    protected override void Enabled()
    {
        base.Enabled();

        // The spawn effect object is destroyed two seconds after it is created.
        Destroy(Instantiate(SpawnFX, transform.position, transform.rotation), 2f);
        Singleton<SoundManager>.Instance.PlayOneShot(SpawnSFX, transform.position);
        Singleton<SoundManager>.Instance.PlayIntenseTrack();
        // The handle is kept so OnDeath can stop this instance's loop.
        _debuff = StartCoroutine(Debuff());
    }

    protected override void OnDeath(GameEnums.DamageType type)
    {
        // The tower debuff stops before the base death handling runs, while the boss counter and
        // death sound apply only when IsDead is set.
        StopCoroutine(_debuff);
        if (IsDead)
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
            // On every tenth wave the integer quotient replaces 1. For difficulty 2 at wave 10
            // that is 20 / 6 = 3, so health grows by 1 + 0.004 * 2 * 3 = 1.024 instead of 1.008.
            if(waveNumber % 10 == 0)
            {
                modifier = ((int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * waveNumber) / 6;
            }
            _modifiedHealth *= (1f + (0.004f * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * modifier));
            // Speed compounds by 1 + 0.0025 * difficulty per new wave and is capped at twice the
            // base, 60 here.
            _modifiedVelocity = Mathf.Clamp((_modifiedVelocity * (1f + (0.0025f * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty))), 0f, _baseVelocity * 2f);
            _lastWave = waveNumber;
        }
    }

    public static void Reset()
    {
        _lastWave = 0;
        // MutateStats only multiplies, so these values stay at zero until Init runs again.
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

    private IEnumerator Debuff()
    {
        while(true)
        {
            // Every second, each tower within 176 units of the boss gets DebuffTower(0.25, 2.5).
            // The loop never ends on its own.
            var towers = Singleton<GDGameManager>.Instance.CurrentGrid.FindTowers(transform.position, 176f);
            for(int i = 0; i < towers.Count; i++)
            {
                towers[i].DebuffTower(0.25f, 2.5f);
            }
            yield return new WaitForSeconds(1f);
        }
    }
}
