using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using MelnoRo.UI.Input;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;
using Xunit;

// The set-up the test classes share: a clean start for each test, the boot, a game started on a layout,
// frames stepped, the device driven at world points, and enemies spawned and moved.
internal static class TestGame
{
    // The boot's own component, taken by its simple name from the game's assembly.
    public static readonly Type SceneInitializer = typeof(GDGameManager).Assembly.GetTypes().Single(type => type.Name == "SceneInitializer");

    // The main camera of the last Scene(); Point and Tap aim through it.
    public static Camera MainCamera { get; private set; }

    // Before each test: fresh PlayerPrefs, signed out, an unpaid store, and a new run.
    public static void Reset()
    {
        NewDataFolder();
        SocialStandIn.Reset();
        StoreStandIn.Paid = false;
        NewRun();
    }

    // No objects, and the game's static state as at launch.
    private static void NewRun()
    {
        Engine.Reset();
        // A scene load cut short by a reset would leave its static flag set.
        typeof(SceneLoadManager).GetProperty("Loading").SetValue(null, false);
        SceneInitializer.GetField("_initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        // The store connection is static: a new start has none yet.
        typeof(ShopManager).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        InputManager.SelectedTile = null;
        InputManager.TowerOverride = null;
        ResearchManager.SelectedNode = null;
        ResearchManager.ResearchTree.Clear();
        CampaignManager.TotalStarsEarned = 0;
    }

    // PlayerPrefs in a new, empty folder (as on another device).
    public static void NewDataFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", folder);
    }

    // A restart: a new run of the program, booted again.
    public static void Restart()
    {
        NewRun();
        Boot();
    }

    // A paid purchase through the shop: only a test sets the store stand-in to paid, for this purchase.
    public static void Buy(string productId)
    {
        StoreStandIn.Paid = true;
        ShopManager.Instance.BuyProductID(productId);
        Engine.Steps(10);
        StoreStandIn.Paid = false;
    }

    // The boot through the start's own SceneInitializer (the managers, then the saved data, then the
    // sign-in), and a first frame.
    public static void Boot()
    {
        new GameObject("SceneInitializer").AddComponent(SceneInitializer);
        Engine.Step();
    }

    // The game scene's main camera and upper UI canvas, kept through the scene loads.
    public static Camera Scene()
    {
        var camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        MainCamera = camera.AddComponent<Camera>();
        camera.AddComponent<CameraUtilities>();
        var canvas = new GameObject("UpperUICanvas");
        canvas.AddComponent<Canvas>();
        UnityEngine.Object.DontDestroyOnLoad(camera);
        UnityEngine.Object.DontDestroyOnLoad(canvas);
        return MainCamera;
    }

    // The scene and the boot, then an endless game started through LoadLevel on the layout, and the
    // input facade on the camera once the game is playing.
    public static void StartGame(Layouts layout, string seed = "Seed", float flyingBias = 1.5f)
    {
        Scene();
        Boot();
        Launch(layout, seed, flyingBias);
    }

    public static void Launch(Layouts layout, string seed = "Seed", float flyingBias = 1.5f)
    {
        GDGameManager.Instance.LoadLevel("Game", GameMode.SP_Endless, Difficulty.Normal, 1, seed, 1f, 1f, flyingBias, new Grid(LayoutUtility.GetLayout(layout)));
        StepUntil(() => GDGameManager.Instance.GameState == GameState.Playing);
        Facade();
    }

    // The input facade on the main camera of the last Scene().
    public static InputFacade Facade()
    {
        var facade = MainCamera.gameObject.AddComponent<InputFacade>();
        facade.Main = MainCamera;
        facade.GUICamera = MainCamera;
        return facade;
    }

    // The main camera over a world point.
    public static void LookAt(Vector3 world)
    {
        MainCamera.transform.position = new Vector3(world.x, world.y, -10f);
    }

    public static void StepUntil(Func<bool> condition, int frames = 600, float deltaTime = 1f / 60f)
    {
        for (int i = 0; i < frames && !condition(); i++)
        {
            Engine.Step(deltaTime);
        }
        Assert.True(condition());
    }

    /// <summary>
    /// A new object, inactive so that its components wake only once the test has set their fields.
    /// </summary>
    public static GameObject Inactive(string name, GameObject parent = null)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(false);
        if (parent != null)
        {
            gameObject.transform.SetParent(parent.transform);
        }
        return gameObject;
    }

    public static Tile Tile(int x, int y) => GDGameManager.Instance.CurrentGrid.Layout.Tiles[x, y];

    public static Vector2 ScreenPoint(Vector3 world)
    {
        Vector3 viewport = MainCamera.WorldToViewportPoint(world);
        return new Vector2(viewport.x * Screen.width, viewport.y * Screen.height);
    }

    // The mouse at a world point, its button held or not, for one frame.
    public static void Point(Vector3 world, bool held)
    {
        InputDevice.SetMouse(ScreenPoint(world), held);
        Engine.Step();
    }

    // A tap through the device: a touch on one frame, lifted on the next.
    public static void Tap(Vector3 world)
    {
        InputDevice.SetTouches(ScreenPoint(world));
        Engine.Step();
        InputDevice.SetTouches();
        Engine.Step();
    }

    // An enemy on its tile (its target), without its random shield; not part of a wave.
    public static EnemyBase Spawn(GameEnums.Enemies type, Tile tile)
    {
        return Spawn(type, tile, tile.TileTransform.position);
    }

    public static EnemyBase Spawn(GameEnums.Enemies type, Tile target, Vector3 position)
    {
        var enemy = new EnemyWaveData(type, 0f).SpawnEnemy(target, position);
        enemy.RemoveShield();
        Engine.Step();
        return enemy;
    }

    // Moves an enemy as its wave would, tick by tick, without running the frame.
    public static void Drive(EnemyBase enemy, int ticks, float deltaTime = 1f / 60f)
    {
        for (int i = 0; i < ticks; i++)
        {
            enemy.UpdateEnemy(deltaTime);
        }
    }

    // The enemies in play: the special ones and those of the active waves.
    public static List<EnemyBase> LiveEnemies()
    {
        var enemies = new List<EnemyBase>(EnemyManager.Instance.SpecialEnemies);
        foreach (var wave in EnemyManager.Instance.ActiveWaves)
        {
            enemies.AddRange(wave.GroundEnemies);
            enemies.AddRange(wave.AirEnemies);
        }
        return enemies;
    }

    // The player clears every wave until the game is no longer playing: each wave called at once (the
    // first one too) and each enemy killed.
    public static void ClearAllWaves()
    {
        StepUntil(() =>
        {
            if (EnemyManager.Instance.WaveState == WaveState.None || EnemyManager.Instance.WaveState == WaveState.Timing)
            {
                EnemyManager.Instance.StartNextWave();
            }
            foreach (var enemy in LiveEnemies())
            {
                enemy.RemoveShield();
                enemy.AttemptToDamage(1e9f, GameEnums.DamageType.Physical, 1e9f);
            }
            return GDGameManager.Instance.GameState != GameState.Playing;
        }, 20000, 0.1f);
    }
}
