/*
 * Builds one wave as a queue of enemy entries, each tagged with a start offset. A point budget
 * comes from the wave number, difficulty and a multiplier, is split between flying and ground
 * enemies, and each share is spent in a loop of dice rolls against per-type thresholds from
 * WaveConstraints. Flying entries are all enqueued before ground entries. All randomness comes
 * from UnityEngine.Random's shared state, which Init seeds. The constraints passed in are mutated
 * during generation and by ShiftRanges at the end, so later waves depend on earlier calls.
 */
using System.Collections.Generic;
using UnityEngine;

public static class WaveGenerator
{
    /// <summary>
    /// Seeding the global Unity generator makes a sequence of waves repeat for the same seed,
    /// provided nothing else draws from UnityEngine.Random in between.
    /// </summary>
    public static void Init(int seed)
    {
        Random.InitState(seed);
    }

    /// <summary>
    /// difficulty and pointModifier multiply the whole budget, while flyingBias scales both the
    /// chance of a flying share and its size.
    /// </summary>
    public static Queue<EnemyWaveData> GenerateWave(int waveNumber, int difficulty, WaveEnabler enabler, 
        WaveConstraints constraints, float pointModifier, float flyingBias)
    {
        Queue<EnemyWaveData> waveData = new Queue<EnemyWaveData>();

        // The base budget grows by one per wave, so wave 15 starts at 25 points.
        int points = waveNumber + 10;

        float superPointModifier = 0;
        // waveNumber / 6 is integer division, so the step rises by one every six waves; for wave
        // 15 it is 2.
        int superpointStep = Mathf.FloorToInt(waveNumber / 6);

        // The wave number mod 6 picks a multiplier on the step: 0 gives 1x, 1 gives 1.05x, 2 gives
        // 1.155x, 3 gives 2.31x, 4 gives 1.617x, and 5 gives no bonus. Wave 15 has remainder 3, so
        // its bonus is 2 * 2.31 = 4.62.
        if (waveNumber % 6 == 0)
            superPointModifier = superpointStep;
        if ((waveNumber - 1) % 6 == 0)
            superPointModifier = superpointStep * 1.05f;
        if ((waveNumber - 2) % 6 == 0)
            superPointModifier = superpointStep * 1.155f;
        if ((waveNumber - 3) % 6 == 0)
            superPointModifier = superpointStep * 2.31f;
        if ((waveNumber - 4) % 6 == 0)
            superPointModifier = superpointStep * 1.617f;

        // The bonus is added before scaling, so with pointModifier 1 and difficulty 1, wave 15
        // gets floor(29.62) = 29. A zero difficulty or modifier gives an empty wave, and the
        // budget is capped at 1000.
        points = Mathf.FloorToInt((points + superPointModifier) * pointModifier * difficulty);
        if (points > 1000)
            points = 1000;

        int groundPoints = 0;
        int flyingPoints = 0;

        // With both kinds enabled, a roll of at most flyingBias * 10 gives flying a random share
        // of up to flyingBias of the budget, and ground keeps the rest. For example, bias 0.5
        // needs a roll of 5 or less; with Random.value 0.4 and 29 points, flying gets floor(5.8) =
        // 5 and ground gets 24.
        if (enabler.GroundEnabled && enabler.FlyingEnabled)
        {
            if (DiceRoll() <= flyingBias * 10f)
            {
                flyingPoints = Mathf.FloorToInt(points * Random.value * flyingBias);
            }
            groundPoints = points - flyingPoints;
        }
        else if(enabler.FlyingEnabled)
        {
            flyingPoints = points;
        }
        else
        {
            // This branch also covers the case where neither kind is enabled, so the whole budget
            // goes to ground.
            groundPoints = points;
        }

        // Each spawn pushes the next entry's offset later by a random amount, so offsets within
        // one kind never decrease. The offset is reset to 0 before the ground loop, so both kinds
        // start at 0.
        float waveOffset = 0;
        // Each pass tries types from the most expensive down, and a type is tried only when the
        // balance reaches its spawn need. A roll at or above the current threshold spawns the
        // type, pays its cost, resets its threshold and restarts the pass. A failed roll reduces
        // that threshold and falls through to the next cheaper type. The loop exits only when the
        // balance is zero or less.
        while (flyingPoints > 0)
        {
            if (enabler.BossFlierEnabled && flyingPoints >= constraints.BossFlierSpawnNeed)
            {
                if (DiceRoll() >= constraints.BossFlierData.CurrentThreshold)
                {
                    flyingPoints -= constraints.BossFlierCost;
                    waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.BossFlier, waveOffset));
                    constraints.BossFlierData.ResetThreshold();
                    waveOffset += Random.Range(0f, 0.08f);
                    // A boss flier spawn calls FadeOut on the sound manager only while the game
                    // state is Playing.
                    if(Singleton<GDGameManager>.Instance.GameState == GameState.Playing)
                        Singleton<SoundManager>.Instance.FadeOut();
                    continue;
                }
                else
                {
                    constraints.BossFlierData.ReduceCurrentThreshold();
                }
            }

            if (enabler.ToughFlierEnabled && flyingPoints >= constraints.ToughFlierSpawnNeed)
            {
                if (DiceRoll() >= constraints.ToughFlierData.CurrentThreshold)
                {
                    flyingPoints -= constraints.ToughFlierCost;
                    waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.ToughFlier, waveOffset));
                    constraints.ToughFlierData.ResetThreshold();
                    waveOffset += Random.Range(0f, 0.25f);
                    continue;
                }
                else
                {
                    constraints.ToughFlierData.ReduceCurrentThreshold();
                }
            }

            // This tier has no enabler flag, so it can fire whenever the balance allows.
            if (flyingPoints >= constraints.SapperSpawnNeed)
            {
                if (DiceRoll() >= constraints.SapperData.CurrentThreshold)
                {
                    // One payment of SapperCost enqueues three sappers that share the same offset.
                    flyingPoints -= constraints.SapperCost;
                    waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.Sapper, waveOffset));
                    waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.Sapper, waveOffset));
                    waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.Sapper, waveOffset));
                    constraints.SapperData.ResetThreshold();
                    waveOffset += Random.Range(0f, 0.08f);
                    continue;
                }
                else
                {
                    constraints.SapperData.ReduceCurrentThreshold();
                }
            }

            if (enabler.FastFlierEnabled && flyingPoints >= constraints.FastFlierSpawnNeed)
            {
                if (DiceRoll() >= constraints.FastFlierData.CurrentThreshold)
                {
                    flyingPoints -= constraints.FastFlierCost;
                    waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.FastFlier, waveOffset));
                    constraints.FastFlierData.ResetThreshold();
                    waveOffset += Random.Range(0f, 0.16f);
                    continue;
                }
                else
                {
                    constraints.FastFlierData.ReduceCurrentThreshold();
                }
            }

            if (flyingPoints >= constraints.PawnFlierSpawnNeed)
            {
                if (DiceRoll() >= constraints.PawnFlierData.CurrentThreshold)
                {
                    flyingPoints -= constraints.PawnFlierCost;
                    // The points are paid even when PawnFlierEnabled is false, and only the entry
                    // is skipped, so the balance still drains and the loop can finish.
                    if (enabler.PawnFlierEnabled)
                        waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.PawnFlier, waveOffset));
                    constraints.PawnFlierData.ResetThreshold();
                    waveOffset += Random.Range(0f, 0.16f);
                    continue;
                }
                else
                {
                    constraints.PawnFlierData.ReduceCurrentThreshold();
                    // This continue has the same effect as reaching the end of the loop body, so
                    // the next pass starts from the top tier.
                    continue;
                }
            }
        }

        waveOffset = 0;
        while (groundPoints > 0)
        {
            if (enabler.BossEnabled && groundPoints >= constraints.BossSpawnNeed)
            {
                if (DiceRoll() >= constraints.BossData.CurrentThreshold)
                {
                    groundPoints -= constraints.BossCost;
                    // Two more rolls choose the boss variant. If the first roll is above 50 (about
                    // half the time), a second roll picks FrostBoss or Magnetron about evenly;
                    // otherwise a plain Boss is enqueued, giving roughly 1/4, 1/4 and 1/2.
                    if (DiceRoll() > 50)
                    {
                        if (DiceRoll() > 50)
                            waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.FrostBoss, waveOffset));
                        else
                            waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.Magnetron, waveOffset));
                    }
                    else
                        waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.Boss, waveOffset));

                    constraints.BossData.ResetThreshold();
                    waveOffset += Random.Range(0f, 0.08f);
                    // As with boss fliers, the fade-out happens only while the game state is
                    // Playing.
                    if (Singleton<GDGameManager>.Instance.GameState == GameState.Playing)
                        Singleton<SoundManager>.Instance.FadeOut();
                    continue;
                }
                else
                {
                    constraints.BossData.ReduceCurrentThreshold();
                }
            }

            if (enabler.TankEnabled && groundPoints >= constraints.TankSpawnNeed)
            {
                if (DiceRoll() >= constraints.TankData.CurrentThreshold)
                {
                    groundPoints -= constraints.TankCost;
                    waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.Tank, waveOffset));
                    constraints.TankData.ResetThreshold();
                    waveOffset += Random.Range(0f, 0.16f);
                    continue;
                }
                else
                {
                    constraints.TankData.ReduceCurrentThreshold();
                }
            }

            if (enabler.RunnerEnabled && groundPoints >= constraints.RunnerSpawnNeed)
            {
                if (DiceRoll() >= constraints.RunnerData.CurrentThreshold)
                {
                    groundPoints -= constraints.RunnerCost;
                    waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.Runner, waveOffset));
                    constraints.RunnerData.ResetThreshold();
                    waveOffset += Random.Range(0f, 0.12f);
                    continue;
                }
                else
                {
                    constraints.RunnerData.ReduceCurrentThreshold();
                }
            }

            // Like sappers, armored pawns have no enabler flag.
            if (groundPoints >= constraints.ArmoredPawnSpawnNeed)
            {
                if (DiceRoll() >= constraints.ArmoredPawnData.CurrentThreshold)
                {
                    groundPoints -= constraints.ArmoredPawnCost;
                    waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.ArmoredPawn, waveOffset));
                    constraints.ArmoredPawnData.ResetThreshold();
                    waveOffset += Random.Range(0f, 0.12f);
                    continue;
                }
                else
                {
                    constraints.ArmoredPawnData.ReduceCurrentThreshold();
                }
            }

            if (groundPoints >= constraints.PawnSpawnNeed)
            {
                if (DiceRoll() >= constraints.PawnData.CurrentThreshold)
                {
                    groundPoints -= constraints.PawnCost;
                    // As with pawn fliers, the points are paid even when pawns are disabled, so
                    // the loop still ends.
                    if (enabler.PawnEnabled)
                        waveData.Enqueue(new EnemyWaveData(GameEnums.Enemies.Pawn, waveOffset));
                    constraints.PawnData.ResetThreshold();
                    waveOffset += Random.Range(0f, 0.08f);
                    continue;
                }
                else
                {
                    constraints.PawnData.ReduceCurrentThreshold();
                    continue;
                }
            }
        }

        // Every threshold advances once per generated wave, after both loops, even when the wave
        // is empty.
        constraints.ShiftRanges();
        return waveData;
    }

    /// <summary>
    /// Unity's float Random.Range includes both ends, so rolls fall in [1, 100]. A threshold at or
    /// below 1 therefore always passes, and one above 100 never does.
    /// </summary>
    private static float DiceRoll()
    {
        return Random.Range(1f, 100f);
    }
}
