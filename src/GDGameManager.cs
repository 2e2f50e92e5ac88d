/*
 * Runs the game's global lifecycle and player settings from one long-lived instance. On Start it
 * reads saved display and gameplay options from PlayerPrefs through the property setters, which
 * apply each option and write it back. It then builds the enemy layer masks and contact filters
 * and subscribes to scene-load and wave events. LoadLevel and LoadScene end any running game, wipe
 * per-game state in CleanupBeforeLoad and hand off to SceneLoadManager; a completed game-scene
 * load sets GameState to Playing and raises OnGameStarted. Update, the wave handlers and the pause
 * methods then drive GameState and Time.timeScale and raise the matching events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GDGameManager : Singleton<GDGameManager> {
    //Constants
    private const string CFG_WINDOW_MODE = "Window Mode";
    /// <summary>
    /// These are the keys under which settings are saved in PlayerPrefs; renaming one leaves the
    /// value saved under the old key unread, so Start falls back to that setting's default.
    /// </summary>
    private const string CFG_FULLSCREEN = "Fullscreen";
    private const string CFG_RESOLUTION_WIDTH = "Resolution Width";
    private const string CFG_RESOLUTION_HEIGHT = "Resolution Height";
    private const string CFG_REFRESH_RATE = "Refresh Rate";
    private const string CFG_BLOOM = "Bloom";
    private const string CFG_PARTICLES = "Soft Particles";
    private const string CFG_DEATHPARTICLES = "Death Particles";
    private const string CFG_MSAA = "MSAA";
    private const string CFG_CAMERASHAKE = "Camera Shake";
    private const string CFG_HEALTHBARS = "Health Bars";
    private const string CFG_TRUESVGS = "True SVGs";

    //Delegates
    public delegate void GameStarted(GameProperties properties);
    public delegate void GameContinued();
    public delegate void GameEnded(GameEnds gameEnd);
    public delegate void GamePaused();
    public delegate void GameUnpaused();
    public delegate void ResolutionChanged();
    public delegate void BloomChanged(bool enabled);

    // Event Handlers
    public event GamePaused OnGamePaused;
    public event GameUnpaused OnGameUnpaused;
    public event GameStarted OnGameStarted;
    public event GameEnded OnGameEnded;
    public event GameContinued OnGameContinued;
    public event ResolutionChanged OnResolutionChanged;
    public event BloomChanged OnBloomChanged;

    //Variables
    private float _timeScale = 1f;

    //Settings
    private bool _cameraShake;
    private bool _bloom;
    private bool _deathParticles;
    private Resolution _resolution;
    private int _msaa;
    private GameEnums.HPBarEnable _hpBars;
    private FullScreenMode _fullScreenMode;
    public GameObject CursorPrefab;

    // Custom Properties
    public int GroundMask { get; private set; }
    public int AirMask { get; private set; }
    public int BothMask { get; private set; }
    public int BothMaskAbilities { get; private set; }
    public bool DevModeActive { get; set; }
    public bool SocialAvailable { get; set; }
    public bool CanShowAd { get; private set; }
    /// <summary>
    /// Derived from GameState rather than kept as a separate flag, so it cannot disagree with the
    /// state.
    /// </summary>
    public bool Paused {
        get { return GameState == GameState.Paused; }
    }
    public GameState GameState { get; private set; }
    public GameProperties GameProperties { get; private set; }
    public bool FreezeRotations { get; set; }
    /// <summary>
    /// Like the other setting properties below, the setter stores the value and writes it to
    /// PlayerPrefs at once as 1 or 0, so every assignment, including the defaults chosen in Start,
    /// is saved.
    /// </summary>
    public bool CameraShake {
        get {
            return _cameraShake;
        }
        set {
            _cameraShake = value;
            PlayerPrefs.SetInt(CFG_CAMERASHAKE, _cameraShake ? 1 : 0);
        }
    }
    public bool Bloom {
        get {
            return _bloom;
        }
        set {
            _bloom = value;
            PlayerPrefs.SetInt(CFG_BLOOM, _bloom ? 1 : 0);
            // Of the boolean settings, only bloom notifies listeners; camera shake and death
            // particles raise no event.
            if (OnBloomChanged != null) { OnBloomChanged(_bloom); }
        }
    }
    public bool DeathParticles {
        get {
            return _deathParticles;
        }
        set {
            _deathParticles = value;
            PlayerPrefs.SetInt(CFG_DEATHPARTICLES, _deathParticles ? 1 : 0);
        }
    }

    public Resolution Resolution {
        get {
            return _resolution;
        }
        set {
            // The change runs only if width, height or refresh rate differs; assigning an equal
            // resolution skips the save, the screen call and the coroutine.
            if (_resolution.height != value.height || _resolution.width != value.width || _resolution.refreshRate != value.refreshRate) {
                _resolution = value;
                PlayerPrefs.SetInt(CFG_RESOLUTION_WIDTH, _resolution.width);
                PlayerPrefs.SetInt(CFG_RESOLUTION_HEIGHT, _resolution.height);
                PlayerPrefs.SetInt(CFG_REFRESH_RATE, _resolution.refreshRate);
                // Uses whatever _fullScreenMode holds at this moment; Resolution.refreshRate reads
                // the just-assigned _resolution, so it equals _resolution.refreshRate.
                Screen.SetResolution(_resolution.width, _resolution.height, _fullScreenMode, Resolution.refreshRate);
                // Screen.SetResolution does not take effect in the same frame, so the follow-up
                // work waits in a coroutine until the screen reports the new values.
                StartCoroutine(WaitForResolutionChange(_resolution));
            }
        }
    }
	/// <summary>
	/// Polls at the end of every frame until screen width, height and refresh rate all match the
	/// request; if they never match, it keeps waiting and none of the follow-up below runs.
	/// </summary>
	private IEnumerator WaitForResolutionChange(Resolution newResolution) {
		while (Screen.height != newResolution.height || Screen.width != newResolution.width || Screen.currentResolution.refreshRate != newResolution.refreshRate) {
			yield return new WaitForEndOfFrame();
		}
        
        if (OnResolutionChanged != null) { OnResolutionChanged(); }

        // Replacing the cache with an empty dictionary keeps sprites cached before the change from
        // being reused.
        SpriteManager.SpriteCache = new Dictionary<string, Sprite>();
        // Resources.FindObjectsOfTypeAll also returns inactive objects, so loaders that are not
        // currently active preload again as well.
        foreach (var loader in Resources.FindObjectsOfTypeAll<SVGSpriteLoaderBehaviour>()) {
            loader.Preload();
        }
        Canvas.ForceUpdateCanvases();
    }
    public int MSAA {
        get {
            return _msaa;
        }
        set {
            _msaa = value;
            PlayerPrefs.SetInt(CFG_MSAA, _msaa);
            // The value goes straight to QualitySettings.antiAliasing; Start uses 0 when nothing
            // is saved.
            QualitySettings.antiAliasing = _msaa;
        }
    }
    public GameEnums.HPBarEnable HealthBars {
        get {
            return _hpBars;
        }
        set {
            _hpBars = value;
            PlayerPrefs.SetInt(CFG_HEALTHBARS, (int)_hpBars);
            // Existing enemies are refreshed immediately, so the EnemyManager singleton must be
            // reachable whenever this is set, including during Start.
            Singleton<EnemyManager>.Instance.RefreshHealthBars(value);
        }
    }
    public FullScreenMode FullScreenMode {
        get {
            return _fullScreenMode;
        }
        set {
            _fullScreenMode = value;
            // Saved as the enum's integer value, which Start casts back to FullScreenMode.
            PlayerPrefs.SetInt(CFG_WINDOW_MODE, (int)_fullScreenMode);
            Screen.fullScreenMode = value;
        }
    }
    public Grid CurrentGrid { get; set; }
    /// <summary>
    /// Kept so that CleanupBeforeLoad can destroy the generated grid before the next load.
    /// </summary>
    private GridGenerator GridGenerator { get; set; }

    /// <summary>
    /// Protected so that code outside the class hierarchy cannot create instances with new.
    /// </summary>
    protected GDGameManager() { }
    public void Start() {
        // A saved resolution is applied only when all three keys exist, and it goes through the
        // property so the screen changes. Otherwise the current screen values are written to the
        // field directly, which skips SetResolution and the save.
        if (PlayerPrefs.HasKey(CFG_RESOLUTION_WIDTH) && PlayerPrefs.HasKey(CFG_RESOLUTION_HEIGHT) && PlayerPrefs.HasKey(CFG_REFRESH_RATE)) {
            Resolution = new Resolution() {
                width = PlayerPrefs.GetInt(CFG_RESOLUTION_WIDTH),
                height = PlayerPrefs.GetInt(CFG_RESOLUTION_HEIGHT),
                refreshRate = PlayerPrefs.GetInt(CFG_REFRESH_RATE)
            };
        }
        else {
            _resolution = new Resolution() {
                width = Screen.width,
                height = Screen.height,
                refreshRate = Screen.currentResolution.refreshRate
            };
        }

        // A boolean Fullscreen entry takes precedence: nonzero maps to FullScreenWindow and zero
        // to Windowed. The setter saves the result under the window-mode key and the boolean key
        // is deleted, so later starts take the window-mode branch.
        if (PlayerPrefs.HasKey(CFG_FULLSCREEN)) {
            FullScreenMode = PlayerPrefs.GetInt(CFG_FULLSCREEN) != 0 ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed;
            PlayerPrefs.DeleteKey(CFG_FULLSCREEN);
        }
        else if (PlayerPrefs.HasKey(CFG_WINDOW_MODE)) {
            FullScreenMode = (FullScreenMode)PlayerPrefs.GetInt(CFG_WINDOW_MODE);
        }
        else {
            // With nothing saved, the current screen mode is kept and written back through the
            // setter.
            FullScreenMode = Screen.fullScreenMode;
        }

        if (PlayerPrefs.HasKey(CFG_MSAA)) {
            MSAA = PlayerPrefs.GetInt(CFG_MSAA);
        }
        else {
            MSAA = 0;
        }

        // Death particles, bloom and camera shake default to on and health bars to Full; each
        // default goes through its setter, so it is saved on first run and bloom listeners are
        // notified.
        if (PlayerPrefs.HasKey(CFG_DEATHPARTICLES)) {
            DeathParticles = (PlayerPrefs.GetInt(CFG_DEATHPARTICLES) == 0) ? false : true;
        }
        else {
            DeathParticles = true;
        }

        if (PlayerPrefs.HasKey(CFG_BLOOM)) {
            Bloom = (PlayerPrefs.GetInt(CFG_BLOOM) == 0) ? false : true;
        }
        else {
            Bloom = true;
        }

        if (PlayerPrefs.HasKey(CFG_CAMERASHAKE)) {
            CameraShake = (PlayerPrefs.GetInt(CFG_CAMERASHAKE) == 0) ? false : true;
        }
        else {
            CameraShake = true;
        }

        if (PlayerPrefs.HasKey(CFG_HEALTHBARS)) {
            HealthBars = (GameEnums.HPBarEnable)PlayerPrefs.GetInt(CFG_HEALTHBARS);
        }
        else {
            HealthBars = GameEnums.HPBarEnable.Full;
        }

        //Layers
        GroundMask = LayerMask.GetMask("Ground Enemies");
        AirMask = LayerMask.GetMask("Air Enemies");
        // GetMask ORs the layer bits, so BothMask is GroundMask | AirMask and BothMaskAbilities
        // adds the AbilityOnly bit.
        BothMask = LayerMask.GetMask("Ground Enemies", "Air Enemies");
        BothMaskAbilities = LayerMask.GetMask("Ground Enemies", "Air Enemies", "AbilityOnly");

        // The static filters are filled only here, so they hold default values until an instance
        // has run Start; useLayerMask must be true or Unity ignores the mask.
        GroundFilter = new ContactFilter2D();
        GroundFilter.layerMask = new LayerMask() { value = GroundMask };
        GroundFilter.useLayerMask = true;
        AirFilter = new ContactFilter2D();
        AirFilter.layerMask = new LayerMask() { value = AirMask };
        AirFilter.useLayerMask = true;
        BothFilter = new ContactFilter2D();
        BothFilter.layerMask = new LayerMask() { value = BothMask };
        BothFilter.useLayerMask = true;

        // In the editor, opening the Game scene directly starts an endless Normal game on the
        // Corner_Original layout with fixed modifiers, as if a menu had launched it.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
            if (SceneManager.GetActiveScene().name.Equals("Game")) {
                LoadLevel(
                    "Game",
                    GameMode.SP_Endless,
                    Difficulty.Normal,
                    1,
                    "Endless",
                    1.0f, 1.0f, 1.5f,
                    new Grid(LayoutUtility.GetLayout(Layouts.Corner_Original))
                    );
            }
        }
        // These handlers link scene loads and wave results to GameState; SceneLoadManager and
        // EnemyManager must already exist when Start runs.
        Singleton<SceneLoadManager>.Instance.OnSceneLoadComplete += HandleSceneWasLoaded;
        Singleton<EnemyManager>.Instance.OnAllWavesCleared += HandleAllWavesCleared;
        Singleton<EnemyManager>.Instance.OnWaveCleared += HandleWaveClear;
    }

    /// <summary>
    /// During play, health at or below zero ends the game as Over and raises Lose once, because
    /// GameState is no longer Playing on later frames. The player's Update still runs on the frame
    /// the loss is found.
    /// </summary>
    public void Update() {
        if (GameState == GameState.Playing) {
            if (CurrentPlayer.Health <= 0) {
                GameState = GameState.Over;
                if (OnGameEnded != null) {
                    OnGameEnded(GameEnds.Lose);
                }
            }
            CurrentPlayer.Update();
        }
    }

    /// <summary>
    /// Posts the current wave number to the leaderboard for the active difficulty, in endless mode
    /// only; Easy posts nothing.
    /// </summary>
    public void UpdateLeaderboardsForWaveClear() {
        if (GameProperties.GameMode == GameMode.SP_Endless) {
            switch (GameProperties.Difficulty) {
                case Difficulty.Easy:
                    break;
                case Difficulty.Normal:
                    Singleton<AchievementManager>.Instance.PostToLeaderboard(GameEnums.Leaderboards.EndlessModeWaveNormal, Singleton<EnemyManager>.Instance.CurrentWaveNumber);
                    break;
                case Difficulty.Hard:
                    Singleton<AchievementManager>.Instance.PostToLeaderboard(GameEnums.Leaderboards.EndlessModeWaveHard, Singleton<EnemyManager>.Instance.CurrentWaveNumber);
                    break;
                case Difficulty.Nightmare:
                    Singleton<AchievementManager>.Instance.PostToLeaderboard(GameEnums.Leaderboards.EndlessModeWaveNightmare, Singleton<EnemyManager>.Instance.CurrentWaveNumber);
                    break;
            }
        }
    }

    /// <summary>
    /// Works once per loaded game: CanShowAd is cleared here and set again only in
    /// CleanupBeforeLoad. Health becomes 30 minus five times the difficulty's integer value, e.g.
    /// 20 when that value is 2, and play resumes at time scale 1 without changing _timeScale.
    /// </summary>
    public void ForceNextWave() {
        if (CanShowAd) {
            CurrentPlayer.Health = 30 - ((int)Singleton<GDGameManager>.Instance.GameProperties.Difficulty * 5);
            GameState = GameState.Playing;
            Time.timeScale = 1;
            CanShowAd = false;
            if (OnGameContinued != null) {
                OnGameContinued();
            }
        }
    }

    /// <summary>
    /// Toggles only between Playing and Paused; in None or Over it does nothing. Unpausing restores
    /// _timeScale, the last value given to SetTimeScale, rather than 1, so a sped-up game stays
    /// sped up. Pausing sets the scale to 0 and lets the device sleep again.
    /// </summary>
    public void PauseUnpause() {
        if (GameState == GameState.Paused) {
            GameState = GameState.Playing;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            Time.timeScale = _timeScale;
            if (OnGameUnpaused != null) {
                OnGameUnpaused();
            }
        }
        else if (GameState == GameState.Playing) {
            GameState = GameState.Paused;
            Screen.sleepTimeout = SleepTimeout.SystemSetting; // indicate no longer playing so the device can go to sleep if the player has not done anything in a while
            Time.timeScale = 0;
            if (OnGamePaused != null) {
                OnGamePaused();
            }
        }
    }

    /// <summary>
    /// Stores the scale so that PauseUnpause can restore it after a pause.
    /// </summary>
    public void SetTimeScale(float scale) {
        _timeScale = scale;
        Time.timeScale = scale;
    }

    /// <summary>
    /// Leaving a game that is not the main menu counts as a Quit for listeners. The event fires
    /// before cleanup, so handlers can still read GameProperties before it is set to null.
    /// </summary>
    public void LoadScene(string scene) {

        // handle currently active game, which if switching currently set to game over with everything lost
        if (GameProperties != null && GameProperties.GameMode != GameMode.MainMenu && OnGameEnded != null) {
            OnGameEnded(GameEnds.Quit);
        }
        ResearchManager.SelectedNode = null;
        CleanupBeforeLoad();

        StartCoroutine(Singleton<SceneLoadManager>.Instance.LoadScene(scene, false));
    }

    public void UnloadScene(string scene) {
        StartCoroutine(Singleton<SceneLoadManager>.Instance.UnloadScene(scene));
    }

    /// <summary>
    /// Arguments are evaluated before LoadLevel runs, so the current properties and the grid's
    /// layout and colours are copied into a new Grid before CleanupBeforeLoad sets them to null.
    /// </summary>
    public void ReloadLevel() {
        LoadLevel(
            "Game",
            GameProperties.GameMode,
            GameProperties.Difficulty,
            GameProperties.ResearchModifier,
            GameProperties.BaseSeed,
            GameProperties.PointModifier,
            GameProperties.DifficultyModifier,
            GameProperties.FlyingBias,
            new Grid(LayoutUtility.GetLayout(CurrentGrid.Layout.Type),
            CurrentGrid.Color1, CurrentGrid.Color2, CurrentGrid.Color3)
            );
    }

    public void LoadLevel(string scene, GameMode mode, Difficulty difficulty, float researchModifier, string baseSeed, float pointModifier, float difficultyModifier, float flyingBias, Grid grid) {

        // handle currently active game, which if switching currently set to game over with everything lost
        if (GameProperties != null && GameProperties.GameMode != GameMode.MainMenu && OnGameEnded != null) {
            OnGameEnded(GameEnds.Quit);
        }
        ResearchManager.SelectedNode = null;
        CleanupBeforeLoad();

        // These assignments must come after CleanupBeforeLoad, which sets CurrentGrid and
        // GameProperties to null; made earlier, they would be lost.
        CurrentGrid = grid;
        SetGameOptions(mode, difficulty, researchModifier, baseSeed, pointModifier, difficultyModifier, flyingBias);
        StartCoroutine(Singleton<SceneLoadManager>.Instance.LoadScene(scene, true));
    }

    /// <summary>
    /// A win sets GameState to Paused rather than Over, then raises Win.
    /// </summary>
    private void HandleAllWavesCleared() {
        GameState = GameState.Paused;
        if (OnGameEnded != null) {
            OnGameEnded(GameEnds.Win);
        }
    }

    private void HandleWaveClear(int number) {
        if (GameProperties.GameMode == GameMode.SP_Endless) {
            // Research is the difficulty's integer value plus the wave number divided by four with
            // integer division: wave 10 at a difficulty valued 1 gives 1 + 2 = 3. The effect
            // strength is the returned amount divided by four, so amounts below 4 give 0.
            int research = CurrentPlayer.AddResearch(((int)GameProperties.Difficulty) + Singleton<EnemyManager>.Instance.CurrentWaveNumber / 4, false);
            Camera.main.GetComponent<CameraUtilities>().PlayResearchEffect(research / 4);
            UpdateLeaderboardsForWaveClear();
        }
    }

    /// <summary>
    /// Only a game-scene load starts play; OnGameStarted receives the GameProperties that LoadLevel
    /// set.
    /// </summary>
    private void HandleSceneWasLoaded(bool isGameScene) {
        if (isGameScene) {
            GameState = GameState.Playing;
            if (OnGameStarted != null) {
                OnGameStarted(GameProperties);
            }
        }
    }

    /// <summary>
    /// A difficulty not listed leaves GameProperties unchanged, and after CleanupBeforeLoad that
    /// means null.
    /// </summary>
    private void SetGameOptions(GameMode mode, Difficulty difficulty, float researchModifier, string baseSeed, float pointModifier, float difficultyModifier, float flyingBias) {
        switch (difficulty) {
            case Difficulty.Easy:
                GameProperties = GetEasySettings(mode, researchModifier, baseSeed, pointModifier, difficultyModifier, flyingBias);
                break;
            case Difficulty.Normal:
                GameProperties = GetNormalSettings(mode, researchModifier, baseSeed, pointModifier, difficultyModifier, flyingBias);
                break;
            case Difficulty.Hard:
                GameProperties = GetHardSettings(mode, researchModifier, baseSeed, pointModifier, difficultyModifier, flyingBias);
                break;
            case Difficulty.Nightmare:
                GameProperties = GetNightmareSettings(mode, researchModifier, baseSeed, pointModifier, difficultyModifier, flyingBias);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sets state and time scale directly, raising neither OnGamePaused nor OnGameUnpaused. Because
    /// SetTimeScale also stores the scale, closing resets the value that unpausing restores to 1.
    /// </summary>
    public void NewInfoOpened() {
        Singleton<GDGameManager>.Instance.SetTimeScale(0);
        Singleton<GDGameManager>.Instance.GameState = GameState.Paused;
    }

    public void NewInfoClosed() {
        Singleton<GDGameManager>.Instance.GameState = GameState.Playing;
        Singleton<GDGameManager>.Instance.SetTimeScale(1);
    }

    /// <summary>
    /// Needs GameProperties and CurrentGrid from LoadLevel. The grid is generated before
    /// AStarPathFinder builds its map from it, and the generator is kept so CleanupBeforeLoad can
    /// destroy it.
    /// </summary>
    public void InitializeGame() {
        CurrentPlayer.InstantiateGamePlayer(GameProperties.PlayerData);
        Singleton<EnemyManager>.Instance.Reset();
        GridGenerator = new GridGenerator();
        GridGenerator.Generate(CurrentGrid);

        AStarPathFinder.GenerateMap(CurrentGrid);
        TowerUtilities.Initialize(true);
        ProjectileUtilities.Initialize();
    }

    /// <summary>
    /// The four presets differ only in the difficulty tag and the first three PlayerProperties
    /// arguments, which fall from Easy to Nightmare; the fourth stays 100.
    /// </summary>
    public GameProperties GetEasySettings(GameMode mode, float researchModifier, string baseSeed, float pointModifier, float difficultyModifier, float flyingBias) {
        var properties = new PlayerProperties(
            125,
            3000,
            100,
            100
        );
        return new GameProperties(mode, Difficulty.Easy, researchModifier, baseSeed, pointModifier, difficultyModifier, flyingBias, properties);
    }

    public GameProperties GetNormalSettings(GameMode mode, float researchModifier, string baseSeed, float pointModifier, float difficultyModifier, float flyingBias) {
        var properties = new PlayerProperties(
            100,
            2500,
            50,
            100
        );
        return new GameProperties(mode, Difficulty.Normal, researchModifier, baseSeed, pointModifier, difficultyModifier, flyingBias, properties);
    }

    public GameProperties GetHardSettings(GameMode mode, float researchModifier, string baseSeed, float pointModifier, float difficultyModifier, float flyingBias) {
        var properties = new PlayerProperties(
            75,
            2250,
            25,
            100
        );
        return new GameProperties(mode, Difficulty.Hard, researchModifier, baseSeed, pointModifier, difficultyModifier, flyingBias, properties);
    }

    public GameProperties GetNightmareSettings(GameMode mode, float researchModifier, string baseSeed, float pointModifier, float difficultyModifier, float flyingBias) {
        var properties = new PlayerProperties(
            50,
            2000,
            0,
            100
        );
        return new GameProperties(mode, Difficulty.Nightmare, researchModifier, baseSeed, pointModifier, difficultyModifier, flyingBias, properties);
    }

    /// <summary>
    /// The generator is destroyed before its reference is dropped and pooled objects are reset.
    /// Time scale returns to 1 in both the stored and the live value, and CanShowAd is re-armed for
    /// the next game.
    /// </summary>
    private void CleanupBeforeLoad() {
        FreezeRotations = false;
        if (GridGenerator != null) {
            GridGenerator.Destroy();
        }
        Singleton<PoolManager>.Instance.Reset();
        GridGenerator = null;
        CurrentGrid = null;
        GameState = GameState.None;
        _timeScale = 1;
        Time.timeScale = 1;
        CurrentPlayer.Reset();
        GameProperties = null;
        CanShowAd = true;
    }

    /// <summary>
    /// Shared static filters, filled in Start from the ground, air and combined masks.
    /// </summary>
    public static ContactFilter2D GroundFilter;
    public static ContactFilter2D AirFilter;
    public static ContactFilter2D BothFilter;
}
