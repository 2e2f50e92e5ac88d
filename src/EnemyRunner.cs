/*
 * Defines the Runner, a fast, low-health ground enemy with the same static, shared scaling as the
 * other enemies. Init seeds health and speed from difficulty, MutateStats compounds them for any
 * wave number that differs from the last one, and Reset sets them to zero. Because the fields are
 * static, every Runner reads the same scaled values.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyRunner : EnemyBase
{
    private static List<GameEnums.Achievements> IDs = new List<GameEnums.Achievements>()
    {
        GameEnums.Achievements.KnowYourEnemyRunnerI,
        GameEnums.Achievements.KnowYourEnemyRunnerII,
        GameEnums.Achievements.KnowYourEnemyRunnerIII
    };

    /// <summary>
    /// Any change of wave number, forward or back, triggers one scaling step.
    /// </summary>
    private static int _lastWave = 0;
    private static float _baseHealth = 100f;
    private static float _modifiedHealth;
    private static float _baseVelocity = 140f;
    private static float _modifiedVelocity;
    private static int _baseCreditValue = 2;
    private static float _baseDamageValue = 1f;
    private static float _baseArmorValue = 10f;
    private static float _baseShieldChance = 5f;
    private static float _baseResearchValue = 2f;

    protected override void Initialize()
    {
        EnemyType = GameEnums.Enemies.Runner;
        PathType = GameEnums.EnemyType.Ground;
        _healthOffset = 15f;
        _healthWidth = 10f;
    }

    public static void Init()
    {
        // Example: base 100, difficulty 2 and modifier 1.5 give 100 * 2 * 0.5 * 1.5 = 150.
        _modifiedHealth = _baseHealth * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * 0.5f * Singleton<GDGameManager>.Instance.GameProperties.DifficultyModifier;
        _modifiedVelocity = _baseVelocity;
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
            // Every tenth wave the quotient replaces 1, but integer division drops the remainder:
            // difficulty 1 at wave 10 gives 10 / 6 = 1, which adds no extra growth.
            if(waveNumber % 10 == 0)
            {
                modifier = ((int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * waveNumber) / 6;
            }
            // On an ordinary wave health grows by 0.3% per difficulty level, for example by a
            // factor of 1.006 at difficulty 2.
            _modifiedHealth *= (1f + (0.003f * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * modifier));
            // Speed is capped at 280, twice the base of 140.
            _modifiedVelocity = Mathf.Clamp((_modifiedVelocity * (1f + (0.0025f * (int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty))), 0f, _baseVelocity * 2f);
            _lastWave = waveNumber;
        }
    }

    public static void Reset()
    {
        _lastWave = 0;
        // Stays zero under MutateStats until Init runs again.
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
}
