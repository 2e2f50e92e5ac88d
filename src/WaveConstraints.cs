/*
 * Holds data for each of ten enemy types: a threshold data object, a point cost and the minimum
 * point balance needed before that type is tried. It offers a default set and two preset sets
 * built through the full constructor. WaveGenerator reads the costs and needs while spending a
 * wave's points, and it calls the threshold methods as it rolls. ShiftRanges then advances every
 * threshold, so one instance carries state from one generated wave to the next. In every set here
 * the spawn need is at least the cost, so paying for an enemy never drives a positive balance
 * below zero.
 */
using UnityEngine;

[System.Serializable]
public class WaveConstraints
{
    /// <summary>
    /// Each enemy type has three members: the threshold data that WaveGenerator rolls against, the
    /// points taken when that type spawns, and the smallest remaining balance at which it is
    /// considered at all.
    /// </summary>
    public EnemyThresholdData PawnData { get; private set; }
    public int PawnCost { get; private set; }
    public int PawnSpawnNeed { get; private set; }

    public EnemyThresholdData ArmoredPawnData { get; private set; }
    public int ArmoredPawnCost { get; private set; }
    public int ArmoredPawnSpawnNeed { get; private set; }

    public EnemyThresholdData RunnerData { get; private set; }
    public int RunnerCost { get; private set; }
    public int RunnerSpawnNeed { get; private set; }

    public EnemyThresholdData TankData { get; private set; }
    public int TankCost { get; private set; }
    public int TankSpawnNeed { get; private set; }

    public EnemyThresholdData BossData { get; private set; }
    public int BossCost { get; private set; }
    public int BossSpawnNeed { get; private set; }

    public EnemyThresholdData PawnFlierData { get; private set; }
    public int PawnFlierCost { get; private set; }
    public int PawnFlierSpawnNeed { get; private set; }

    public EnemyThresholdData FastFlierData { get; private set; }
    public int FastFlierCost { get; private set; }
    public int FastFlierSpawnNeed { get; private set; }

    public EnemyThresholdData ToughFlierData { get; private set; }
    public int ToughFlierCost { get; private set; }
    public int ToughFlierSpawnNeed { get; private set; }

    public EnemyThresholdData SapperData { get; private set; }
    public int SapperCost { get; private set; }
    public int SapperSpawnNeed { get; private set; }

    public EnemyThresholdData BossFlierData { get; private set; }
    public int BossFlierCost { get; private set; }
    public int BossFlierSpawnNeed { get; private set; }

    /// <summary>
    /// In the default set, every cost and need matches both presets, and only the threshold
    /// arguments differ. Pawn and pawn flier share identical threshold arguments here, and runner
    /// and fast flier match in their first five.
    /// </summary>
    public WaveConstraints()
    {
        PawnData = new EnemyThresholdData(0f, 0f, 25f, 200f, 0.1f, 1f, -1f);
        PawnCost = 1;
        PawnSpawnNeed = 1;

        ArmoredPawnData = new EnemyThresholdData(120f, 150f, 25f, 100f, -0.25f, -0.25f, -1f);
        ArmoredPawnCost = 2;
        ArmoredPawnSpawnNeed = 2;

        RunnerData = new EnemyThresholdData(50f, 105f, 25f, 80f, -1f, -4f, -1f);
        RunnerCost = 1;
        RunnerSpawnNeed = 2;

        // A tank costs 6 but needs 8, so paying for one always leaves at least 2 points; a balance
        // of 8 drops to 2, which cheaper types can still spend.
        TankData = new EnemyThresholdData(100f, 200f, 25f, 100f, -0.8f, -2f, -.5f);
        TankCost = 6;
        TankSpawnNeed = 8;

        // A boss needs 20 but costs 10, so any boss spawn leaves at least 10 points; a balance of
        // 25 drops to 15.
        BossData = new EnemyThresholdData(105f, 300f, 95f, 200f, -0.15f, -0.1f, -0.05f);
        BossCost = 10;
        BossSpawnNeed = 20;

        PawnFlierData = new EnemyThresholdData(0f, 0f, 25f, 200f, 0.1f, 1f, -1f);
        PawnFlierCost = 1;
        PawnFlierSpawnNeed = 1;

        FastFlierData = new EnemyThresholdData(50f, 105f, 25f, 80f, -1f, -2f, -1f);
        FastFlierCost = 2;
        FastFlierSpawnNeed = 3;

        ToughFlierData = new EnemyThresholdData(100f, 200f, 25f, 100f, -0.7f, -2f, -1f);
        ToughFlierCost = 7;
        ToughFlierSpawnNeed = 10;

        // One payment of 12 buys a group, because WaveGenerator enqueues three sappers per spawn.
        SapperData = new EnemyThresholdData(100f, 210f, 75f, 120f, -0.5f, -1f, -1f);
        SapperCost = 12;
        SapperSpawnNeed = 20;

        BossFlierData = new EnemyThresholdData(115f, 300f, 95f, 220f, -0.15f, -0.125f, -0.05f);
        BossFlierCost = 12;
        BossFlierSpawnNeed = 20;
    }

    /// <summary>
    /// Takes threshold data, cost and need for each type in a fixed order, and checks nothing.
    /// Callers should keep each need at or above its cost. Otherwise a spawn can leave a negative
    /// balance, which simply ends that generator loop.
    /// </summary>
    public WaveConstraints(EnemyThresholdData pawn, int pawnCost, int pawnNeed,
        EnemyThresholdData armoredPawn, int armoredPawnCost, int armoredPawnNeed,
        EnemyThresholdData runner, int runnerCost, int runnerNeed,
        EnemyThresholdData tank, int tankCost, int tankNeed,
        EnemyThresholdData boss, int bossCost, int bossNeed,
        EnemyThresholdData pawnFlier, int pawnFlierCost, int pawnFlierNeed,
        EnemyThresholdData fastFlier, int fastFlierCost, int fastFlierNeed,
        EnemyThresholdData toughFlier, int toughFlierCost, int toughFlierNeed,
        EnemyThresholdData sapper, int sapperCost, int sapperNeed,
        EnemyThresholdData bossFlier, int bossFlierCost, int bossFlierNeed)
    {
        PawnData = pawn;
        PawnCost = pawnCost;
        PawnSpawnNeed = pawnNeed;

        ArmoredPawnData = armoredPawn;
        ArmoredPawnCost = armoredPawnCost;
        ArmoredPawnSpawnNeed = armoredPawnNeed;

        RunnerData = runner;
        RunnerCost = runnerCost;
        RunnerSpawnNeed = runnerNeed;

        TankData = tank;
        TankCost = tankCost;
        TankSpawnNeed = tankNeed;

        BossData = boss;
        BossCost = bossCost;
        BossSpawnNeed = bossNeed;

        PawnFlierData = pawnFlier;
        PawnFlierCost = pawnFlierCost;
        PawnFlierSpawnNeed = pawnFlierNeed;

        FastFlierData = fastFlier;
        FastFlierCost = fastFlierCost;
        FastFlierSpawnNeed = fastFlierNeed;

        ToughFlierData = toughFlier;
        ToughFlierCost = toughFlierCost;
        ToughFlierSpawnNeed = toughFlierNeed;

        SapperData = sapper;
        SapperCost = sapperCost;
        SapperSpawnNeed = sapperNeed;

        BossFlierData = bossFlier;
        BossFlierCost = bossFlierCost;
        BossFlierSpawnNeed = bossFlierNeed;
    }

    /// <summary>
    /// Uses the same costs and needs as the default set. Compared with HighBossChance, the only
    /// differences are the third threshold argument for pawn and pawn flier (50 here, 75 there) and
    /// the boss and boss flier threshold data. Here both boss entries use 200 for their first two
    /// arguments and 0 for their last three.
    /// </summary>
    public static WaveConstraints NoBoss()
    {
        return new WaveConstraints(
            //Ground
            pawn: new EnemyThresholdData(0, 0, 50f, 200f, 25f, 5f, -1f),
            pawnCost: 1, pawnNeed: 1,

            armoredPawn: new EnemyThresholdData(125f, 200f, 50f, 100f, -2.25f, -1f, -1f),
            armoredPawnCost: 2, armoredPawnNeed: 2,

            runner: new EnemyThresholdData(25f, 90f, 0f, 25f, 0f, -5f, -2.5f),
            runnerCost: 1, runnerNeed: 2,

            tank: new EnemyThresholdData(100f, 125f, 25f, 90f, -10f, -5f, -5f),
            tankCost: 6, tankNeed: 8,

            boss: new EnemyThresholdData(200f, 200f, 75f, 200f, 0f, 0f, 0f),
            bossCost: 10, bossNeed: 20,

            //Flying
            pawnFlier: new EnemyThresholdData(0, 0, 50f, 200f, 25f, 5f, -1f),
            pawnFlierCost: 1, pawnFlierNeed: 1,

            fastFlier: new EnemyThresholdData(25f, 90f, 0f, 25f, 0f, -5f, -2.5f),
            fastFlierCost: 2, fastFlierNeed: 3,

            toughFlier: new EnemyThresholdData(100f, 125f, 25f, 90f, -10f, -5f, -5f),
            toughFlierCost: 7, toughFlierNeed: 10,

            sapper: new EnemyThresholdData(100f, 200f, 75f, 100f, -2f, -1f, -2f),
            sapperCost: 12, sapperNeed: 20,

            bossFlier: new EnemyThresholdData(200f, 200f, 75f, 200f, 0f, 0f, 0f),
            bossFlierCost: 12, bossFlierNeed: 20);
    }

    /// <summary>
    /// Here the boss and boss flier threshold data start from 107 and 117, with a last argument of
    /// -10 rather than 0. Every other entry except the two pawn types matches NoBoss.
    /// </summary>
    public static WaveConstraints HighBossChance()
    {
        return new WaveConstraints(
            //Ground
            pawn: new EnemyThresholdData(0, 0, 75f, 200f, 25f, 5f, -1f),
            pawnCost: 1, pawnNeed: 1,

            armoredPawn: new EnemyThresholdData(125f, 200f, 50f, 100f, -2.25f, -1f, -1f),
            armoredPawnCost: 2, armoredPawnNeed: 2,

            runner: new EnemyThresholdData(25f, 90f, 0f, 25f, 0f, -5f, -2.5f),
            runnerCost: 1, runnerNeed: 2,

            tank: new EnemyThresholdData(100f, 125f, 25f, 90f, -10f, -5f, -5f),
            tankCost: 6, tankNeed: 8,

            boss: new EnemyThresholdData(107f, 250f, 95f, 200f, -1f, -1f, -10f),
            bossCost: 10, bossNeed: 20,

            //Flying
            pawnFlier: new EnemyThresholdData(0, 0, 75f, 200f, 25f, 5f, -1f),
            pawnFlierCost: 1, pawnFlierNeed: 1,

            fastFlier: new EnemyThresholdData(25f, 90f, 0f, 25f, 0f, -5f, -2.5f),
            fastFlierCost: 2, fastFlierNeed: 3,

            toughFlier: new EnemyThresholdData(100f, 125f, 25f, 90f, -10f, -5f, -5f),
            toughFlierCost: 7, toughFlierNeed: 10,

            sapper: new EnemyThresholdData(100f, 200f, 75f, 100f, -2f, -1f, -2f),
            sapperCost: 12, sapperNeed: 20,

            bossFlier: new EnemyThresholdData(117f, 400f, 95f, 200f, -0.5f, -1f, -10f),
            bossFlierCost: 12, bossFlierNeed: 20);
    }

    /// <summary>
    /// Calls ModifyThreshold on all ten threshold objects in a fixed order. WaveGenerator calls
    /// this once at the end of each GenerateWave, after that wave's rolls have reset or reduced the
    /// current thresholds.
    /// </summary>
    public void ShiftRanges()
    {
        PawnData.ModifyThreshold();
        ArmoredPawnData.ModifyThreshold();
        RunnerData.ModifyThreshold();
        TankData.ModifyThreshold();
        BossData.ModifyThreshold();
        PawnFlierData.ModifyThreshold();
        FastFlierData.ModifyThreshold();
        ToughFlierData.ModifyThreshold();
        SapperData.ModifyThreshold();
        BossFlierData.ModifyThreshold();
    }
}
