/*
 * Runs the enemy side of a match. When the game starts, it maps which player-core tiles each enemy
 * spawn core can reach and builds every core's spawn queue for the next wave from a hashed seed. A
 * coroutine then ticks at most about sixty times a second on time gathered by Update, which only
 * counts while the game is playing. Each tick counts down to the next wave, releases queued
 * enemies whose time has come, updates live waves and special enemies, and raises events as waves
 * start, clear and finish. Cores must be registered before the game-start event so they get queues
 * and map entries. EnemyWaveData turns one queued entry into a pooled enemy, which may get a
 * shield.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;
using TMPro;
using System.Linq;
using xxHashSharp;

/// <summary>
/// Scene-wide manager reached through Instance; Awake hooks it to game and scene events, and Reset
/// returns the per-match state to its starting values.
/// </summary>
public class EnemyManager : Singleton<EnemyManager>
{
    #region Protected Variables
    protected EnemyManager() { } // guarantee this will be always a singleton only - can't use the constructor!
    #endregion

    #region Delegates and Events
    public delegate void AllWavesCleared();

    public delegate void NewEnemySpawned(GameEnums.Enemies enemy);

    public delegate void WaveCleared(int waveNumber);

    /// <summary>
    /// remainingTime is the fraction, 0 to 1, of the countdown that StartNextWave cut short; it is
    /// 0 when the countdown simply ran out.
    /// </summary>
    public delegate void WaveStarted(float remainingTime);

    public event WaveStarted OnWaveStarted;

    public event WaveCleared OnWaveCleared;

    public event AllWavesCleared OnAllWavesCleared;

    public event NewEnemySpawned OnNewEnemySpawned;
    #endregion

    #region Private Constants

    private const float ZERO_FLOAT = 0.0f;
    #endregion

    #region Private Variables
    /// <summary>
    /// In missions these are deep copies of the level data, otherwise fresh objects; the same pair
    /// is handed to WaveGenerator for every wave of the match.
    /// </summary>
    private WaveEnabler _currentWaveEnabler;
    private WaveConstraints _currentWaveConstraints;
    /// <summary>
    /// Fraction of the countdown skipped by StartNextWave, held until the next wave start passes it
    /// to OnWaveStarted.
    /// </summary>
    private float _remainingTime = 0.0f;

    // Cores
    private List<EnemyCore> _cores = new List<EnemyCore>();
    /// <summary>
    /// Number of registered cores; RegisterCore returns it after incrementing, so the first core
    /// gets 1.
    /// </summary>
    private int _coreIndex;

    // Targets
    private List<Tile> _targets = new List<Tile>();
    /// <summary>
    /// Last depth handed out by ZSort.
    /// </summary>
    private float _zSort = 0.0f;
    #endregion

    #region Public Variables
    // Waves
    // Wave #
    public int CurrentWaveNumber { get; private set; }

    /// <summary>
    /// Mission wave count from the level data, or int.MaxValue in other modes, so in practice the
    /// final-wave state is never reached there.
    /// </summary>
    public int TotalWaveCount { get; private set; }

    // Timers
    public WaveState WaveState { get; private set; }

    // time before we actually dispatch the next wave
    public float TimeUntilNextWave { get; private set; }

    // How much time from 'default' until next wave
    public float TimeBetweenWaves { get; private set; }

    public float TimeDelayAfterSpawn { get; private set; }

    // How long to take between spawn calls
    public float DelayAfterSpawn { get; private set; }

    // How many enemies we've killed for the leaderboard
    public int EnemiesKilled { get; set; }

    /// <summary>
    /// Seconds since the current wave began spawning, compared with each queued entry's own
    /// SpawnTimer; it is reset to zero before the next wave is generated.
    /// </summary>
    public float SpawnTimer { get; private set; }
    #endregion

    #region Inspector Variables
    private Canvas HealthBars;
    public GameObject BasicHealthBars;
    public GameObject SpecialHealthBars;
    public GameObject BossHealthBars;
    #endregion

    #region Properties
    public List<EnemyCore> Cores => _cores;

    //  Access to active enemies
    public Wave ActiveWave { get; private set; }

    public List<Wave> ActiveWaves => _activeWaves;

    public List<EnemyBase> SpecialEnemies => _specialEnemies;

    // @formatter:off - allows properties on 1 line for readability
    private List<Wave> _activeWaves = new List<Wave>();
    private List<EnemyBase> _specialEnemies = new List<EnemyBase>();
    /// <summary>
    /// Maps the tile under each enemy core to the player-core tiles A* found reachable from it;
    /// SpawnUpdate looks up a spawning core's tile here and picks a random target from its list.
    /// </summary>
    public Dictionary<Tile, List<Tile>> CoreMap = new Dictionary<Tile, List<Tile>>();

    //  Access to queued enemies
    private Dictionary<EnemyCore, Queue<EnemyWaveData>> _wavesToSpawn = new Dictionary<EnemyCore, Queue<EnemyWaveData>>();
    /// <summary>
    /// Each registered core's pending spawns; the value is null from RegisterCore until
    /// GenerateNextWave fills it, and entries leave only from the front.
    /// </summary>
    private Dictionary<EnemyCore, Queue<EnemyWaveData>> WavesToSpawn => _wavesToSpawn;
    /// <summary>
    /// Each read advances by 0.001 and returns the new value, so every spawned enemy gets a
    /// slightly different z: three reads after a reset give 0.001, 0.002 and 0.003. Past 1000 it
    /// wraps back to 0.
    /// </summary>
    public float ZSort
    {
        get
        {
            _zSort += 0.001f;
            if (_zSort > 1000.0f)
            {
                _zSort = 0.0f;
            }

            return _zSort;
        }
    }
    // @formatter:on
    #endregion

    #region Private Methods
    // Called 3rd
    public void Awake()
    {
        // Subscribes to the six game and scene events handled below.
        RegisterEvents();
    }

    /// <summary>
    /// Builds the canvas only when none exists, so repeated calls do nothing; when it does build,
    /// it replaces the three group fields with fresh child objects.
    /// </summary>
    public void InitHealthBars()
    {
        if (HealthBars == null)
        {
            var canvasObj = new GameObject("HealthBarCanvas");
            // Layer 5 is Unity's built-in UI layer.
            canvasObj.layer = 5;
            HealthBars = canvasObj.AddComponent<Canvas>();
            HealthBars.renderMode = RenderMode.WorldSpace;
            HealthBars.sortingLayerName = "BackUI";
            canvasObj.transform.SetParent(transform);

            BasicHealthBars = new GameObject("BasicHealthBars");
            BasicHealthBars.transform.SetParent(HealthBars.transform);
            SpecialHealthBars = new GameObject("SpecialHealthBars");
            SpecialHealthBars.transform.SetParent(HealthBars.transform);
            BossHealthBars = new GameObject("BossHealthBars");
            BossHealthBars.transform.SetParent(HealthBars.transform);
        }
    }

    /// <summary>
    /// Builds the canvas first so the groups exist. For example, SpecialAndBosses hides the basic
    /// group and shows the other two, and any value not matched below hides all three.
    /// </summary>
    public void RefreshHealthBars(GameEnums.HPBarEnable setting)
    {
        InitHealthBars();

        if (setting == GameEnums.HPBarEnable.Full)
        {
            BasicHealthBars.SetActiveWithCheck(true);
            SpecialHealthBars.SetActiveWithCheck(true);
            BossHealthBars.SetActiveWithCheck(true);
        }
        else if (setting == GameEnums.HPBarEnable.SpecialAndBosses)
        {
            BasicHealthBars.SetActiveWithCheck(false);
            SpecialHealthBars.SetActiveWithCheck(true);
            BossHealthBars.SetActiveWithCheck(true);
        }
        else if (setting == GameEnums.HPBarEnable.BossesOnly)
        {
            BasicHealthBars.SetActiveWithCheck(false);
            SpecialHealthBars.SetActiveWithCheck(false);
            BossHealthBars.SetActiveWithCheck(true);
        }
        else
        {
            BasicHealthBars.SetActiveWithCheck(false);
            SpecialHealthBars.SetActiveWithCheck(false);
            BossHealthBars.SetActiveWithCheck(false);
        }
    }

    private void HandleGamePaused()
    {
        // Spawn indicators on every enemy core stay hidden while paused.
        EnableDisableCoreIndicators(false);
    }

    private void HandleGameUnpaused()
    {
        // Uses the same fewer-than-two-waves test that UpdateRoutine applies during the countdown.
        if (ActiveWaves.Count() < 2)
        {
            EnableDisableCoreIndicators(true);
        }
    }

    /// <summary>
    /// Null entries are skipped, so a destroyed core left in the list does not stop the others from
    /// updating.
    /// </summary>
    private void EnableDisableCoreIndicators(bool state)
    {
        if (Cores != null)
        {
            for (int i = 0; i < Cores.Count; i++)
            {
                if (Cores[i] != null)
                {
                    Cores[i].SpawnIndicator.gameObject.SetActiveWithCheck(state);
                }
            }
        }
    }

    private void RegisterEvents()
    {
        GDGameManager.Instance.OnGameStarted += HandleGameStarted;
        GDGameManager.Instance.OnGameEnded += HandleGameEnded;
        GDGameManager.Instance.OnGameContinued += HandleGameContinued;
        GDGameManager.Instance.OnGamePaused += HandleGamePaused;
        GDGameManager.Instance.OnGameUnpaused += HandleGameUnpaused;
        SceneLoadManager.Instance.OnSceneLoadComplete += HandleSceneChangeEnd;
    }

    private void UnregisterEvents()
    {
        GDGameManager.Instance.OnGameStarted -= HandleGameStarted;
        GDGameManager.Instance.OnGameEnded -= HandleGameEnded;
        GDGameManager.Instance.OnGameContinued -= HandleGameContinued;
        GDGameManager.Instance.OnGamePaused -= HandleGamePaused;
        GDGameManager.Instance.OnGameUnpaused -= HandleGameUnpaused;
        SceneLoadManager.Instance.OnSceneLoadComplete -= HandleSceneChangeEnd;
    }

    // Event Handlers
    private void HandleGameStarted(GameProperties gameProperties)
    {
        // Targets are the grid tiles under the player's cores; they must be set before
        // InitializeCoreMap, which tests paths to them.
        _targets = CurrentPlayer.Cores.Select(x => GDGameManager.Instance.CurrentGrid.FindTile(x.transform.position)).ToList();

        InitializeCoreMap();

        // Initialize our next wave timers
        TimeBetweenWaves = 40 - (5 * (int)gameProperties.Difficulty);
        TimeUntilNextWave = TimeBetweenWaves;

        // Initialze our Wave generation
        if (gameProperties.GameMode == GameMode.SP_Mission)
        {
            TotalWaveCount = CampaignManager.SelectedLevelData.NumberOfWaves;
            //	we have to deep copy here because DisableRangedEnemies() modifies the data, which we don't want
            // otherwise if user doesn't manually view stat sheet, this will be cloned wave enabler and it will
            // automatically disable ranged enemies, which we don't want because we just unlocked a new enemy type
            _currentWaveEnabler = CampaignManager.SelectedLevelData.Enabler.DeepCopy();
            _currentWaveConstraints = CampaignManager.SelectedLevelData.Constraints.DeepCopy();
        }
        else
        {
            TotalWaveCount = int.MaxValue;
            _currentWaveEnabler = new WaveEnabler();
            _currentWaveConstraints = new WaveConstraints();
        }
        
        // Init these on start
        EnemyPawn.Init();

        EnemyArmoredPawn.Init();
        EnemyRunner.Init();
        EnemyTank.Init();
        EnemyBoss.Init();
        EnemyFrostBoss.Init();
        EnemyMagnetron.Init();
        EnemyPawnFlier.Init();
        EnemyFastFlier.Init();
        EnemyToughFlier.Init();
        EnemySapper.Init();
        EnemyBossFlier.Init();

        // Wave 1's queues are built before the loop starts, so the first spawning tick finds them
        // filled.
        GenerateNextWave();

        // The loop runs until StopAllCoroutines in HandleGameEnded; HandleGameContinued starts a
        // new loop that carries on with the existing state.
        StartCoroutine(UpdateRoutine());
    }

    private void HandleGameContinued()
    {
        StartCoroutine(UpdateRoutine());
    }

    private void HandleGameEnded(GameEnds gameEnd)
    {
        StopAllCoroutines();    // so we don't spawn new enemies or update while we're supposed to be done
        EnableDisableCoreIndicators(false);

        CurrentPlayer.SavePlayerData();           // always save our player data

        // Submits the kill count before achievements are saved; the count is reset to zero inside.
        UpdateEnemiesKilledLeaderboard();
        Singleton<AchievementManager>.Instance.SaveAchievements();
    }

    /// <summary>
    /// Submits scores to our enemies killed leaderboards based on our current difficulty and resets the EnemiesKilled variable
    /// </summary>
    public void UpdateEnemiesKilledLeaderboard()
    {
        // If any of these managers is missing, nothing is submitted, but EnemiesKilled is still
        // reset below.
        if (GDGameManager.Instance != null && GDGameManager.Instance.GameProperties != null && AchievementManager.Instance != null)
        {
            if (GDGameManager.Instance.GameProperties.Difficulty == Difficulty.Normal)
            {
                AchievementManager.Instance.IncrementLeaderboard(GameEnums.Leaderboards.EnemiesDestroyedNormal, EnemiesKilled);
            }
            else if (GDGameManager.Instance.GameProperties.Difficulty == Difficulty.Hard)
            {
                AchievementManager.Instance.IncrementLeaderboard(GameEnums.Leaderboards.EnemiesDestroyedHard, EnemiesKilled);
            }
            else if (GDGameManager.Instance.GameProperties.Difficulty == Difficulty.Nightmare)
            {
                AchievementManager.Instance.IncrementLeaderboard(GameEnums.Leaderboards.EnemiesDestroyedNightmare, EnemiesKilled);
            }

            // easy mode is null and void for enemies killed leaderboards
        }

        EnemiesKilled = 0;
    }

    private void HandleSceneChangeEnd(bool gameScene)
    {
        // Expects a canvas from an earlier RefreshHealthBars; it is destroyed and rebuilt so the
        // new scene gets one at the current health-bar setting.
        Destroy(HealthBars.gameObject);
        HealthBars = null;

        RefreshHealthBars(GDGameManager.Instance.HealthBars);
        
        if (gameScene == true)
        {
            // Takes one instance of each enemy kind and returns it at once, so every kind has gone
            // through the pool before play; the keys follow the same "Enemies/" plus enum-name
            // form that SpawnEnemy builds.
            PoolManager.Instance.GetPooledObject("Enemies/Pawn").Return();
            PoolManager.Instance.GetPooledObject("Enemies/ArmoredPawn").Return();
            PoolManager.Instance.GetPooledObject("Enemies/Runner").Return();
            PoolManager.Instance.GetPooledObject("Enemies/Tank").Return();
            PoolManager.Instance.GetPooledObject("Enemies/Boss").Return();
            PoolManager.Instance.GetPooledObject("Enemies/PawnFlier").Return();
            PoolManager.Instance.GetPooledObject("Enemies/FastFlier").Return();
            PoolManager.Instance.GetPooledObject("Enemies/ToughFlier").Return();
            PoolManager.Instance.GetPooledObject("Enemies/BossFlier").Return();
            PoolManager.Instance.GetPooledObject("Enemies/Sapper").Return();
            PoolManager.Instance.GetPooledObject("Enemies/FrostBoss").Return();
            PoolManager.Instance.GetPooledObject("Enemies/Magnetron").Return();
        }
    }

    // Start Private Methods
    private void GenerateNextWave()
    {
        // Incrementing first means stats, seeds and custom data all use the new wave's number;
        // once a wave finishes spawning, the counter is already one ahead of the wave still on
        // screen.
        CurrentWaveNumber++;
        EnemyPawn.MutateStats(CurrentWaveNumber);
        EnemyArmoredPawn.MutateStats(CurrentWaveNumber);
        EnemyRunner.MutateStats(CurrentWaveNumber);
        EnemyTank.MutateStats(CurrentWaveNumber);
        EnemyBoss.MutateStats(CurrentWaveNumber);
        EnemyFrostBoss.MutateStats(CurrentWaveNumber);
        EnemyMagnetron.MutateStats(CurrentWaveNumber);
        EnemyPawnFlier.MutateStats(CurrentWaveNumber);
        EnemyFastFlier.MutateStats(CurrentWaveNumber);
        EnemyToughFlier.MutateStats(CurrentWaveNumber);
        EnemySapper.MutateStats(CurrentWaveNumber);
        EnemyBossFlier.MutateStats(CurrentWaveNumber);

        // Reaching wave 50 in endless mode unlocks the wave-master achievement for the current
        // difficulty, with a separate one for each of Easy to Nightmare.
        if (GDGameManager.Instance.GameProperties.GameMode == GameMode.SP_Endless && CurrentWaveNumber == 50)
        {
            if (GDGameManager.Instance.GameProperties.Difficulty == Difficulty.Easy)
            {
                Singleton<AchievementManager>.Instance.UnlockAchievement(GameEnums.Achievements.WaveMasterEasy);
            }
            else if (GDGameManager.Instance.GameProperties.Difficulty == Difficulty.Normal)
            {
                Singleton<AchievementManager>.Instance.UnlockAchievement(GameEnums.Achievements.WaveMasterNormal);
            }
            else if (GDGameManager.Instance.GameProperties.Difficulty == Difficulty.Hard)
            {
                Singleton<AchievementManager>.Instance.UnlockAchievement(GameEnums.Achievements.WaveMasterHard);
            }
            else if (GDGameManager.Instance.GameProperties.Difficulty == Difficulty.Nightmare)
            {
                Singleton<AchievementManager>.Instance.UnlockAchievement(GameEnums.Achievements.WaveMasterNightmare);
            }
        }

        for (var i = 0; i < Cores.Count; i++)
        {
            // Each core gets its own seed: the base seed, wave number and core index joined as
            // text and hashed with xxHash. For wave 3 and core 1 the text is the base seed
            // followed by "31". WaveGenerator is reseeded right before each core's wave.
            var byteArray = System.Text.Encoding.UTF8.GetBytes(GDGameManager.Instance.GameProperties.BaseSeed + CurrentWaveNumber + i);
            uint hash = xxHash.CalculateHash(byteArray);
            WaveGenerator.Init((int)hash);
            _wavesToSpawn[Cores[i]] = WaveGenerator.GenerateWave(CurrentWaveNumber, (int)GDGameManager.Instance.GameProperties.Difficulty, _currentWaveEnabler, _currentWaveConstraints, 
                GDGameManager.Instance.GameProperties.PointModifier, GDGameManager.Instance.GameProperties.FlyingBias);
        }

        // In missions, a hand-made entry for this wave number is appended after the generated
        // entries of one randomly chosen core, so it leaves only after the entries ahead of it and
        // once SpawnTimer passes its own time. The music fade starts when it is queued.
        if (GDGameManager.Instance.GameProperties.GameMode == GameMode.SP_Mission && CampaignManager.SelectedLevelData.CustomWaveData != null
            && CampaignManager.SelectedLevelData.CustomWaveData.ContainsKey(CurrentWaveNumber))
        {
            var customWaveData = CampaignManager.SelectedLevelData.CustomWaveData[CurrentWaveNumber];
            var target = Cores[UnityEngine.Random.Range(0, Cores.Count)];

            WavesToSpawn[target].Enqueue(customWaveData);
            Singleton<SoundManager>.Instance.FadeOut();
        }
    }

    /// <remarks>COROUTINE</remarks>
    //  Main update loop for the game
    private IEnumerator UpdateRoutine()
    {
        // Waits for the end of the first frame before showing spawn indicators and entering the
        // loop.
        yield return new WaitForEndOfFrame();
        EnableDisableCoreIndicators(true);
        while (true)
        {
            // Wait for the next wave
            if (WaveState == WaveState.Timing && ActiveWaves.Count < 2)
            {
                //  'Counts down' time until next wave early so the 'last enemy' on a wave doesn't extend the wave time
                TimeUntilNextWave -= _deltaTime;
            }

            // Start spawning new critters
            if (TimeUntilNextWave <= 0.0f)
            {
                // A wave starts once the countdown is zero or below. While the state is None the
                // countdown does not run, so a wave then starts only when StartNextWave zeroes the
                // timer.
                WaveState = WaveState.Spawning;
                // The new wave takes the number GenerateNextWave already set, and SpawnUpdate adds
                // spawned enemies to it through ActiveWave.
                ActiveWave = new Wave(CurrentWaveNumber);
                ActiveWaves.Add(ActiveWave);
                //  Add one - second so this timer doesn't count during spawn
                TimeUntilNextWave = TimeBetweenWaves + 1;

                // _remainingTime is cleared only when a listener has received it.
                if (OnWaveStarted != null)
                {
                    OnWaveStarted(_remainingTime);
                    _remainingTime = 0.0f;
                }

                // Indicators stay hidden during spawning and come back in Timing.
                EnableDisableCoreIndicators(false);
            }

            if (WaveState != WaveState.None)
            {
                // Nothing moves or spawns until a wave has started.
                UpdateEnemies();
                SpawnUpdate();
            }

            // Stop spawning new critters, but continue to move and update active ones
            if (WaveState == WaveState.Timing)
            {
                // CurrentWaveNumber already names the upcoming wave here, so indicators show only
                // while waves remain and fewer than two waves are alive.
                if (CurrentWaveNumber <= TotalWaveCount)
                {
                    if (ActiveWaves.Count < 2)
                    {
                        EnableDisableCoreIndicators(true);
                    }
                }
            }
            else if(WaveState == WaveState.FinalWave)
            {
                // The last mission wave is over once UpdateEnemies has dropped every cleared wave
                // from the list; special enemies are not part of this check.
                if (ActiveWaves.Count == 0)
                {
                    if (OnAllWavesCleared != null)
                    {
                        OnAllWavesCleared();
                    }                
                }
            }

            // Time gathered by Update is used up each tick, and it only grows while playing, so
            // pauses freeze movement, spawning and the countdown. Movement uses the real elapsed
            // time, so a slow frame gives a larger step rather than a slower game.
            _deltaTime = 0f;
            yield return new WaitForSeconds(0.016666668f);
        }
    }

    private void UpdateEnemies()
    {
        //  Update our active wave
        var remainingWaves = new List<Wave>(ActiveWaves.Count);

        // The wave still spawning is always kept, whatever IsClear reports; other waves are
        // dropped once clear.
        for (int i = 0; i < ActiveWaves.Count; i++)
        {
            ActiveWaves[i].UpdateEnemies(_deltaTime);

            // if wave is still spawning, add it - otherwise we know it's done/cleared
            if (WaveState == WaveState.Spawning && ActiveWave.Number == ActiveWaves[i].Number)
            {
                remainingWaves.Add(ActiveWaves[i]);
            }
            else
            {
                // A cleared wave is dropped even when no OnWaveCleared listener exists. In a
                // mission at or past its last wave, continue skips only the event, since a cleared
                // wave is never added back.
                if (ActiveWaves[i].IsClear)
                {
                    if (OnWaveCleared != null)
                    {
                        //  Don't trigger the final wave UI
                        if (Singleton<GDGameManager>.Instance.GameProperties.GameMode == GameMode.SP_Mission && CurrentWaveNumber >= TotalWaveCount)
                            continue;

                        OnWaveCleared(ActiveWaves[i].Number);
                    }
                }
                else
                {

                    remainingWaves.Add(ActiveWaves[i]);
                }
            }
        }

        _activeWaves = remainingWaves;
        // Cleared only after every wave has updated, so each wave sees the flag for one full tick.
        AStarPathFinder.IsDirty = false;

        //  Update our active special enemies
        var remainingSpecialEnemies = new List<EnemyBase>(_specialEnemies.Count);
        // Special enemies live outside waves and never delay a wave's clearing; dead ones are
        // disabled and dropped, and live ones are updated.
        for (int j = 0; j < _specialEnemies.Count; j++)
        {
            if (_specialEnemies[j].IsDead)
            {
                _specialEnemies[j].Disable();
            }
            else
            {
                remainingSpecialEnemies.Add(_specialEnemies[j]);
                _specialEnemies[j].UpdateEnemy(_deltaTime);
            }
        }

        _specialEnemies = remainingSpecialEnemies;
    }

    private void SpawnUpdate()
    {
        if (WaveState == WaveState.Spawning)
        {
            //  Timer for seeing if we should spawn new critters
            SpawnTimer += _deltaTime;

            // At most one entry leaves each core's queue per tick, even when several are due.
            // Example: entries at 0.5 and 0.6 with SpawnTimer jumping to 0.7 leave on two
            // successive ticks.
            foreach (var wave in WavesToSpawn)
            {
                if (wave.Value != null && wave.Value.Count != 0)
                {
                    if (wave.Value.Peek().SpawnTimer <= SpawnTimer)
                    {
                        var enemyInfo = wave.Value.Dequeue();
                        // The core's tile must be a CoreMap key, which holds when the core was
                        // registered before game start. The enemy starts at the core's position
                        // and heads for a random reachable player-core tile.
                        var startTile = GDGameManager.Instance.CurrentGrid.FindTile(wave.Key.transform.position);
                        var enemyRef = enemyInfo.SpawnEnemy(CoreMap[startTile][Random.Range(0, CoreMap[startTile].Count)], wave.Key.transform.position);

                        if (OnNewEnemySpawned != null)
                        {
                            // The event fires only for enemies the player record reports as new,
                            // and that check is made only when a listener exists.
                            if (CurrentPlayer.NewEnemy(enemyRef.EnemyType))
                                OnNewEnemySpawned(enemyRef.EnemyType);
                        }

                        // Sappers go to the special list instead of the wave.
                        if (enemyRef.EnemyType == GameEnums.Enemies.Sapper)
                        {
                            SpecialEnemies.Add(enemyRef);
                        }
                        else
                        {
                            ActiveWave.AddEnemy(enemyRef);
                        }
                    }
                }
            }

            // Spawning ends once every queue is empty. At TotalWaveCount the state becomes
            // FinalWave; otherwise SpawnTimer restarts and the next wave's queues are built now,
            // while the countdown runs.
            if (WavesToSpawn.Count == 0 || !WavesToSpawn.Any(x => x.Value.Count != 0))
            {
                WaveState = WaveState.Timing;

                if (CurrentWaveNumber == TotalWaveCount)
                {
                    WaveState = WaveState.FinalWave;
                }
                else
                {
                    SpawnTimer = 0.0f;
                    GenerateNextWave();
                }
            }
        }
    }
    // End Private Methods

    #endregion

    #region Public Methods
    public void StartNextWave()
    {
        // Example: with 15 of 30 seconds left, the stored fraction is 0.5; the zeroed timer then
        // starts the wave on UpdateRoutine's next tick.
        _remainingTime = Mathf.Clamp(TimeUntilNextWave / TimeBetweenWaves, ZERO_FLOAT, 1.0f);
        TimeUntilNextWave = 0;
    }

    public void EnableSpawning()
    {
        // Switches straight to spawning without creating a Wave or touching the countdown.
        WaveState = WaveState.Spawning;
    }

    public int RegisterCore(EnemyCore core)
    {
        // A core registered before game start gets a CoreMap entry, and its null queue is filled
        // by GenerateNextWave. Adding the same core twice makes Dictionary.Add throw.
        Cores.Add(core);
        _coreIndex++;
        WavesToSpawn.Add(core, null);

        return _coreIndex;
    }

    public int GetTotalEnemies(Planets planet, int level)
    {
        // level counts from 1, so level 1 reads Levels[0].
        var levelIndex = level - 1;

        int enemyCount = 0;

        // One copy of the constraints is reused for every wave in the loop, so any change
        // GenerateWave makes to it carries into later waves while the stored level data stays
        // untouched.
        WaveConstraints constraints = CampaignManager.PlanetCollection[planet].Levels[levelIndex].Constraints.DeepCopy();

        for (int i = 1; i <= CampaignManager.PlanetCollection[planet].Levels[levelIndex].NumberOfWaves; i++)
        {
            // The seed text joins the planet name, level and wave number, so level 2 wave 7 gives
            // the planet name followed by "27"; the result is for
            // CampaignManager.SelectedDifficulty.
            var byteArray = System.Text.Encoding.UTF8.GetBytes(planet.ToString() + level + i);
            uint hash = xxHash.CalculateHash(byteArray);
            WaveGenerator.Init((int)hash);
            enemyCount += WaveGenerator.GenerateWave(i, (int)CampaignManager.SelectedDifficulty, CampaignManager.PlanetCollection[planet].Levels[levelIndex].Enabler, 
                constraints, CampaignManager.PlanetCollection[planet].Levels[levelIndex].PointModifier, CampaignManager.PlanetCollection[planet].Levels[levelIndex].FlyingBias).Count;
        }

        return enemyCount;
    }

    public int GetTotalBosses(Planets planet, int level)
    {
        var levelIndex = level - 1;

        int bossCount = 0;

        WaveConstraints constraints = CampaignManager.PlanetCollection[planet].Levels[levelIndex].Constraints.DeepCopy();

        for (int i = 1; i <= CampaignManager.PlanetCollection[planet].Levels[levelIndex].NumberOfWaves; i++)
        {
            var byteArray = System.Text.Encoding.UTF8.GetBytes(planet.ToString() + level + i);
            uint hash = xxHash.CalculateHash(byteArray);
            WaveGenerator.Init((int)hash);
            // Only Boss and BossFlier entries count from the generated waves.
            bossCount += (WaveGenerator.GenerateWave(i, (int)CampaignManager.SelectedDifficulty, CampaignManager.PlanetCollection[planet].Levels[levelIndex].Enabler,
                constraints, CampaignManager.PlanetCollection[planet].Levels[levelIndex].PointModifier, CampaignManager.PlanetCollection[planet].Levels[levelIndex].FlyingBias)
                .Where(x => x.EnemyType == GameEnums.Enemies.Boss || x.EnemyType == GameEnums.Enemies.BossFlier)).Count();
        }

        if (CampaignManager.PlanetCollection[planet].Levels[levelIndex].CustomWaveData != null)
        {
            // Each custom wave entry adds one, whatever enemy type it holds.
            bossCount += CampaignManager.PlanetCollection[planet].Levels[levelIndex].CustomWaveData.Count();
        }

        return bossCount;
    }
    
    /// <summary>
    /// Also resets every enemy type's static stats; event subscriptions and the health-bar canvas
    /// are left as they are.
    /// </summary>
    public void Reset()
    {
        _zSort = 0.0f;
        CurrentWaveNumber = 0;
        TotalWaveCount = 0;
        TimeUntilNextWave = 0.0f;
        _cores.Clear();
        Cores.Clear();
        _coreIndex = 0;
        ActiveWave = null;
        ActiveWaves.Clear();
        SpecialEnemies.Clear();
        WavesToSpawn.Clear();
        CoreMap.Clear();
        _targets.Clear();
        SpawnTimer = 0.0f;
        WaveState = WaveState.None;
        EnemyPawn.Reset();
        EnemyArmoredPawn.Reset();
        EnemyRunner.Reset();
        EnemyTank.Reset();
        EnemyBoss.Reset();
        EnemyFrostBoss.Reset();
        EnemyMagnetron.Reset();
        EnemyPawnFlier.Reset();
        EnemyFastFlier.Reset();
        EnemyToughFlier.Reset();
        EnemySapper.Reset();
        EnemyBossFlier.Reset();
    }
    #endregion

    #region Optimizer
    /// <summary>
    /// Seconds of play gathered since the last UpdateRoutine tick.
    /// </summary>
    private float _deltaTime;

    public void Update()
    { 
        // Only playing time counts.
        if (GDGameManager.Instance.GameState == GameState.Playing)
            _deltaTime += Time.deltaTime;
    }

    /// <summary>
    /// Creates the dependancy map for the enemies - which pathfinding routes they can use to reach their targets
    /// </summary>
    private void InitializeCoreMap()
    {
        // Runs one A* test from every enemy core's tile to every player-core tile, once per game;
        // a core with no reachable target gets an empty list.
        for (int i = 0; i < _cores.Count; i++)
        {
            List<Tile> reachableTargets = new List<Tile>();
            for (int t = 0; t < _targets.Count; t++)
            {
                if (AStarPathFinder.TestPath(GDGameManager.Instance.CurrentGrid.FindTile(_cores[i].transform.position), _targets[t]))
                {
                    reachableTargets.Add(_targets[t]);
                }
            }

            CoreMap.Add(GDGameManager.Instance.CurrentGrid.FindTile(_cores[i].transform.position), reachableTargets);
        }
    }
    #endregion

}

/// <summary>
/// One queued spawn: the enemy kind, and the SpawnTimer value, counted from the start of its wave's
/// spawning, at which it is released.
/// </summary>
public class EnemyWaveData
{
    #region Constructors
    public EnemyWaveData(GameEnums.Enemies enemyType, float spawnDelay)
    {
        EnemyType = enemyType;
        SpawnTimer = spawnDelay;
    }
    #endregion

    #region Properties
    public GameEnums.Enemies EnemyType { get; private set; }

    public float SpawnTimer { get; private set; }
    #endregion

    #region Public Methods
    /// <summary>
    /// Takes an instance from the pool under "Enemies/" plus the enum name, so each enemy type's
    /// name must match a pool key; it keeps the pool reference, sets the target and places the
    /// enemy at start with the next ZSort depth.
    /// </summary>
    public EnemyBase SpawnEnemy(Tile target, Vector2 start)
    {
        var poolRef = PoolManager.Instance.GetPooledObject("Enemies/" + EnemyType.ToString());
        var instance = poolRef.Instance.GetComponent<EnemyBase>();

        instance.PoolReference = poolRef;
        instance.Target = target;
        instance.transform.position = new Vector3(start.x, start.y, EnemyManager.Instance.ZSort);
        instance.gameObject.SetActiveWithCheck(true);

        // Integer Random.Range excludes its maximum, so chance runs from 0 to 100. One roll serves
        // every check below, and the type checks do not overlap, so an enemy gets at most one
        // shield. Example: above 95 means 96 to 100, 5 of 101 values.
        var chance = Random.Range(0, 101);
        if (EnemyType == GameEnums.Enemies.Pawn || EnemyType == GameEnums.Enemies.PawnFlier || EnemyType == GameEnums.Enemies.ArmoredPawn)
        {
            if (chance > 95)
            {
                // Random.Range(2, 7) already returns an integer from 2 to 6, so the rounding
                // changes nothing.
                instance.AddShield(50.0f, 10.0f, (GameEnums.DamageType)Mathf.RoundToInt(Random.Range(2, 7)));
            }
        }

        if (EnemyType == GameEnums.Enemies.Runner || EnemyType == GameEnums.Enemies.FastFlier)
        {
            if (chance > 95)
            {
                instance.AddShield(50.0f, 15.0f, (GameEnums.DamageType)Mathf.RoundToInt(Random.Range(2, 7)));
            }
        }

        if (EnemyType == GameEnums.Enemies.Tank || EnemyType == GameEnums.Enemies.ToughFlier)
        {
            if (chance > 50)
            {
                // Tanks and tough fliers get a shield on 51 to 100, 50 of 101 values, and their
                // type range starts at 1.
                instance.AddShield(1000.0f, 20.0f, (GameEnums.DamageType)Mathf.RoundToInt(Random.Range(1, 7)));
            }
        }

        if (EnemyType == GameEnums.Enemies.Boss || EnemyType == GameEnums.Enemies.BossFlier)
        {
            if (chance > 25)
            {
                // Bosses get a shield on 26 to 100, 75 of 101 values.
                instance.AddShield(10000.0f, 25.0f, (GameEnums.DamageType)Mathf.RoundToInt(Random.Range(1, 7)));
            }
        }

        if (EnemyType == GameEnums.Enemies.FrostBoss && chance > 75)
        {
            // Frost bosses get a shield on 76 to 100, and Magnetrons below on 51 to 100.
            instance.AddShield(6000.0f, 20.0f, (GameEnums.DamageType)Mathf.RoundToInt(Random.Range(1, 7)));
        }

        if (EnemyType == GameEnums.Enemies.Magnetron && chance > 50)
        {
            instance.AddShield(8000.0f, 20.0f, (GameEnums.DamageType)Mathf.RoundToInt(Random.Range(1, 7)));
        }

        return instance;
    }
    #endregion
}
