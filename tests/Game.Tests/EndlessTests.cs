/*
 * Tests for endless mode, touch camera control, camera shake, dev-mode cheats and the social
 * buttons, all run against an engine that advances only when a test calls Engine.Step,
 * Engine.Steps or TestGame.StepUntil. Each test builds the objects the handler under test reads,
 * calls that handler the way a scene button would, steps frames and then asserts on shared state
 * such as GDGameManager.Instance, CurrentPlayer, the main camera, Time.timeScale and
 * SocialStandIn.Scores. TestGame.Reset runs before and after every test, so no test relies on what
 * another left behind. ClearAWave and Touch script the player: one kills every live enemy until a
 * wave-cleared event fires, the other holds a set of fingers on the device for exactly one frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MelnoRo.UI.Input;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

// Endless mode set up, launched and rewarded, the camera, dev mode and the
// social handlers, each run from the handler that the scene's button calls.
public class EndlessTests : IDisposable
{
    public EndlessTests()
    {
        // xUnit creates a new instance of the class for each test, so this Reset runs before every
        // test and Dispose repeats it afterwards.
        TestGame.Reset();
    }

    public void Dispose()
    {
        TestGame.Reset();
    }

    // A layout button of the endless panel: it draws its own thumbnail.
    private static GameObject Thumbnail(Layouts layout)
    {
        // The object is named after the layout. Preview later looks among its direct children for
        // the generated grid preview that belongs to this layout.
        var button = new GameObject(layout.ToString());
        button.AddComponent<PreviewOnLoad>().Layout = layout;
        return button;
    }

    private static Transform Preview(GameObject owner, Layouts layout)
    {
        // Only direct children are searched, and the first exact name match is returned. A null
        // result lets a test assert that no preview was generated for a layout.
        for (int i = 0; i < owner.transform.childCount; i++)
        {
            if (owner.transform.GetChild(i).name == "(Generated)Grid Preview " + layout)
            {
                return owner.transform.GetChild(i);
            }
        }
        return null;
    }

    // The tiles a preview draws: every tile but NW and No (the layouts fit the 36 x 24 crop).
    private static int DrawnTiles(Layouts layout)
    {
        int count = 0;
        foreach (Tile tile in LayoutUtility.GetLayout(layout).Tiles)
        {
            // A layout with 10 tiles, 2 of them NW or No, gives 8, which is the child count a
            // finished preview is expected to have.
            if (tile.Type != TileType.NW && tile.Type != TileType.No)
            {
                count++;
            }
        }
        return count;
    }

    [Fact]
    public void J12_TheEndlessPanelShowsTheLayoutsAndLaunchesTheChosenGame()
    {
        TestGame.Scene();
        TestGame.Boot();
        // The main scene's endless panel: the options, the big preview and a thumbnail button per layout.
        var panel = TestGame.Inactive("EndlessMode");
        var endless = panel.AddComponent<EndlessModeUIController>();
        endless.DifficultyDropdown.AddOptions(new List<string> { "Normal", "Hard", "Nightmare" });
        // The listener is wired by hand as the scene wires it. Without it, setting the dropdown
        // value later would not reach the controller. Index 2 is Nightmare.
        endless.DifficultyDropdown.onValueChanged.AddListener(endless.HandleDifficultyChange);
        endless.GroundAirBias.maxValue = 3f;
        endless.SubPanels = new[] { new GameObject("Setup") };
        // CommonItems is turned off with the generator inside it, so the preview-active assertion
        // below passes only if the panel's own flow shows CommonItems again.
        endless.Generator.transform.parent = endless.CommonItems.transform;
        endless.CommonItems.SetActive(false);
        endless.DefaultMap = Thumbnail(Layouts.Corner_Original);
        GameObject corners = Thumbnail(Layouts.Dual_Corners);
        panel.SetActive(true);

        // The panel moves forward first, and then the Dual_Corners thumbnail is picked in place of
        // DefaultMap, which is Corner_Original.
        endless.TransitionForward(true);
        endless.LayoutSelected(corners);
        // Forty frames give both the thumbnail and the big preview time to generate their tiles.
        Engine.Steps(40);

        Assert.Equal(DrawnTiles(Layouts.Dual_Corners), Preview(corners, Layouts.Dual_Corners).childCount);
        Assert.True(Preview(endless.Generator.gameObject, Layouts.Dual_Corners).gameObject.activeInHierarchy);
        // Once the Dual_Corners preview is chosen, no Corner_Original preview should exist under
        // the generator.
        Assert.Null(Preview(endless.Generator.gameObject, Layouts.Corner_Original));
        // The selection marker is reparented onto the chosen thumbnail's button.
        Assert.Same(corners.transform, endless.MapSelector.transform.parent);

        endless.DifficultyDropdown.value = 2;
        endless.Seed.text = "Nebula";
        endless.GroundAirBias.value = 2f;
        // The text shown for Nightmare with a bias of 2 is the same 3 that the launched game
        // receives as its ResearchModifier.
        Assert.Equal("x3.00", endless.RewardsMultiplier.text);
        endless.LoadEndlessMode();
        TestGame.StepUntil(() => GDGameManager.Instance.GameState == GameState.Playing);

        GameProperties game = GDGameManager.Instance.GameProperties;
        Assert.Equal(GameMode.SP_Endless, game.GameMode);
        Assert.Equal(Difficulty.Nightmare, game.Difficulty);
        Assert.Equal(3f, game.ResearchModifier);
        Assert.Equal("Nebula", game.BaseSeed);
        Assert.Equal(2f, game.FlyingBias);
        // The grid is built from the layout picked at LayoutSelected, not from DefaultMap.
        Assert.Equal(Layouts.Dual_Corners, GDGameManager.Instance.CurrentGrid.Layout.Type);
    }

    // An endless game started as the endless panel's launch starts it.
    private static void StartEndless(Difficulty difficulty, float researchModifier)
    {
        TestGame.Scene();
        TestGame.Boot();
        // The 3 or 1 passed as researchModifier is the multiplier that J13 and the Easy test apply
        // to the research they expect.
        GDGameManager.Instance.LoadLevel("Game", GameMode.SP_Endless, difficulty, researchModifier, "Waves", 1f, 1f, 1.5f, new Grid(LayoutUtility.GetLayout(Layouts.Corner_Original)));
        TestGame.StepUntil(() => GDGameManager.Instance.GameState == GameState.Playing);
    }

    // The player calls the first wave and kills each enemy until a wave is cleared; returns the
    // wave number then, the research earned and the research rewards set flying.
    private static (int wave, float research, int rewards) ClearAWave()
    {
        float before = CurrentPlayer.ResearchPoints;
        int wave = 0;
        int rewards = 0;
        // The handler reads CurrentWaveNumber from the manager and ignores the event argument. At
        // that moment it counts the Research rewards whose objects are active.
        EnemyManager.WaveCleared handler = number =>
        {
            wave = EnemyManager.Instance.CurrentWaveNumber;
            foreach (RewardController reward in UnityEngine.Object.FindObjectsOfType<RewardController>())
            {
                rewards += reward.gameObject.activeSelf && reward.RewardType == GameEnums.Rewards.Research ? 1 : 0;
            }
        };
        EnemyManager.Instance.OnWaveCleared += handler;
        EnemyManager.Instance.StartNextWave();
        // Every frame, each live enemy loses its shield and takes 1e9 physical damage, so it dies
        // in the frame it is found. The loop ends once the handler has recorded a wave number.
        TestGame.StepUntil(() =>
        {
            foreach (EnemyBase enemy in TestGame.LiveEnemies())
            {
                enemy.RemoveShield();
                enemy.AttemptToDamage(1e9f, GameEnums.DamageType.Physical, 1e9f);
            }
            return wave > 0;
        }, 5000, 0.1f);
        // Unsubscribing keeps later waves from overwriting the wave number or adding to the reward
        // count that this call returns.
        EnemyManager.Instance.OnWaveCleared -= handler;
        return (wave, CurrentPlayer.ResearchPoints - before, rewards);
    }

    [Fact]
    public void J13_AClearedEndlessWaveEarnsResearchAndPostsTheWaveNumber()
    {
        // The local user is signed in first. The Nightmare assertion then expects a posted score,
        // and the Easy test checks that no wave score exists even while signed in.
        Social.localUser.Authenticate(null);
        StartEndless(Difficulty.Nightmare, 3f);

        var (wave, research, rewards) = ClearAWave();

        // (Nightmare 4 + wave / 4) x the research modifier 3; a flying reward per 4 points.
        Assert.Equal(Mathf.RoundToInt((4 + wave / 4) * 3f), research);
        Assert.Equal((int)research / 4, rewards);
        // Exactly one score is expected, the cleared wave's number, on the Nightmare board.
        Assert.Equal(new List<long> { wave }, SocialStandIn.Scores["EndlessModeWaveNightmare"]);
    }

    [Fact]
    public void AnEasyEndlessWaveEarnsResearchButPostsNoScore()
    {
        Social.localUser.Authenticate(null);
        StartEndless(Difficulty.Easy, 1f);

        var (wave, research, _) = ClearAWave();

        // With modifier 1, wave 1 gives 1 + 0 = 1 research point.
        Assert.Equal(1 + wave / 4, research);
        Assert.DoesNotContain(SocialStandIn.Scores.Keys, board => board.StartsWith("EndlessModeWave"));
    }

    // A finger (or two) on the device for one frame; none lifts them.
    private static void Touch(params Vector2[] fingers)
    {
        // The fingers are held for a single frame. Touch() with no arguments sets zero fingers,
        // which ends the drag or pinch.
        InputDevice.SetTouches(fingers);
        Engine.Step();
    }

    private static Vector3 At(float x, float y)
    {
        return new Vector3(x, y, 0f);
    }

    [Fact]
    public void J26_ADragPansTheCameraAndAPinchZoomsIt()
    {
        TestGame.StartGame(Layouts.Corner_Original);
        Camera camera = TestGame.MainCamera;
        TestGame.LookAt(At(480, 320));
        Engine.Step();

        // The first frame records where the finger lands. The camera position is sampled after it,
        // so only later movement counts.
        Touch(new Vector2(480, 320));
        Vector3 start = camera.transform.position;
        Touch(new Vector2(400, 280));
        Touch();
        // The finger moved by (-80, -40) and the camera moved by (+80, +40), so the view follows
        // the finger at one unit per pixel at this zoom.
        Assert.Equal(start + At(80, 40), camera.transform.position);
        // A drag must not select the tile under the finger.
        Assert.Null(InputManager.SelectedTile);

        Touch(new Vector2(400, 320), new Vector2(560, 320));
        Touch(new Vector2(360, 320), new Vector2(600, 320));
        Touch();
        // The fingers spread from 160 to 240 pixels apart, a factor of 1.5, so the size becomes
        // 320 / 1.5 ≈ 213.333, checked to 3 decimal places.
        Assert.Equal(320f / 1.5f, camera.orthographicSize, 3);
    }

    [Fact]
    public void PinchZoomStaysWithinHalfAndTwiceTheOriginalSize()
    {
        TestGame.StartGame(Layouts.Corner_Original);
        Camera camera = TestGame.MainCamera;
        TestGame.LookAt(At(480, 320));
        Engine.Step();

        Touch(new Vector2(440, 320), new Vector2(520, 320));
        Touch(new Vector2(320, 320), new Vector2(640, 320));
        Touch();
        // The spread goes from 80 to 320 pixels, a factor of 4, which would give 80. It is clamped
        // to 160, half of 320.
        Assert.Equal(160f, camera.orthographicSize);

        Touch(new Vector2(0, 320), new Vector2(960, 320));
        Touch(new Vector2(460, 320), new Vector2(500, 320));
        Touch();
        // The spread goes from 960 to 40 pixels, which would multiply the size by 24. It is
        // clamped to 640, twice 320.
        Assert.Equal(640f, camera.orthographicSize);
    }

    [Fact]
    public void FollowingAPlanetLocksThePanAndKeepsTheCameraOnItUntilCleared()
    {
        TestGame.StartGame(Layouts.Corner_Original);
        Camera camera = TestGame.MainCamera;
        var facade = camera.GetComponent<InputFacade>();
        var planet = new GameObject("Mars");
        planet.transform.position = At(500, 330);
        TestGame.LookAt(At(480, 320));
        Engine.Step();

        // The second argument becomes the camera's orthographic size while the follow lasts.
        facade.FollowObject(planet, 200f);
        Assert.Equal(200f, camera.orthographicSize);
        planet.transform.position = At(520, 340);
        Touch(new Vector2(480, 320));
        Touch(new Vector2(400, 320));
        Touch();
        // The planet moved after the follow began, and the camera sits on its new position. The
        // 80-pixel drag in between had no effect.
        Assert.Equal(At(520, 340), camera.transform.position);

        // Time is stopped on purpose, to show that ClearFollowObject sets the time scale back to
        // 1.
        Time.timeScale = 0f;
        facade.ClearFollowObject();
        Assert.Equal(1f, Time.timeScale);
        Touch(new Vector2(480, 320));
        Touch(new Vector2(448, 320));
        Touch();
        // Still at the planet's size: 32 pixels are 32 x 200 / 320 = 20 units.
        Assert.Equal(At(540, 340), camera.transform.position);
    }

    [Fact]
    public void AShakeJittersTheCameraAndSettlesBackUnlessTheOptionIsOff()
    {
        TestGame.StartGame(Layouts.Corner_Original);
        Transform camera = TestGame.MainCamera.transform;
        var shaker = Camera.main.GetComponent<CameraUtilities>();
        Vector3 origin = camera.localPosition;

        shaker.Shake(0.08f);
        Engine.Step();
        Assert.NotEqual(origin, camera.localPosition);
        // After 60 frames the shake has ended and the local position is exactly the original, not
        // merely close to it.
        Engine.Steps(60);
        Assert.Equal(origin, camera.localPosition);

        // With the camera-shake option off, Shake leaves the camera where it was.
        GDGameManager.Instance.CameraShake = false;
        shaker.Shake(0.08f);
        Engine.Step();
        Assert.Equal(origin, camera.localPosition);
    }

    [Fact]
    public void J28_DevModeGivesCreditsResearchAndAThirdAbilitySlot()
    {
        TestGame.StartGame(Layouts.Corner_Original);
        var facade = TestGame.MainCamera.GetComponent<InputFacade>();
        float credits = CurrentPlayer.Credits;
        float research = CurrentPlayer.ResearchPoints;

        facade.AddCredits();
        facade.AddResesearch();
        // Before dev mode is on, both cheat handlers leave the credits and research unchanged.
        Assert.Equal(credits, CurrentPlayer.Credits);
        Assert.Equal(research, CurrentPlayer.ResearchPoints);

        facade.EnableDevMode();
        facade.AddCredits();
        facade.AddResesearch();
        Assert.Equal(credits + 100000f, CurrentPlayer.Credits);
        Assert.Equal(research + 100000f, CurrentPlayer.ResearchPoints);

        // The loadout screen is activated only after its controller is added, so the dev-mode flag
        // set above is in place when it lays out the slots.
        var screen = TestGame.Inactive("AbilityLoadout");
        var loadout = screen.AddComponent<AbilityLoadoutController>();
        screen.SetActive(true);
        Assert.True(loadout.AbilitySelect3.activeSelf);
        Assert.Equal(At(120, 0), loadout.AbilitySelect3.transform.localPosition);
    }

    [Fact]
    public void J06_TheSocialButtonsSignInAndOutAndOpenTheScreensOnceSignedIn()
    {
        TestGame.Boot();
        var facade = new GameObject("Rig").AddComponent<InputFacade>();
        // The social screens show themselves only as console text, so Console.Out is captured to
        // check for them. The finally block restores it even when an assertion fails.
        var log = new StringWriter();
        TextWriter output = Console.Out;
        Console.SetOut(log);
        try
        {
            // Signed in at the boot; signed out, the leaderboards button signs in and shows nothing yet.
            facade.SocialSignInOut();
            Assert.False(Social.localUser.authenticated);
            Assert.False(GDGameManager.Instance.SocialAvailable);
            // Signed out, the first press only signs the user in. The screen appears on the next
            // press.
            facade.ShowLeaderBoards();
            Assert.True(Social.localUser.authenticated);
            Assert.DoesNotContain("leaderboards screen", log.ToString());
            facade.ShowLeaderBoards();
            facade.ShowAchievements();
            Assert.Contains("leaderboards screen", log.ToString());
            Assert.Contains("achievements screen", log.ToString());

            facade.SocialSignInOut();
            // Two toggles sign the user out and back in, and SocialAvailable follows the signed-in
            // state.
            facade.SocialSignInOut();
            Assert.True(Social.localUser.authenticated);
            Assert.True(GDGameManager.Instance.SocialAvailable);
        }
        finally
        {
            Console.SetOut(output);
        }
    }
}
