/*
 * xUnit tests that play the game headlessly, stepping the engine frame by frame. Each test starts
 * from a reset game, calls StartGame to load a narrow map and wire a minimal tile selector and
 * game UI, then acts through simulated taps or by calling the build and damage methods directly.
 * StartGame fills _selector and _gunnerButton, so it must run before any test reads them. Loops
 * step the engine until an outcome appears or a frame cap is reached, so a broken tower fails an
 * assertion instead of hanging the run.
 */
using System;
using MelnoRo.Utilities.Buttons;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Towers: building through the device stand-in, targeting, firing and damage, the info panel.
public class TowerTests : IDisposable
{
    /// <summary>
    /// Set only by StartGame; stays null in a test that never calls it.
    /// </summary>
    private TileSelector _selector;
    private SimpleButton _gunnerButton;

    public TowerTests()
    {
        // xUnit builds a new instance for every test, so this reset runs before each one.
        TestGame.Reset();
    }

    public void Dispose()
    {
        // xUnit calls Dispose after every test, clearing engine state before the next test.
        Engine.Reset();
    }

    // The scene's part: the game started on Corner_Narrow (Bu tiles x 11-28, y 9-12, the only way from
    // the enemy core to the player core) with the camera over that corridor, then the game UI with its
    // tile selector and a Gunner button.
    private void StartGame()
    {
        TestGame.StartGame(Layouts.Corner_Narrow, "Towers");
        TestGame.LookAt(Tile(20, 10).TileTransform.position);

        // Every selector reference below is assigned before SetActive(true) at the end of this
        // block.
        var selector = TestGame.Inactive("TileSelector");
        _selector = selector.AddComponent<TileSelector>();
        _selector.BuildMenu = Child(selector, "BuildMenu", Vector3.zero);
        // The Gunner and Priority buttons share this offset but sit in different menus, and only
        // one menu is shown at a time in these tests.
        _gunnerButton = Button(_selector.BuildMenu, "Gunner", new Vector3(0f, 88f, 0f));
        // TowerButtons and ButtonTowers are parallel arrays: the button at index 0 builds the
        // tower at index 0.
        _selector.TowerButtons = new[] { _gunnerButton };
        _selector.ButtonTowers = new[] { GameEnums.Towers.Gunner };
        _selector.TowerMenu = Child(selector, "TowerMenu", Vector3.zero);
        _selector.PriorityButton = Button(_selector.TowerMenu, "Priority", new Vector3(0f, 88f, 0f));
        _selector.PriorityText = Child(_selector.TowerMenu, "PriorityText", Vector3.zero).AddComponent<Text>();
        var info = Child(selector, "InfoPanel", Vector3.zero);
        // The panel starts hidden so J20 can see tapping a tower turn it on.
        info.SetActive(false);
        _selector.InfoPanel = info.AddComponent<TowerInfoUpdate>();
        _selector.RangeIndicator = Child(selector, "Range", Vector3.zero);
        selector.SetActive(true);

        var ui = TestGame.Inactive("GameUI");
        var manager = ui.AddComponent<GameUIManager>();
        manager.TileSelector = _selector;
        manager.WaveAnimation = Child(ui, "WaveAnimation", Vector3.zero);
        // Three Text children are placed under the wave animation object.
        for (int i = 0; i < 3; i++)
        {
            Child(manager.WaveAnimation, "Text" + i, Vector3.zero).AddComponent<Text>();
        }
        manager.WaveSpeedButton = Child(ui, "WaveSpeed", Vector3.zero);
        manager.WaveSpeedButton.AddComponent<SpriteRenderer>();
        manager.WaveSpeedButton.AddComponent<CircleCollider2D>();
        ui.SetActive(true);
        // One step lets the newly active objects run their first frame before a test acts.
        Engine.Step();
    }

    private static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = localPosition;
        return child;
    }

    private static SimpleButton Button(GameObject parent, string name, Vector3 localPosition)
    {
        var buttonObject = Child(parent, name, localPosition);
        // The UI layer and a 40 by 40 collider give the tap a target to hit.
        buttonObject.layer = LayerMask.NameToLayer("UI");
        buttonObject.AddComponent<BoxCollider2D>().size = new Vector2(40f, 40f);
        return buttonObject.AddComponent<SimpleButton>();
    }

    private static Tile Tile(int x, int y) => TestGame.Tile(x, y);

    private static TowerBase Build(GameEnums.Towers type, Tile tile)
    {
        CurrentPlayer.BuildTower(tile, type);
        // The step lets the build take effect; if it is refused, tile.Tower stays null and null is
        // returned.
        Engine.Step();
        return tile.Tower;
    }

    private static bool AimsAt(TowerBase tower, EnemyBase enemy)
    {
        // Rotating Vector3.up by the tower's rotation gives the direction the tower faces.
        Vector3 up = tower.transform.rotation * Vector3.up;
        Vector3 to = enemy.transform.position - tower.transform.position;
        // Only x and y are used. This is the cosine of the angle between facing and enemy
        // direction; if the enemy sits exactly on the tower, the length is zero and cos is NaN, so
        // the check fails.
        double cos = (up.x * to.x + up.y * to.y) / (Math.Sqrt(up.x * up.x + up.y * up.y) * Math.Sqrt(to.x * to.x + to.y * to.y));
        // A threshold of 0.999 allows about 2.6 degrees of error.
        return cos > 0.999;
    }

    [Fact]
    public void J18_TapATileThenATowerTwiceBuildsItAndPaysItsCost()
    {
        StartGame();
        Tile tile = Tile(20, 10);
        float credits = CurrentPlayer.Credits;

        TestGame.Tap(tile.TileTransform.position);
        Assert.Same(tile, InputManager.SelectedTile);
        Assert.True(_selector.BuildMenu.activeSelf);

        // The first tap on the button only sets TowerOverride and builds nothing; the second tap
        // confirms.
        TestGame.Tap(_gunnerButton.transform.position);
        Assert.NotNull(InputManager.TowerOverride);
        Assert.Null(tile.Tower);

        TestGame.Tap(_gunnerButton.transform.position);
        Assert.Equal(GameEnums.Towers.Gunner, tile.Tower.Type);
        // The cost checked is the level 1 cost.
        Assert.Equal(credits - TowerUtilities.GetTowerCost(GameEnums.Towers.Gunner, 1), CurrentPlayer.Credits);
        Assert.Null(InputManager.TowerOverride);
        Assert.True(_selector.TowerMenu.activeSelf);
    }

    [Fact]
    public void Build_TooFewCreditsIsIgnored()
    {
        StartGame();
        Tile tile = Tile(20, 10);
        // This leaves the player exactly one credit short of a Gunner.
        CurrentPlayer.Credits = TowerUtilities.GetTowerCost(GameEnums.Towers.Gunner, 1) - 1f;

        TestGame.Tap(tile.TileTransform.position);
        TestGame.Tap(_gunnerButton.transform.position);
        TestGame.Tap(_gunnerButton.transform.position);

        Assert.Null(tile.Tower);
        Assert.Null(InputManager.TowerOverride);
        Assert.Equal(TowerUtilities.GetTowerCost(GameEnums.Towers.Gunner, 1) - 1f, CurrentPlayer.Credits);
    }

    [Fact]
    public void Build_ThatWouldCloseThePathIsRefused()
    {
        StartGame();
        // With walls at y 9, 11 and 12, column 20 of the y 9-12 corridor is left with (20, 10) as
        // its only open tile.
        Build(GameEnums.Towers.Wall, Tile(20, 9));
        Build(GameEnums.Towers.Wall, Tile(20, 11));

        // A tile beside the walls leaves the path open; the last gap in the column does not.
        Assert.True(_selector.CanBuildTower(Tile(21, 10)));
        Build(GameEnums.Towers.Wall, Tile(20, 12));
        float credits = CurrentPlayer.Credits;
        Tile gap = Tile(20, 10);

        TestGame.Tap(gap.TileTransform.position);
        TestGame.Tap(_gunnerButton.transform.position);
        TestGame.Tap(_gunnerButton.transform.position);

        Assert.Null(gap.Tower);
        Assert.True(gap.Walkable);
        Assert.Equal(credits, CurrentPlayer.Credits);
        // A path across the walled column must still exist after the refusal.
        Assert.True(AStarPathFinder.TestPath(Tile(12, 10), Tile(28, 10)));
    }

    [Fact]
    public void J19_EveryTowerTypeKillsAnEnemyForItsBounty()
    {
        StartGame();
        Tile towerTile = Tile(20, 10);
        Tile enemyTile = Tile(21, 10);

        foreach (GameEnums.Towers type in Enum.GetValues(typeof(GameEnums.Towers)))
        {
            // Both are skipped: None is not a tower, and Wall is not expected to kill.
            if (type == GameEnums.Towers.None || type == GameEnums.Towers.Wall)
            {
                continue;
            }

            // Credits are refilled on each pass, so cost never blocks a build.
            CurrentPlayer.Credits = 10000f;
            TowerBase tower = Build(type, towerTile);
            // A tower that targets air gets a flier; every other tower gets a ground pawn.
            bool air = tower.Properties.TargetTypes == GameEnums.TargetType.Air;
            float credits = CurrentPlayer.Credits;
            int kills = CurrentPlayer.AccumulatedEnemiesKilled;
            EnemyBase enemy = TestGame.Spawn(air ? GameEnums.Enemies.PawnFlier : GameEnums.Enemies.Pawn, enemyTile);
            // The enemy goes into a one-enemy wave in the manager's active waves.
            var wave = new Wave(1);
            wave.AddEnemy(enemy);
            EnemyManager.Instance.ActiveWaves.Add(wave);

            // The loop runs at most 900 frames and stops at the first frame the enemy is dead.
            for (int i = 0; i < 900 && !enemy.IsDead; i++)
            {
                Engine.Step();
            }

            Assert.True(enemy.IsDead, type + " did not kill its enemy");
            Assert.True(CurrentPlayer.Credits > credits, type + " earned no bounty");
            Assert.True(CurrentPlayer.AccumulatedEnemiesKilled > kills);

            // The tile's Tower is cleared by hand, and 60 frames pass before the next type is
            // built on the same tile.
            UnityEngine.Object.Destroy(tower.gameObject);
            towerTile.Tower = null;
            Engine.Steps(60);
        }
    }

    [Fact]
    public void TargetPriority_EachRuleAimsAtItsOwnEnemy()
    {
        StartGame();
        var tower = (ProjectileTower)Build(GameEnums.Towers.Gunner, Tile(20, 10));
        EnemyBase pawn = TestGame.Spawn(GameEnums.Enemies.Pawn, Tile(18, 10));
        EnemyBase tank = TestGame.Spawn(GameEnums.Enemies.Tank, Tile(20, 12));
        EnemyBase runner = TestGame.Spawn(GameEnums.Enemies.Runner, Tile(22, 10));

        // Furthest along: the runner, then the tank, then the pawn. Least health: the tank.
        TestGame.Drive(runner, 600);
        TestGame.Drive(tank, 60);
        TestGame.Drive(pawn, 3);
        // The damage is meant to leave the tank with 50 health, well below the others.
        tank.AttemptToDamage(tank.InstanceHealth - 50f, GameEnums.DamageType.Physical, 1000f);

        // Indexed by TargetPriority value: expected[0] is for First, expected[1] for Last, and so
        // on, six rules in all.
        var expected = new[] { runner, pawn, pawn, tank, runner, tank };
        for (int rule = 0; rule < expected.Length; rule++)
        {
            // This checks that CyclePriority steps through the enum in declaration order.
            Assert.Equal((TargetPriority)rule, tower.TargetPriority);
            Engine.Step();
            Assert.True(AimsAt(tower, expected[rule]), tower.TargetPriority + " aimed elsewhere");
            tower.CyclePriority();
        }
        // After six cycles the priority wraps back to First.
        Assert.Equal(TargetPriority.First, tower.TargetPriority);
    }

    [Fact]
    public void ProjectileTower_BuffReachesTheShot()
    {
        StartGame();
        TowerBase tower = Build(GameEnums.Towers.Cannon, Tile(20, 10));
        EnemyBase tank = TestGame.Spawn(GameEnums.Enemies.Tank, Tile(21, 10));

        float health = tank.InstanceHealth;
        // Frames are stepped until the first hit lands, so plain is the damage of a single shot.
        for (int i = 0; i < 300 && tank.InstanceHealth == health; i++)
        {
            Engine.Step();
        }
        float plain = health - tank.InstanceHealth;

        // The assertion below expects the first argument to double the damage of the next shot.
        tower.BuffTower(2f, 1f, 1f, 10f);
        health = tank.InstanceHealth;
        for (int i = 0; i < 300 && tank.InstanceHealth == health; i++)
        {
            Engine.Step();
        }

        Assert.True(plain > 0f);
        // The comparison is to two decimal places.
        Assert.Equal(plain * 2f, health - tank.InstanceHealth, 2);
    }

    [Fact]
    public void Tesla_FiresOnASpecialEnemyAlone()
    {
        StartGame();
        Build(GameEnums.Towers.Tesla, Tile(20, 10));
        EnemyBase enemy = TestGame.Spawn(GameEnums.Enemies.Tank, Tile(21, 10));
        // Here the enemy is also listed as special, and the test checks the Tesla deals damage
        // within 30 frames.
        EnemyManager.Instance.SpecialEnemies.Add(enemy);
        float health = enemy.InstanceHealth;

        Engine.Steps(30);

        Assert.True(enemy.InstanceHealth < health);
    }

    [Fact]
    public void SappedTower_StopsFiring()
    {
        StartGame();
        TowerBase tower = Build(GameEnums.Towers.Cannon, Tile(20, 10));
        // Sapped is set before the enemy appears, so no frame runs with the tower able to fire.
        tower.Sapped = true;
        EnemyBase tank = TestGame.Spawn(GameEnums.Enemies.Tank, Tile(21, 10));
        float health = tank.InstanceHealth;

        Engine.Steps(180);

        Assert.Equal(health, tank.InstanceHealth);
    }

    [Fact]
    public void J20_TappingATowerShowsItsInfoPanelAndPriority()
    {
        StartGame();
        Tile tile = Tile(20, 10);
        Build(GameEnums.Towers.Gunner, tile);

        TestGame.Tap(tile.TileTransform.position);

        TowerInfoUpdate info = _selector.InfoPanel;
        ProjectileProperties shot = ProjectileUtilities.GetProjectilePropertiesByTower(GameEnums.Towers.Gunner, 1);
        Assert.True(info.gameObject.activeSelf);
        // A level 1 tower's title is its name followed by " - MK1".
        Assert.Equal("Gunner - MK1", info.InfoTitle.text);
        Assert.Equal(ResearchUtilities.GetTotalDamage(shot.DamageType, shot.Damage, shot.Tier).ToString(), info.Damage.text);
        Assert.Equal(ResearchUtilities.GetTotalRateOfFire(tile.Tower.Properties.RateOfFire).ToString(), info.RoF.text);
        Assert.Equal(GameEnums.Towers.Gunner.GetTowerInfo(), info.InfoContent.text);
        Assert.True(_selector.PriorityButton.gameObject.activeSelf);

        // One tap moves the priority from the default First to Last, and the label shows the same.
        TestGame.Tap(_selector.PriorityButton.transform.position);
        Assert.Equal(TargetPriority.Last, tile.Tower.TargetPriority);
        Assert.Equal("Last", _selector.PriorityText.text);
    }

    [Fact]
    public void InfoPanel_AWallShowsNoStatsAndNoPriority()
    {
        StartGame();
        Tile tile = Tile(20, 10);
        Build(GameEnums.Towers.Wall, tile);

        TestGame.Tap(tile.TileTransform.position);

        Assert.Equal("Wall", _selector.InfoPanel.InfoTitle.text);
        // A wall shows "-" for damage and hides the priority button.
        Assert.Equal("-", _selector.InfoPanel.Damage.text);
        Assert.False(_selector.PriorityButton.gameObject.activeSelf);
    }
}
