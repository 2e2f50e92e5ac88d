/*
 * The fixture subscribes BuildScene to SceneManager.sceneLoaded, so every time a "Campaign" or
 * "Game" scene loads, that scene's controllers are built and stored in _planets, _difficulty, _ui
 * and _newEnemy. Those fields therefore always refer to the most recently loaded scene, and the
 * tests expect them to compare equal to null once that scene unloads. Launch chains the campaign
 * flow: open the campaign, tap the planet twice, tap the level, choose a difficulty, then launch
 * through the facade and wait for Playing. PlayUntilTheResults then calls waves, closes the
 * new-enemy panel whenever it appears and, when defending, kills every enemy, until the result box
 * shows. _facade is created once and used across all scene loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using MelnoRo.UI.Input;
using MelnoRo.Utilities.Buttons;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The campaign path: a planet and a level chosen on the campaign screen, the mission launched,
// played with its HUD, paused, sped up, restarted, lost and continued once through the ad, won, and the next level.
// The scenes are empty in the stand-in, so each time one loads the test builds the objects it would hold.
public class MissionTests : IDisposable
{
    /// <summary>
    /// Set again by BuildCampaign each time the Campaign scene loads.
    /// </summary>
    private PlanetSelectionManager _planets;
    private DifficultyController _difficulty;
    private InputFacade _facade;
    /// <summary>
    /// Set again by BuildGame each time the Game scene loads.
    /// </summary>
    private GameUIManager _ui;
    private NewEnemyController _newEnemy;

    public MissionTests()
    {
        TestGame.Reset();
        // The handler is subscribed before the scene and the boot, so every scene loaded from here
        // on gets its objects built.
        SceneManager.sceneLoaded += BuildScene;
        TestGame.Scene();
        _facade = TestGame.Facade();
        TestGame.Boot();
    }

    public void Dispose()
    {
        // Unsubscribing comes first, so scene loads during later tests never call back into this
        // instance.
        SceneManager.sceneLoaded -= BuildScene;
        Engine.Reset();
    }

    private void BuildScene(Scene scene, LoadSceneMode mode)
    {
        // Making the loaded scene active puts every GameObject created below into it, so they are
        // destroyed when that scene unloads.
        SceneManager.SetActiveScene(scene);
        if (scene.name == "Campaign")
        {
            BuildCampaign();
        }
        else if (scene.name == "Game")
        {
            BuildGame();
        }
    }

    // The campaign scene: the planet selection with a root per planet (a root's index is its planet's
    // value) holding a button per level, and the difficulty choice.
    private void BuildCampaign()
    {
        var selection = TestGame.Inactive("PlanetSelection");
        _planets = selection.AddComponent<PlanetSelectionManager>();
        _planets.InputFacade = _facade;
        _planets.SubPanels = new[] { new GameObject("LevelPanel") };
        // The five difficulty stars are created hidden as children of the selection. J08 counts
        // how many the picked level turns on.
        _planets.DifficultyStars = Enumerable.Range(0, 5).Select(i => TestGame.Inactive("Star" + i, selection)).ToArray();
        var roots = new List<PlanetRoot>();
        // The loop starts at None and includes Jupiter, so the root at each array index has the
        // planet value equal to that index.
        for (var planet = Planets.None; planet <= Planets.Jupiter; planet++)
        {
            var root = new GameObject(planet.ToString()).AddComponent<PlanetRoot>();
            root.Planet = planet;
            // Roots are placed 2000 units apart by planet value, so a planet with value 1 sits at
            // x = 2000. J08 expects the pan bounds to be 2000 ± 10000.
            root.transform.position = new Vector3(2000f * (int)planet, 0f, 0f);
            root.LevelButtonsRoot.SetActive(false);
            var buttons = new List<LevelButtonController>();
            // None gets a root with no level buttons. Every other planet gets one button for each
            // of its levels.
            int levels = planet == Planets.None ? 0 : CampaignManager.PlanetCollection[planet].Levels.Length;
            for (int level = 1; level <= levels; level++)
            {
                // Each button is built inactive, given a sprite and a collider, and wired to its
                // planet, level number and manager before it is activated. Level n ends up at
                // index n - 1.
                var gameObject = TestGame.Inactive("Level" + level, root.LevelButtonsRoot);
                gameObject.AddComponent<SpriteRenderer>();
                gameObject.AddComponent<CircleCollider2D>();
                var button = gameObject.AddComponent<LevelButtonController>();
                button.Planet = planet;
                button.LevelNumber = level;
                button.PSManager = _planets;
                gameObject.SetActive(true);
                buttons.Add(button);
            }
            root.LevelButtons = buttons.ToArray();
            roots.Add(root);
        }
        _planets.PlanetRoots = roots.ToArray();
        selection.SetActive(true);
        _difficulty = new GameObject("Difficulty").AddComponent<DifficultyController>();
    }

    // The game scene: the HUD (its result screen hidden, its wave banner and speed
    // button) and the new-enemy panel (hidden).
    private void BuildGame()
    {
        var ui = TestGame.Inactive("GameUI");
        _ui = ui.AddComponent<GameUIManager>();
        // Each of these parts starts hidden, so the tests can check which ones the pause, win and
        // loss screens turn on.
        foreach (var hidden in new[] { _ui.ScreenOverlay, _ui.TitleImage.gameObject, _ui.ResultsBox, _ui.Stars, _ui.Buttons,
            _ui.ResumeButton, _ui.RestartButton, _ui.QuitButton, _ui.NextLevelButton, _ui.VideoButton })
        {
            hidden.SetActive(false);
        }
        _ui.WaveAnimation = new GameObject("WaveAnimation");
        _ui.WaveAnimation.transform.SetParent(ui.transform);
        // Three Text children make up the wave banner. The tests read only the first one.
        for (int i = 0; i < 3; i++)
        {
            new GameObject("Text" + i).AddComponent<Text>().transform.SetParent(_ui.WaveAnimation.transform);
        }
        // The speed button gets a sprite and a collider, like the level buttons.
        _ui.WaveSpeedButton = new GameObject("WaveSpeed");
        _ui.WaveSpeedButton.AddComponent<SpriteRenderer>();
        _ui.WaveSpeedButton.AddComponent<CircleCollider2D>();
        ui.SetActive(true);

        var panel = TestGame.Inactive("NewEnemy");
        _newEnemy = panel.AddComponent<NewEnemyController>();
        _newEnemy.Root = TestGame.Inactive("Root", panel);
        // One image, ability and tower object is made for each enemy enum value, so (int)enemy
        // indexes all four arrays.
        int enemies = Enum.GetValues(typeof(GameEnums.Enemies)).Length;
        _newEnemy.EnemyImages = Enumerable.Range(0, enemies).Select(i => TestGame.Inactive("Image" + i, panel)).ToArray();
        _newEnemy.EnemyAbilities = Enumerable.Range(0, enemies).Select(i => TestGame.Inactive("Ability" + i, panel)).ToArray();
        _newEnemy.T1Towers = Enumerable.Range(0, enemies).Select(i => TestGame.Inactive("T1" + i, panel)).ToArray();
        _newEnemy.T2Towers = Enumerable.Range(0, enemies).Select(i => TestGame.Inactive("T2" + i, panel)).ToArray();
        panel.SetActive(true);
    }

    // The main menu's campaign button, and the loading screen gone.
    private void OpenCampaign()
    {
        GDGameManager.Instance.LoadScene("Campaign");
        // The wait ends only when Campaign is active, BuildCampaign has set _planets and the
        // loading screen has finished. One more frame follows.
        TestGame.StepUntil(() => SceneManager.GetActiveScene().name == "Campaign" && _planets != null && !SceneLoadManager.Loading);
        Engine.Step();
    }

    // The planet tapped twice opens its levels; the level button tapped; the difficulty; the launch button.
    private void Launch(Planets planet, int level, string difficulty)
    {
        OpenCampaign();
        // The first tap focuses the planet and the second opens its levels, as J08 shows step by
        // step.
        _planets.SelectPlanet((int)planet);
        _planets.SelectPlanet((int)planet);
        // Level numbers start at 1, while the button array starts at 0.
        Tap(_planets.PlanetRoots[(int)planet].LevelButtons[level - 1]);
        _difficulty.SelectDifficulty(difficulty);
        _planets.DifficultySelect();
        _facade.LoadSelectedCampaignScene();
        TestGame.StepUntil(() => GDGameManager.Instance.GameState == GameState.Playing);
    }

    // A button tapped, as the input facade does when the tap is on its collider: only a shown, enabled one.
    private static void Tap(SimpleButton button)
    {
        // A locked level's collider is disabled, so tapping it fails the test rather than pressing
        // a button the player couldn't press.
        Assert.True(button.gameObject.activeInHierarchy && button.GetComponent<Collider2D>().enabled);
        button.OnPressed();
    }

    // The player calls each wave at once and closes the new-enemy panel when it shows, until the result screen:
    // with every enemy killed (a win), or not (a loss, the health first brought down to 1).
    private void PlayUntilTheResults(bool defend)
    {
        if (!defend)
        {
            // With health at 1 and no enemy killed, the game is expected to end in a loss.
            CurrentPlayer.Health = 1;
        }
        TestGame.StepUntil(() =>
        {
            if (_newEnemy.Root.activeSelf)
            {
                _newEnemy.CloseInfo();
            }
            // A new wave is called whenever no wave is running or the timer between waves is
            // counting, so waves follow each other without pause.
            if (EnemyManager.Instance.WaveState == WaveState.None || EnemyManager.Instance.WaveState == WaveState.Timing)
            {
                _facade.StartNextWave();
            }
            // When not defending, the list is empty, so no enemy is touched.
            foreach (var enemy in defend ? TestGame.LiveEnemies() : new List<EnemyBase>())
            {
                enemy.RemoveShield();
                enemy.AttemptToDamage(1e9f, GameEnums.DamageType.Physical, 1e9f);
            }
            return _ui.ResultsBox.activeSelf;
        }, 20000, 0.1f);
    }

    private static int Children(Component parent, string name)
    {
        int count = 0;
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            // StartsWith("LevelStar") does not match "UnfilledLevelStar", so filled and unfilled
            // stars are counted separately. Level 1 in J08 shows 2 and 3.
            count += parent.transform.GetChild(i).name.StartsWith(name) ? 1 : 0;
        }
        return count;
    }

    [Fact]
    public void J08_APlanetTappedTwiceOpensItsLevelsAndAPickedLevelShowsItsStatsStarsAndReward()
    {
        // Level 1 has its Normal and half-bonus flags earned, and levels 2 and 6 (indices 1 and 5)
        // are unlocked. Level 3 is left locked, and the asserts below check its lock.
        var saved = CampaignManager.PlanetCollection[Planets.Mercury].PersistedData.PersistedLevelData;
        saved[0].NormalEarned = true;
        saved[0].BonusHalfEarned = true;
        saved[1].Locked = false;
        saved[5].Locked = false;
        OpenCampaign();
        var mercury = _planets.PlanetRoots[(int)Planets.Mercury];

        // The first tap focuses the planet: header, description, the camera following it.
        _planets.SelectPlanet((int)Planets.Mercury);
        Assert.Equal("Mercury", _planets.HeaderText.text);
        Assert.Equal(CampaignManager.PlanetCollection[Planets.Mercury].Description, _planets.SubtitleText.text);
        Assert.Same(mercury.gameObject, _facade.ObjectToFollow);
        Assert.False(_planets.SelectionUI.activeSelf);

        // The second opens its levels with level 1 picked; its buttons show the saved stars and locks.
        _planets.SelectPlanet((int)Planets.Mercury);
        Assert.True(mercury.LevelButtonsRoot.activeSelf);
        Assert.True(_planets.SelectionUI.activeSelf);
        // The pan bounds are centred on Mercury's root at x = 2000 and reach 10000 units to each
        // side.
        Assert.Equal(new Vector2(2000f - 10000f, -10000f), _facade.MinValues);
        Assert.Equal(new Vector2(2000f + 10000f, 10000f), _facade.MaxValues);
        Assert.Equal(1, CampaignManager.SelectedLevel);
        Assert.Equal(2, Children(mercury.LevelButtons[0], "LevelStar"));
        Assert.Equal(3, Children(mercury.LevelButtons[0], "UnfilledLevelStar"));
        Assert.True(mercury.LevelButtons[0].GetComponent<Collider2D>().enabled);
        Assert.False(mercury.LevelButtons[2].GetComponent<Collider2D>().enabled);
        Assert.True(mercury.LevelButtons[2].LockedIcon.activeSelf);
        // Level 1 turns on two difficulty stars and leaves the third off.
        Assert.True(_planets.DifficultyStars[0].activeSelf);
        Assert.True(_planets.DifficultyStars[1].activeSelf);
        Assert.False(_planets.DifficultyStars[2].activeSelf);

        // Level 6, tapped: its waves, enemies and its one boss (a custom wave), no stars, its reward, its map preview.
        CampaignManager.SelectedDifficulty = Difficulty.Normal;
        Tap(mercury.LevelButtons[5]);
        // Forty frames give the map preview time to generate under the generator.
        Engine.Steps(40);
        Assert.Equal(6, CampaignManager.SelectedLevel);
        Assert.Contains("12", _planets.WaveCountText.text);
        int enemies = EnemyManager.Instance.GetTotalEnemies(Planets.Mercury, 6);
        Assert.True(enemies > 12);
        Assert.Contains(enemies.ToString(), _planets.EnemyCountText.text);
        Assert.Contains("1", _planets.BossCountText.text);
        Assert.Equal(CampaignManager.SelectedLevelData.Description, _planets.DescriptionText.text);
        // Level 6 has nothing earned, so its first difficulty star is hidden.
        Assert.False(_planets.DifficultyStars[0].activeSelf);
        // (50 + 25) x 1.5 (Mercury 6) x 1.5 = 168.75, as the win awards it
        Assert.Equal(" +169", _planets.RewardsText.text);
        Assert.True(_planets.Rewards.activeSelf);
        Assert.True(Children(_planets.Generator, "(Generated)Grid Preview Corner_Square") == 1);
        Assert.Equal(mercury.LevelButtons[5].transform.position, _planets.LevelHighlight.transform.position);

        // Back to the menu; the planet picked twice again opens its levels as the first time.
        _planets.ReturnPressed();
        // Returning clears FreezeRotations, and opening the planet's levels again sets it once
        // more.
        Assert.False(GDGameManager.Instance.FreezeRotations);
        _planets.SelectPlanet((int)Planets.Mercury);
        _planets.SelectPlanet((int)Planets.Mercury);
        Assert.True(GDGameManager.Instance.FreezeRotations);
    }

    [Fact]
    public void J10_ThePickedLevelIsLaunchedAndAfterItsWinTheNextOne()
    {
        Launch(Planets.Mercury, 1, "Hard");

        var game = GDGameManager.Instance.GameProperties;
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        // The Campaign scene has unloaded, so its manager compares equal to null.
        Assert.True(_planets == null);
        Assert.Equal(GameMode.SP_Mission, game.GameMode);
        Assert.Equal(Difficulty.Hard, game.Difficulty);
        // The seed is the planet's name followed by the level number.
        Assert.Equal("Mercury1", game.BaseSeed);
        Assert.Equal(Layouts.Corner_Square, GDGameManager.Instance.CurrentGrid.Layout.Type);
        Assert.Equal(6, EnemyManager.Instance.TotalWaveCount);
        Assert.Equal(75f, CurrentPlayer.Health);

        // The win screen: Normal, Hard and both health stars; the next level offered.
        PlayUntilTheResults(true);
        Assert.Equal(ScriptLocalization.Victory_, _ui.TitleText.text);
        Assert.Equal(Color.white, _ui.Star4.color);
        Assert.Equal(Color.gray, _ui.Star5.color);
        Assert.False(_ui.VideoButton.activeSelf);
        Assert.True(_ui.NextLevelButton.activeSelf);
        // The next-level line names the planet and the following level number.
        Assert.Equal(ScriptLocalization.Up_Next + "Mercury 2", _ui.NextLevelText.text);

        // The next level keeps the difficulty picked before, Hard, and has 8 waves against the
        // first level's 6.
        _facade.LoadNextCampaignScene();
        TestGame.StepUntil(() => GDGameManager.Instance.GameState == GameState.Playing);
        Assert.Equal(2, CampaignManager.SelectedLevel);
        Assert.Equal("Mercury2", GDGameManager.Instance.GameProperties.BaseSeed);
        Assert.Equal(Difficulty.Hard, GDGameManager.Instance.GameProperties.Difficulty);
        Assert.Equal(8, EnemyManager.Instance.TotalWaveCount);
        Assert.False(_ui.ResultsBox.activeSelf);
    }

    [Fact]
    public void NextLevel_AfterAPlanetsLastLevelGoesBackToTheCampaign()
    {
        // Level 6 (index 5) is unlocked so that Tap finds its collider enabled.
        CampaignManager.PlanetCollection[Planets.Mercury].PersistedData.PersistedLevelData[5].Locked = false;
        Launch(Planets.Mercury, 6, "Normal");
        PlayUntilTheResults(true);
        // After this level, the next-level text reads Planet_Cleared instead of an "Up next" line,
        // and the quit button stays hidden.
        Assert.Equal(ScriptLocalization.Planet_Cleared, _ui.NextLevelText.text);
        Assert.False(_ui.QuitButton.activeSelf);

        _facade.LoadNextCampaignScene();
        TestGame.StepUntil(() => SceneManager.GetActiveScene().name == "Campaign" && _planets != null);
        // Going back to the campaign leaves the selected level at 6.
        Assert.Equal(6, CampaignManager.SelectedLevel);
    }

    [Fact]
    public void J22_PauseKeepsTheSpeedRestartStartsTheLevelAgainAndQuitSavesAndGoesToTheCampaign()
    {
        Launch(Planets.Mercury, 1, "Normal");

        // Speeding up the wave sets the time scale to 2.
        _facade.SpeedUpWave();
        Assert.Equal(2f, Time.timeScale);
        _facade.PauseUnpauseGame();
        Assert.Equal(GameState.Paused, GDGameManager.Instance.GameState);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(ScriptLocalization.Paused, _ui.TitleText.text);
        Assert.True(_ui.ResumeButton.activeSelf);
        _facade.PauseUnpauseGame();
        Assert.Equal(GameState.Playing, GDGameManager.Instance.GameState);
        // Unpausing brings back the doubled speed that was set before the pause, not 1.
        Assert.Equal(2f, Time.timeScale);
        Assert.False(_ui.Buttons.activeSelf);
        _facade.ResumeWaveSpeed();
        Assert.Equal(1f, Time.timeScale);

        // The first wave called early pays its bonus; a restart starts the level over.
        _facade.StartNextWave();
        // Credits above the starting 2500 show the early-call bonus has been paid.
        TestGame.StepUntil(() => CurrentPlayer.Credits > 2500f);
        _facade.RestartGame();
        TestGame.StepUntil(() => GDGameManager.Instance.GameState == GameState.Playing);
        Assert.Equal("Mercury1", GDGameManager.Instance.GameProperties.BaseSeed);
        // The restart brings back the starting 2500 credits and wave 1, with the same seed.
        Assert.Equal(2500f, CurrentPlayer.Credits);
        Assert.Equal(1, EnemyManager.Instance.CurrentWaveNumber);

        Engine.Steps(120);
        _facade.QuitGame();
        TestGame.StepUntil(() => SceneManager.GetActiveScene().name == "Campaign" && _planets != null);
        // The restart reloads saved data, so a played time of at least 2 shows that quitting saved
        // the time spent in the level.
        TestGame.Restart();
        Assert.True(CurrentPlayer.TimePlayed >= 2.0);
    }

    [Fact]
    public void J23_TheHudShowsTheStartValuesTheWaveBonusesAndTheNewEnemyPanel()
    {
        Launch(Planets.Mercury, 1, "Normal");
        Assert.Equal("100", _ui.PlayerHealthText.text);
        // The "n0" format adds the current culture's group separator, for example "2,500".
        Assert.Equal(string.Format("{0:n0}", 2500f), _ui.PlayerCreditsText.text);
        Assert.Equal("1/6", _ui.WaveCountText.text);

        // The first wave called at once pays the full early bonus in credits and mana.
        _facade.StartNextWave();
        TestGame.StepUntil(() => _newEnemy.Root.activeSelf);
        // The early bonus is GetTotalCreditsPerWave(250) credits added to the starting 2500.
        Assert.Equal(2500f + ResearchUtilities.GetTotalCreditsPerWave(250f), CurrentPlayer.Credits);
        Assert.Equal(string.Format("{0:n0}", CurrentPlayer.Credits), _ui.PlayerCreditsText.text);
        Assert.True(CurrentPlayer.Mana >= 75f);
        // The HUD shows mana rounded down to a whole number.
        Assert.Equal(Mathf.FloorToInt(CurrentPlayer.Mana).ToString(), _ui.PlayerManaText.text);
        Assert.Equal(string.Format(ScriptLocalization.Wave_Start, 1), _ui.WaveAnimation.GetComponentsInChildren<Text>()[0].text);

        // The first Pawn opens its panel, which holds the game until it is closed.
        Assert.Equal("Pawn", _newEnemy.Title.text);
        Assert.True(_newEnemy.EnemyImages[(int)GameEnums.Enemies.Pawn].activeSelf);
        Assert.Equal(GameState.Paused, GDGameManager.Instance.GameState);
        Assert.Equal(0f, Time.timeScale);
        _newEnemy.CloseInfo();
        Assert.False(_newEnemy.Root.activeSelf);
        Assert.Equal(GameState.Playing, GDGameManager.Instance.GameState);
        Assert.Equal(1f, Time.timeScale);

        // The wave cleared pays its bonus; a hit on the core shows in the health.
        float credits = CurrentPlayer.Credits;
        // Enemies are killed and any new-enemy panel is closed every frame, until the banner's
        // first line reads Wave_Cleared or 6000 steps have passed.
        TestGame.StepUntil(() =>
        {
            if (_newEnemy.Root.activeSelf)
            {
                _newEnemy.CloseInfo();
            }
            TestGame.LiveEnemies().ForEach(e => { e.RemoveShield(); e.AttemptToDamage(1e9f, GameEnums.DamageType.Physical, 1e9f); });
            return _ui.WaveAnimation.GetComponentsInChildren<Text>()[0].text == ScriptLocalization.Wave_Cleared;
        }, 6000);
        // The cleared wave pays at least GetTotalCreditsPerWave(200) on top of the credits
        // recorded before it.
        Assert.True(CurrentPlayer.Credits >= credits + ResearchUtilities.GetTotalCreditsPerWave(200f));
        CurrentPlayer.Health = 90f;
        Assert.Equal("90", _ui.PlayerHealthText.text);
        // With the 100 health shown at the start, 90 gives a fill of 90 / 100 = 0.9.
        Assert.Equal(0.9f, _ui.PlayerFill.fillAmount, 3);
    }

    [Fact]
    public void J24_AfterALossTheAdContinuesTheGameWithHealthAndAnotherAdGivesResearch()
    {
        Launch(Planets.Mercury, 1, "Hard");
        PlayUntilTheResults(false);
        Assert.Equal(GameState.Over, GDGameManager.Instance.GameState);
        Assert.Equal(ScriptLocalization.Game_Over, _ui.TitleText.text);
        Assert.True(_ui.VideoButton.activeSelf);
        // The continue offer is shown as "+15", the health the ad then grants on Hard.
        Assert.Equal("+15", _ui.VideoText.text);

        // The ad finished: 30 - 5 x Hard health, and the game waits on the pause screen to be resumed.
        _facade.PlayRewardVideoForHealth();
        Assert.Equal(15f, CurrentPlayer.Health);
        Assert.Equal(GameState.Paused, GDGameManager.Instance.GameState);
        Assert.True(_ui.ResumeButton.activeSelf);
        _facade.PauseUnpauseGame();
        Assert.Equal(GameState.Playing, GDGameManager.Instance.GameState);
        Assert.False(_ui.ResultsBox.activeSelf);
        int wave = EnemyManager.Instance.CurrentWaveNumber;
        _facade.StartNextWave();
        // The wave number going up after resuming shows that the continued game really plays on.
        TestGame.StepUntil(() => EnemyManager.Instance.CurrentWaveNumber > wave);

        float research = CurrentPlayer.ResearchPoints;
        _facade.PlayRewardVideoForResearch();
        // The research ad adds exactly 50 points.
        Assert.Equal(research + 50f, CurrentPlayer.ResearchPoints);
    }

    [Fact]
    public void Continue_IsOfferedOncePerGameAndAgainAfterARestart()
    {
        Launch(Planets.Mercury, 1, "Normal");
        PlayUntilTheResults(false);
        _facade.PlayRewardVideoForHealth();
        _facade.PauseUnpauseGame();

        PlayUntilTheResults(false);
        // The second loss in the same game no longer shows the video button, and pressing the
        // handler anyway leaves the game over with no health.
        Assert.False(_ui.VideoButton.activeSelf);
        _facade.PlayRewardVideoForHealth();
        Assert.Equal(GameState.Over, GDGameManager.Instance.GameState);
        Assert.True(CurrentPlayer.Health <= 0f);

        _facade.RestartGame();
        TestGame.StepUntil(() => GDGameManager.Instance.GameState == GameState.Playing);
        PlayUntilTheResults(false);
        // A restart begins a new game, so the continue is offered again after the next loss.
        Assert.True(_ui.VideoButton.activeSelf);
    }
}
