/*
 * Exercises the game from outside. Tests write saves with SecureDataManager, start the game
 * through TestGame, step the engine, and then read CurrentPlayer, CampaignManager, SceneManager
 * and SocialStandIn to see what was loaded, shown, saved and reported. TestGame.Restart serves as
 * a new run: a value set before it and still found after it was persisted. The constructor resets
 * TestGame, and Dispose resets Engine and SocialStandIn after each test. RateScene and
 * KillFivePawnsAndQuit hold setup steps that several tests share.
 */
using System;
using System.Reflection;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using SecPlayerPrefs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

// The game's core: boot, rate request, profile and cloud save, sound, difficulty, a mission won,
// achievements and the player data kept between runs.
public class CoreTests : IDisposable
{
    public CoreTests()
    {
        TestGame.Reset();
    }

    public void Dispose()
    {
        Engine.Reset();
        SocialStandIn.Reset();
    }

    [Fact]
    public void J01_BootLoadsTheSavedDataSignsInAndGoesOnToMain()
    {
        // Both saves are written before Engine.Reset, and the asserts below expect boot to read
        // them back: 123 research points, and one star from Mercury's first level marked
        // NormalEarned.
        new SecureDataManager<PersistedPlayerData>("PlayerData").Save(new PersistedPlayerData { ResearchPoints = 123 });
        var mercury = new PersistedPlanetData { Planet = Planets.Mercury, PersistedLevelData = new PersistedLevelData[6] };
        for (int i = 0; i < 6; i++)
        {
            mercury.PersistedLevelData[i] = new PersistedLevelData(false);
        }
        mercury.PersistedLevelData[0].NormalEarned = true;
        new SecureDataManager<PersistedPlanetData>("MercuryData").Save(mercury);
        Engine.Reset();

        var camera = new GameObject("Main Camera");
        // The tagged camera is also passed to LoadMainScene.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        new GameObject("SceneInitializer").AddComponent(TestGame.SceneInitializer);
        new GameObject("LoadMainScene").AddComponent<LoadMainScene>().MainCamera = camera.GetComponent<Camera>();
        // One step runs the new components before the test subscribes to SceneLoadManager's load
        // event, so only loads after that step are counted.
        Engine.Step();
        int begins = 0;
        SceneLoadManager.Instance.OnSceneLoadBegin += isGameScene => begins++;

        TestGame.StepUntil(() => SceneManager.GetSceneByName("Load").isLoaded);
        var bar = new GameObject("Loadbar").AddComponent<LoadbarController>();
        // The load bar is created once the Load scene is up and kept across scene loads, so its
        // scale can still be read while Main loads.
        UnityEngine.Object.DontDestroyOnLoad(bar.gameObject);
        float shown = 0f;
        TestGame.StepUntil(() =>
        {
            // Keeps the largest x scale seen before Main becomes active; above zero means progress
            // was drawn.
            shown = Mathf.Max(shown, bar.transform.localScale.x);
            return SceneManager.GetActiveScene().name == "Main";
        });

        Assert.True(shown > 0f);
        // Exactly one scene load began after subscribing.
        Assert.Equal(1, begins);
        Assert.Equal(123f, CurrentPlayer.ResearchPoints);
        Assert.Equal(1, CurrentPlayer.LoadCount);
        Assert.Equal(1, CampaignManager.TotalStarsEarned);
        Assert.True(GDGameManager.Instance.SocialAvailable);
        // Booting reports the Welcome achievement at 100 percent.
        Assert.Equal(100.0, SocialStandIn.Achievements["Welcome"]);
    }

    private static LoadMainScene RateScene()
    {
        var managers = new object[] { GDGameManager.Instance, SceneLoadManager.Instance };
        // Built inactive so that MainCamera, RatePanel and ReviewText are set before Unity runs
        // the component on activation.
        var gameObject = TestGame.Inactive("LoadMainScene");
        var load = gameObject.AddComponent<LoadMainScene>();
        load.MainCamera = new GameObject("Main Camera").AddComponent<Camera>();
        // RatePanel starts inactive, so an active panel afterwards means the scene turned it on.
        load.RatePanel = TestGame.Inactive("RatePanel");
        load.ReviewText = new GameObject("ReviewText").AddComponent<Text>();
        gameObject.SetActive(true);
        // One step lets the scene decide whether to show the panel.
        Engine.Step();
        return load;
    }

    [Fact]
    public void J02_RateRequestIsShownOnceWhenMoreThan900SecondsWerePlayed()
    {
        new SecureDataManager<PersistedPlayerData>("PlayerData").Save(new PersistedPlayerData { PlayTime = 901 });
        TestGame.Restart();

        var load = RateScene();
        // 901 seconds is over the threshold, so the panel is shown and this load is counted.
        Assert.True(load.RatePanel.activeSelf);
        Assert.Equal(1, CurrentPlayer.LoadCount);

        load.LoadMain();
        TestGame.StepUntil(() => SceneManager.GetActiveScene().name == "Main");

        TestGame.Restart();
        // After the panel has been shown once, HideRate is saved as true.
        Assert.True(CurrentPlayer.HideRate);
        load = RateScene();
        // With HideRate set, the panel stays hidden and Main still loads.
        Assert.False(load.RatePanel.activeSelf);
        TestGame.StepUntil(() => SceneManager.GetActiveScene().name == "Main");
    }

    [Fact]
    public void RateRequest_Under900SecondsCountsTheLoadAndGoesStraightToMain()
    {
        new SecureDataManager<PersistedPlayerData>("PlayerData").Save(new PersistedPlayerData { PlayTime = 899, LoadCount = 4 });
        TestGame.Restart();

        var load = RateScene();
        TestGame.StepUntil(() => SceneManager.GetActiveScene().name == "Main");
        // At 899 seconds the panel is never shown and HideRate stays false.
        Assert.False(load.RatePanel.activeSelf);
        Assert.False(CurrentPlayer.HideRate);
        TestGame.Restart();
        // The saved count of 4 goes up by one for this load, and the new count is persisted.
        Assert.Equal(5, CurrentPlayer.LoadCount);
    }

    [Fact]
    public void J06_ProfilePanelShowsStarsNamePointsGemsAndThePremiumButton()
    {
        new SecureDataManager<PersistedPlayerData>("PlayerData").Save(new PersistedPlayerData { ResearchPoints = 1234 });
        TestGame.Restart();
        TestGame.Buy(ShopManager.Gems_100);
        TestGame.Buy(ShopManager.PremiumID);

        var gameObject = TestGame.Inactive("Profile");
        var panel = gameObject.AddComponent<PlayerDataController>();
        gameObject.SetActive(true);
        Engine.Step();

        Assert.Equal("0/265", panel.StarsText.text);
        Assert.Equal(Social.localUser.userName, panel.PlayerName.text);
        // The research text uses n0 formatting, with group separators and no decimals, in the
        // current culture.
        Assert.Equal(string.Format("{0:n0}", 1234f), panel.ResearchText.text);
        Assert.Equal("100", panel.GemsText.text);
        // Premium shows the premium profile button and hides the standard one.
        Assert.True(panel.PremiumProfileButton.activeSelf);
        Assert.False(panel.ProfileButton.activeSelf);
    }

    [Fact]
    public void CloudSave_TheSelectedSaveRestoresTheCampaignProgressOnAnotherDevice()
    {
        TestGame.Restart();
        Social.localUser.Authenticate(null);
        // Saved games are enabled for the Play Games platform before AutoSave sends the progress
        // to the cloud.
        PlayGamesPlatform.InitializeInstance(new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build());

        CampaignManager.PlanetCollection[Planets.Venus].PersistedData.PersistedLevelData[0].HardEarned = true;
        SaveManager.AutoSave();

        // A new data folder removes local progress, as on another device, so the flag reads false
        // after the restart.
        TestGame.NewDataFolder();
        TestGame.Restart();
        Assert.False(CampaignManager.PlanetCollection[Planets.Venus].PersistedData.PersistedLevelData[0].HardEarned);

        SaveManager.ShowSelectUI();
        Assert.True(CampaignManager.PlanetCollection[Planets.Venus].PersistedData.PersistedLevelData[0].HardEarned);
        TestGame.Restart();
        // The flag is still set after another restart, so the progress picked in ShowSelectUI was
        // stored locally as well.
        Assert.True(CampaignManager.PlanetCollection[Planets.Venus].PersistedData.PersistedLevelData[0].HardEarned);
    }

    [Fact]
    public void J07_MusicFollowsTheScene()
    {
        var sound = SoundManager.Instance;
        // The private background-music source is read by reflection, because only it shows which
        // clip is playing.
        var music = (AudioSource)typeof(SoundManager).GetField("_backgroundMusic", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sound);
        Engine.Step();

        GDGameManager.Instance.LoadScene("Main");
        TestGame.StepUntil(() => music.clip != null && music.clip.name == "Audio/Music/Titlescreen");
        Assert.True(music.isPlaying);

        GDGameManager.Instance.LoadScene("Campaign");
        // Either of two tracks is accepted for the Campaign scene.
        TestGame.StepUntil(() => music.clip.name == "Audio/Music/Fortuna Major" || music.clip.name == "Audio/Music/Wattlebird");
        Assert.True(music.isPlaying);
        Assert.Equal("Campaign", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J09_ChoosingTheDifficultySetsItAndShowsItsReward()
    {
        TestGame.Restart();
        CampaignManager.CurrentPlanet = Planets.Mercury;
        CampaignManager.SelectedLevel = 1;

        var difficulty = new GameObject("Difficulty").AddComponent<DifficultyController>();
        difficulty.NightmareText.transform.position = new Vector3(5f, 7f, 0f);
        difficulty.SelectDifficulty("Nightmare");
        Assert.Equal(Difficulty.Nightmare, CampaignManager.SelectedDifficulty);
        // The highlight moves to the chosen difficulty's text.
        Assert.Equal(new Vector3(5f, 7f, 0f), difficulty.Highlight.transform.position);

        var planets = new GameObject("Planets").AddComponent<PlanetSelectionManager>();
        planets.DifficultySelect();
        // (50 + 25 + 25 + 50 + 50 + 75) x 0.8 (Mercury 1) x 1.5
        Assert.Equal(" +330", planets.RewardsText.text);
        Assert.True(planets.Rewards.activeSelf);
    }

    [Fact]
    public void Reward_IsOnlyForStarsNotYetEarnedAndDoubledForPremium()
    {
        TestGame.Restart();
        CampaignManager.CurrentPlanet = Planets.Mercury;
        CampaignManager.SelectedLevel = 1;
        CampaignManager.SelectedDifficulty = Difficulty.Hard;
        CampaignManager.SelectedLevelPersistedData.NormalEarned = true;
        CampaignManager.SelectedLevelPersistedData.HardEarned = true;

        // With Normal and Hard both earned, the call returns false, yet 90 is still offered.
        Assert.False(CampaignManager.UpdateAvailableReward());
        Assert.Equal(90, CampaignManager.AvailableReward);

        TestGame.Buy(ShopManager.PremiumID);
        CampaignManager.UpdateAvailableReward();
        // Premium doubles the offer from 90 to 180.
        Assert.Equal(180, CampaignManager.AvailableReward);
    }

    [Fact]
    public void J11_WinningAMissionEarnsStarsAndResearchUnlocksTheNextLevelAndIsFoundAgain()
    {
        Social.localUser.Authenticate(null);
        TestGame.Scene();
        TestGame.Boot();

        CampaignManager.CurrentPlanet = Planets.Mercury;
        CampaignManager.SelectedLevel = 1;
        CampaignManager.SelectedDifficulty = Difficulty.Normal;
        InputManager.LoadSelectedCampaignScene();
        // The selected campaign level is loaded, and the test waits until play starts.
        TestGame.StepUntil(() => GDGameManager.Instance.GameState == GameState.Playing);

        TestGame.ClearAllWaves();
        // Clearing every wave wins the mission, and the game is left Paused.
        Assert.Equal(GameState.Paused, GDGameManager.Instance.GameState);

        // Normal star, half-health and full-health bonuses; (50 + 25) x 0.8 x 1.5 research points.
        Assert.Equal(3, CampaignManager.EarnedStars);
        Assert.Equal(90f, CurrentPlayer.ResearchPoints);
        // The last score reported to the CampaignStarsEarned board is 3.
        Assert.Equal(3L, SocialStandIn.Scores["CampaignStarsEarned"][SocialStandIn.Scores["CampaignStarsEarned"].Count - 1]);

        TestGame.Restart();
        var levels = CampaignManager.PlanetCollection[Planets.Mercury].PersistedData.PersistedLevelData;
        Assert.Equal(3, levels[0].Stars);
        // Winning level 0 unlocks level 1 only; level 2 stays locked.
        Assert.False(levels[1].Locked);
        Assert.True(levels[2].Locked);
        Assert.Equal(3, CampaignManager.TotalStarsEarned);
        Assert.Equal(90f, CurrentPlayer.ResearchPoints);
    }

    // The first wave called, five Pawns of a wave killed, then a quit to the menu (which saves).
    private static void KillFivePawnsAndQuit()
    {
        var core = EnemyManager.Instance.Cores[0];
        EnemyManager.Instance.StartNextWave();
        // A separate Wave(1) is registered, so the kills below count toward an active wave.
        var wave = new Wave(1);
        EnemyManager.Instance.ActiveWaves.Add(wave);
        for (int i = 0; i < 5; i++)
        {
            EnemyBase pawn = TestGame.Spawn(GameEnums.Enemies.Pawn, GDGameManager.Instance.CurrentGrid.FindTile(core.transform.position));
            wave.AddEnemy(pawn);
            // The damage and third argument are both 1e9, far above any Pawn health or armour, so
            // each Pawn dies from one hit.
            pawn.AttemptToDamage(1e9f, GameEnums.DamageType.Physical, 1e9f);
        }
        // One step processes the five deaths before quitting.
        Engine.Step();
        InputManager.QuitGame();
    }

    [Fact]
    public void J33_AchievementsAndLeaderboardsAreReportedAndKept()
    {
        TestGame.StartGame(Layouts.Corner_Original);

        // Earned while signed out, BukuBucks reaches the platform once the player signs in and earns credits again.
        InputManager.SocialSignInOut();
        CurrentPlayer.Credits = 1000000f;
        InputManager.SocialSignInOut();
        Assert.False(SocialStandIn.Achievements.ContainsKey("BukuBucks"));
        // Signing in alone does not report the achievement; the next change to credits does.
        CurrentPlayer.Credits += 1f;
        Assert.Equal(100.0, SocialStandIn.Achievements["BukuBucks"]);

        // Kills are counted in steps and in the enemies-destroyed board's running total, across runs.
        KillFivePawnsAndQuit();
        // Each Pawn kill adds one step to KnowYourEnemyPawnI.
        Assert.Equal(5, SocialStandIn.Steps["KnowYourEnemyPawnI"]);
        TestGame.Restart();
        TestGame.Scene();
        TestGame.Launch(Layouts.Corner_Original);
        KillFivePawnsAndQuit();
        Assert.Equal(10, SocialStandIn.Steps["KnowYourEnemyPawnI"]);
        // Steps and the board's running total reach 10 across two runs of five kills; [^1] is the
        // latest score reported.
        Assert.Equal(10L, SocialStandIn.Scores["EnemiesDestroyedNormal"][^1]);

        // An unlock is reported once.
        SocialStandIn.Achievements.Clear();
        // With BukuBucks already unlocked, unlocking it again reports nothing.
        AchievementManager.Instance.UnlockAchievement(GameEnums.Achievements.BukuBucks);
        Assert.False(SocialStandIn.Achievements.ContainsKey("BukuBucks"));
    }

    [Fact]
    public void J34_PlayerDataIsKeptBetweenRuns()
    {
        TestGame.Restart();
        CurrentPlayer.AddResearchFromGems(500f);
        // 500 research from gems less 100 used leaves 400; 100 gems bought less 10 leaves 90.
        CurrentPlayer.UseResearch(100f);
        TestGame.Buy(ShopManager.Gems_100);
        CurrentPlayer.AddGems(-10);
        TestGame.Buy(ShopManager.PremiumID);
        CurrentPlayer.UnlockAbilityWithPurchase(GameEnums.Abilities.Storm);
        CurrentPlayer.Ability1 = GameEnums.Abilities.Storm;
        CurrentPlayer.LoadCount = 3;
        CurrentPlayer.HideRate = true;
        Assert.True(CurrentPlayer.NewEnemy(GameEnums.Enemies.Tank));
        // NewEnemy is true only the first time a type is seen, and that is also persisted, so Tank
        // is not new after the restart but Boss is.
        Assert.False(CurrentPlayer.NewEnemy(GameEnums.Enemies.Tank));
        CurrentPlayer.InstantiateGamePlayer(new PlayerProperties(100, 2500, 50, 100));
        // Advancing the engine by two seconds, then Update and SavePlayerData, stores a play time
        // of 2.0.
        Engine.Step(2f);
        CurrentPlayer.Update();
        CurrentPlayer.SavePlayerData();

        TestGame.Restart();
        Assert.Equal(400f, CurrentPlayer.ResearchPoints);
        Assert.Equal(90, CurrentPlayer.Gems);
        Assert.True(CurrentPlayer.Premium);
        Assert.True(AbilityUtilities.IsAvailable(GameEnums.Abilities.Storm));
        // Only the purchased Storm ability is available, in slot one; EMP is not available and
        // slot two stays None.
        Assert.False(AbilityUtilities.IsAvailable(GameEnums.Abilities.EMP));
        Assert.Equal(GameEnums.Abilities.Storm, CurrentPlayer.Ability1);
        Assert.Equal(GameEnums.Abilities.None, CurrentPlayer.Ability2);
        Assert.Equal(3, CurrentPlayer.LoadCount);
        Assert.True(CurrentPlayer.HideRate);
        Assert.Equal(2.0, CurrentPlayer.TimePlayed, 3);
        Assert.False(CurrentPlayer.NewEnemy(GameEnums.Enemies.Tank));
        Assert.True(CurrentPlayer.NewEnemy(GameEnums.Enemies.Boss));
    }
}
