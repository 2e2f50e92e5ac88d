/*
 * Starts a mission through TestGame and checks the board, enemy cores, paths, waves and enemies
 * that GDGameManager, EnemyManager and AStarPathFinder then hold. The constructor calls
 * TestGame.Reset and Dispose calls Engine.Reset, so each test begins from reset game state. Time
 * moves only when a test calls Engine.Step or Steps, or TestGame.Drive for a single enemy. TilesOf
 * and Spawn read whichever grid is current. The path-rule tests build their own small board and
 * pass it to AStarPathFinder.GenerateMap before asking for paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelnoRo.Utilities;
using UnityEngine;
using Xunit;

// The board, paths, waves and enemies, through GDGameManager.LoadLevel as the game starts a mission.
public class BoardTests : IDisposable
{
    public BoardTests()
    {
        // xUnit builds a new instance of this class for each test, so this reset runs before every
        // test; the game's state is static and would otherwise carry over.
        TestGame.Reset();
    }

    public void Dispose()
    {
        // Dispose runs after each test, so the engine is also reset before the next test's
        // constructor runs.
        Engine.Reset();
    }

    /// <summary>
    /// Read again on every use, so after ReloadLevel it refers to the grid that is current at that
    /// point.
    /// </summary>
    private static Grid Board => GDGameManager.Instance.CurrentGrid;

    /// <summary>
    /// Visits every tile in the layout and keeps those of the given type in enumeration order; the
    /// list is empty when the layout has none.
    /// </summary>
    private static List<Tile> TilesOf(TileType type)
    {
        var tiles = new List<Tile>();
        foreach (var tile in Board.Layout.Tiles)
        {
            if (tile.Type == type)
            {
                tiles.Add(tile);
            }
        }
        return tiles;
    }

    // An enemy spawned at the first enemy core as a wave spawns it, without its random shield; the test drives it.
    private static EnemyBase Spawn(GameEnums.Enemies type)
    {
        // Only the first enemy core is used; indexing fails if the level has no enemy cores.
        var core = EnemyManager.Instance.Cores[0];
        // The core's world position is mapped back to its tile, because CoreMap is keyed by tile.
        var start = Board.FindTile(core.transform.position);
        // The enemy's target is the first entry that CoreMap lists for that core tile.
        return TestGame.Spawn(type, EnemyManager.Instance.CoreMap[start][0], core.transform.position);
    }

    /// <summary>
    /// One argument row per Layouts value, so the theory runs once for every layout, including any
    /// that are added later.
    /// </summary>
    public static IEnumerable<object[]> AllLayouts => Enum.GetValues(typeof(Layouts)).Cast<Layouts>().Select(l => new object[] { l });

    [Theory]
    [MemberData(nameof(AllLayouts))]
    public void J14_EveryLayoutBuildsABoardWithCoresJoinedByAGroundPath(Layouts layout)
    {
        TestGame.StartGame(layout);

        // NW tiles are excluded; every other tile must have been given a transform.
        Assert.All(Board.Layout.Tiles.Cast<Tile>().Where(t => t.Type != TileType.NW), t => Assert.NotNull(t.TileTransform));
        // The player must have one core per Co tile, and the enemy manager one core per EC tile.
        Assert.Equal(TilesOf(TileType.Co).Count, CurrentPlayer.Cores.Count);
        Assert.Equal(TilesOf(TileType.EC).Count, EnemyManager.Instance.Cores.Count);
        Assert.All(EnemyManager.Instance.Cores, c => Assert.NotNull(c.SpawnIndicator));

        // Every core tile in CoreMap needs at least one target, and a ground path to its first
        // target that ends exactly at that target's position, compared in 2D.
        foreach (var mapping in EnemyManager.Instance.CoreMap)
        {
            Assert.NotEmpty(mapping.Value);
            Vector2[] path;
            Assert.True(AStarPathFinder.GetOrCreatePath(mapping.Key, mapping.Value[0], GameEnums.EnemyType.Ground, out path));
            Assert.Equal((Vector2)mapping.Value[0].TileTransform.position, path[path.Length - 1]);
        }
    }

    [Fact]
    public void J15_SeededWavesRepeatAndSpawnFromTheEnemyCores()
    {
        // Both runs use the seed "Repeat", so both are expected to produce the same wave.
        TestGame.StartGame(Layouts.Dual_Lanes, "Repeat");
        var runs = new List<List<GameEnums.Enemies>>();
        for (int run = 0; run < 2; run++)
        {
            if (run == 1)
            {
                // ReloadLevel, then one step, then steps until the game is Playing again, so the
                // second run starts the same way as the first.
                GDGameManager.Instance.ReloadLevel();
                Engine.Step();
                TestGame.StepUntil(() => GDGameManager.Instance.GameState == GameState.Playing);
            }
            EnemyManager.Instance.StartNextWave();
            // 240 steps give the wave time to spawn; the assertion expects the wave number to read
            // 2 after the first StartNextWave.
            Engine.Steps(240);

            Assert.Equal(2, EnemyManager.Instance.CurrentWaveNumber);
            // Sorting the types compares only which enemies spawned and how many of each, not the
            // order they appeared in.
            runs.Add(TestGame.LiveEnemies().Select(e => e.EnemyType).OrderBy(e => e).ToList());
        }

        Assert.NotEmpty(runs[0]);
        Assert.Equal(runs[0], runs[1]);

        // A level's per-type enabler keeps the types it turns off out of its waves.
        var kinds = WaveGenerator.GenerateWave(40, 2, new WaveEnabler(false, true, false, false, true, false, true, false), new WaveConstraints(), 1f, 1.5f).Select(e => e.EnemyType).ToList();
        // Runner must appear among the generated enemies, and none of the seven listed types may
        // appear.
        Assert.Contains(GameEnums.Enemies.Runner, kinds);
        Assert.Empty(kinds.Intersect(new[] { GameEnums.Enemies.Pawn, GameEnums.Enemies.Tank, GameEnums.Enemies.Boss, GameEnums.Enemies.FrostBoss,
            GameEnums.Enemies.Magnetron, GameEnums.Enemies.FastFlier, GameEnums.Enemies.BossFlier }));
    }

    [Fact]
    public void J16_EnemiesFollowTheirPathAndRepathAroundANewTower()
    {
        TestGame.StartGame(Layouts.Corner_Original);
        var core = CurrentPlayer.Cores[0].transform.position;
        EnemyManager.Instance.StartNextWave();
        Engine.Steps(30);
        // The first live ground enemy is used, because the repath check below uses a ground path.
        var enemy = TestGame.LiveEnemies().First(e => e.PathType == GameEnums.EnemyType.Ground);
        float before = Vector2.Distance(enemy.transform.position, core);

        Engine.Steps(30);
        float walked = Vector2.Distance(enemy.transform.position, core);
        // 30 more steps must bring the enemy closer to the player's first core.
        Assert.True(walked < before);

        Vector2[] path;
        // The path starts at the enemy's own tile, so path[3] is three tiles further along its
        // route; this needs a path of at least four points.
        AStarPathFinder.GetOrCreatePath(Board.FindTile(enemy.transform.position), enemy.Target, GameEnums.EnemyType.Ground, out path);
        var blocked = Board.FindTile(path[3]);
        CurrentPlayer.BuildTower(blocked, GameEnums.Towers.Frost);
        // Building on a tile marks the path finder dirty, so paths are worked out again.
        Assert.True(AStarPathFinder.IsDirty);

        // The Frost tower's pool slows the enemy going round it for a while.
        float slowest = 1f;
        for (int i = 0; i < 300; i++)
        {
            Engine.Step();
            // The enemy must never stand on the tower's tile in any of the 300 steps.
            Assert.NotSame(blocked, Board.FindTile(enemy.transform.position));
            slowest = Mathf.Min(slowest, enemy.SpeedModifier);
        }
        Assert.True(Vector2.Distance(enemy.transform.position, core) < walked);
        // The lowest speed seen must be 0.5 within a small tolerance, which is the Frost slow.
        Assert.InRange(slowest, 0.5f, 0.51f);
    }

    // Each type's health grows once per wave, however often its stats are scaled for that wave.
    [Fact]
    public void EnemyStats_GrowOncePerWaveHoweverOftenTheyAreScaled()
    {
        TestGame.StartGame(Layouts.Corner_Original);
        // The wave number is boxed into an argument array for the reflective Invoke below.
        var wave = new object[] { EnemyManager.Instance.CurrentWaveNumber };
        foreach (GameEnums.Enemies type in Enum.GetValues(typeof(GameEnums.Enemies)))
        {
            if (type == GameEnums.Enemies.None)
            {
                continue;
            }
            // The first spawn has already scaled the type's stats for this wave.
            float health = Spawn(type).InstanceHealth;
            // MutateStats is static, so it is invoked with a null target and the wave number on
            // the class named "Enemy" plus the type name.
            typeof(EnemyBase).Assembly.GetType("Enemy" + type).GetMethod("MutateStats").Invoke(null, wave);
            // A second spawn after the extra call must have exactly the same health.
            Assert.Equal(health, Spawn(type).InstanceHealth);
        }
    }

    [Fact]
    public void J17_EnemiesReachingACoreCostHealthAndNoHealthLosesTheGame()
    {
        TestGame.StartGame(Layouts.Corner_Original);
        // Null means the game has not ended; the handler records the outcome.
        GameEnds? ended = null;
        GDGameManager.Instance.OnGameEnded += e => ended = e;
        float health = CurrentPlayer.Health;

        EnemyManager.Instance.StartNextWave();
        // Bounded at 3600 steps, and stops as soon as the player's health changes.
        for (int i = 0; i < 60 * 60 && CurrentPlayer.Health == health; i++)
        {
            Engine.Step();
        }
        Assert.True(CurrentPlayer.Health < health);
        // Losing some health must not end the game.
        Assert.Null(ended);

        // At 1 health, the next enemy that reaches a core is expected to end the game with Lose.
        CurrentPlayer.Health = 1;
        for (int i = 0; i < 60 * 60 && ended == null; i++)
        {
            Engine.Step();
        }
        Assert.Equal(GameEnds.Lose, ended);
        Assert.Equal(GameState.Over, GDGameManager.Instance.GameState);
    }

    [Fact]
    public void J27_PathDisplayShowsAndHidesTheEnemyPaths()
    {
        TestGame.StartGame(Layouts.Corner_Original);
        var display = new GameObject("Paths").AddComponent<EnemyPathDisplayController>();
        // All three node objects are assigned before TogglePaths, which draws the paths with them.
        display.GroundNode = new GameObject("GroundNode");
        display.AirNode = new GameObject("AirNode");
        display.NodeLink = new GameObject("NodeLink");

        display.TogglePaths();
        // The first toggle must create an object named "EnemyPaths" with more than two children.
        var shown = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(o => o.name == "EnemyPaths");
        Assert.NotNull(shown);
        Assert.True(shown.transform.childCount > 2);

        display.TogglePaths();
        // After the second toggle, one step lets the removal take effect; Unity's overloaded ==
        // compares a destroyed object as equal to null.
        Engine.Step();
        Assert.True(shown == null);
    }

    // A 5 x 3 board of buildable tiles, one tile per 44 units, for the path rules.
    private static Tile[,] SmallBoard()
    {
        // Indexed [x, y]: five columns and three rows. Y runs downward in world space, so tiles[4,
        // 1] sits at (176, -44).
        var tiles = new Tile[5, 3];
        for (int x = 0; x < 5; x++)
        {
            for (int y = 0; y < 3; y++)
            {
                tiles[x, y] = new Tile(TileType.Bu) { Location = new Point(x, y) };
                tiles[x, y].TileTransform = new GameObject().transform;
                tiles[x, y].TileTransform.position = new Vector3(x * 44f, -y * 44f, 0f);
            }
        }
        AStarPathFinder.GenerateMap(new Grid(new Layout(Layouts.Corner_Original, tiles)));
        return tiles;
    }

    [Fact]
    public void PathsGoOverPassableTilesToTheTargetAndAreEmptyWhenBlocked()
    {
        var tiles = SmallBoard();
        Vector2[] path;

        Assert.True(AStarPathFinder.GetOrCreatePath(tiles[0, 1], tiles[4, 1], GameEnums.EnemyType.Ground, out path));
        // The path includes both end tiles, and its five points are the straight middle row: from
        // (0, -44) to (176, -44).
        Assert.Equal(new Vector2(0f, -44f), path[0]);
        Assert.Equal(new Vector2(176f, -44f), path[path.Length - 1]);
        Assert.Equal(5, path.Length);

        for (int y = 0; y < 3; y++)
        {
            // Turning column x = 2 into Wa tiles on every row cuts the board in two.
            tiles[2, y].Type = TileType.Wa;
        }
        // The tile types were changed directly, so IsDirty is set by hand so that the next call
        // takes the wall into account.
        AStarPathFinder.IsDirty = true;

        // Air paths are blocked by the wall as well. On failure the path is an empty array, not
        // null.
        Assert.False(AStarPathFinder.GetOrCreatePath(tiles[0, 1], tiles[4, 1], GameEnums.EnemyType.Air, out path));
        Assert.NotNull(path);
        Assert.Empty(path);
        Assert.False(AStarPathFinder.TestPath(tiles[0, 1], tiles[4, 1]));
        // A null target gives false and an empty path.
        Assert.False(AStarPathFinder.GetOrCreatePath(tiles[0, 1], null, GameEnums.EnemyType.Ground, out path));
        Assert.Empty(path);
    }

    [Fact]
    public void BurnAndPoisonHurtOverTimeFrostSlowsAndStunHolds()
    {
        TestGame.StartGame(Layouts.Corner_Original);
        var enemy = Spawn(GameEnums.Enemies.Runner);
        float health = enemy.InstanceHealth;

        // Runner armour is 10: burn deals 60 a second less a tenth, for its one second.
        enemy.ApplyBurn(60f, 1f);
        TestGame.Drive(enemy, 30);
        Assert.InRange(enemy.InstanceHealth, health - 28f, health - 26f);
        // After 90 steps in all, the loss is only about 54, because the burn lasted one second.
        TestGame.Drive(enemy, 60);
        Assert.InRange(enemy.InstanceHealth, health - 56f, health - 53f);

        // Poison takes the armour away.

        health = enemy.InstanceHealth;
        enemy.ApplyPoison(30f, 1f);
        // Ninety steps outlast the one-second poison, so the full 30 is lost, with no armour cut.
        TestGame.Drive(enemy, 90);
        Assert.InRange(enemy.InstanceHealth, health - 31f, health - 29f);

        // Frost damage slows for three seconds, then the speed comes back.
        enemy.AttemptToDamage(1f, GameEnums.DamageType.Frost);
        TestGame.Drive(enemy, 150);
        Assert.InRange(enemy.SpeedModifier, 0.5f, 0.51f);
        TestGame.Drive(enemy, 150);
        // After the second 150 steps, the speed must be back above 0.75.
        Assert.True(enemy.SpeedModifier > 0.75f);

        int seed = 0;
        // Looks for the first seed whose first Range(0f, 100f) draw is above 50. Re-seeding with
        // it makes the next draw repeat that value, which the test relies on for the stun to take
        // hold.
        do
        {
            UnityEngine.Random.InitState(++seed);
        } while (UnityEngine.Random.Range(0f, 100f) <= 50f);
        UnityEngine.Random.InitState(seed);
        enemy.ApplyStun(0.5f);
        Vector3 held = enemy.transform.position;
        TestGame.Drive(enemy, 20);
        // Still held after 20 steps of the 0.5-second stun; moving again after 50.
        Assert.Equal(held, enemy.transform.position);
        TestGame.Drive(enemy, 30);
        Assert.NotEqual(held, enemy.transform.position);
    }

    [Fact]
    public void ShieldsAbsorbTheirOwnDamageTypeAndArmourReducesTheRest()
    {
        TestGame.StartGame(Layouts.Corner_Original);
        var pawn = Spawn(GameEnums.Enemies.Pawn);
        float health = pawn.InstanceHealth;

        // Pawn armour is 15: 100 physical damage takes 85.
        pawn.AttemptToDamage(100f, GameEnums.DamageType.Physical);
        // Compared to three decimal places to allow float rounding.
        Assert.Equal(health - 85f, pawn.InstanceHealth, 3);

        health = pawn.InstanceHealth;
        pawn.AddShield(50f, 10f, GameEnums.DamageType.Frost);
        pawn.AttemptToDamage(20f, GameEnums.DamageType.Frost);
        // A Frost shield of 50 takes all 20 Frost damage, so health does not change.
        Assert.Equal(health, pawn.InstanceHealth);

        // Energy breaks the shield; then frost gets through.
        pawn.AttemptToDamage(100f, GameEnums.DamageType.Energy);
        health = pawn.InstanceHealth;
        pawn.AttemptToDamage(20f, GameEnums.DamageType.Frost);
        // Armour 15 cuts 20 to 17.
        Assert.Equal(health - 17f, pawn.InstanceHealth, 3);
        // The speed stays at 1 after this Frost hit.
        Assert.Equal(1f, pawn.SpeedModifier);
    }
}
