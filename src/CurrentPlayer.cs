using System.Collections.Generic;
using SecPlayerPrefs;
using UnityEngine;

/// <summary>
/// The player. During a game its health, credits, mana and meters live in a Player made from the
/// game's PlayerProperties; research points, gems, premium, unlocked abilities, enemies seen, play
/// time and the rate-request flags live in PersistedPlayerData, loaded by Initialize and kept by
/// SavePlayerData.
/// </summary>
public static class CurrentPlayer
{
    private const string PLAYER_DATA_KEY = "PlayerData";
    private const string ABILITY1_KEY = "Ability1";
    private const string ABILITY2_KEY = "Ability2";
    private const string ABILITY3_KEY = "Ability3";

    // Mana regained each second of play, before the mana regeneration research.
    private const float MANA_PER_SECOND = 1f;

    private static float _version = 2f;

    private static Player _player;
    private static PersistedPlayerData _data = new PersistedPlayerData();

    //Delegates
    public delegate void PlayerHealthChanged();
    public delegate void PlayerCreditsChanged();
    public delegate void PlayerManaChanged();
    public delegate void PlayerResearchPointsChanged();
    public delegate void PlayerGemsChanged();

    // Event Handlers
    public static event PlayerHealthChanged OnPlayerHealthChanged;
    public static event PlayerCreditsChanged OnPlayerCreditsChanged;
    public static event PlayerManaChanged OnPlayerManaChanged;
    public static event PlayerResearchPointsChanged OnPlayerResearchPointsChanged;
    public static event PlayerGemsChanged OnPlayerGemsChanged;

    static CurrentPlayer()
    {
        Cores = new List<GameObject>();
    }

    //Game values
    public static float Health
    {
        get { return _player.Health; }
        set
        {
            _player.Health = value;
            if (OnPlayerHealthChanged != null) { OnPlayerHealthChanged(); }
        }
    }
    public static float StartHealth { get; private set; }
    public static float Credits
    {
        get { return _player.Credits; }
        set
        {
            _player.Credits = value;
            if (OnPlayerCreditsChanged != null) { OnPlayerCreditsChanged(); }
        }
    }
    public static float Mana
    {
        get { return _player.Mana; }
        set
        {
            _player.Mana = value;
            if (OnPlayerManaChanged != null) { OnPlayerManaChanged(); }
        }
    }
    public static int ManaCap
    {
        get { return _player.ManaCap; }
    }
    public static float ResearchMeter
    {
        get { return _player.ResearchMeter; }
        set { _player.ResearchMeter = value; }
    }
    public static float BonusMeter
    {
        get { return _player.BonusMeter; }
        set { _player.BonusMeter = value; }
    }

    //Game counters
    public static int AccumulatedEnemiesKilled { get; set; }
    public static float AccumulatedCreditsEarned { get; set; }
    public static int AccumulatedBossesKilled { get; set; }
    public static int AccumulatedAbilitiesUsed { get; set; }
    public static int AccumulatedTowersBuilt { get; private set; }

    /// <summary>
    /// The player's cores on the board; each registers itself when created.
    /// </summary>
    public static List<GameObject> Cores { get; private set; }

    //Persisted values
    /// <summary>
    /// Research points when the game started, so the game's earnings can be shown.
    /// </summary>
    public static float StartResearch { get; private set; }
    public static float ResearchPoints
    {
        get { return _data.ResearchPoints; }
        private set
        {
            _data.ResearchPoints = value;
            if (OnPlayerResearchPointsChanged != null) { OnPlayerResearchPointsChanged(); }
        }
    }
    public static int Gems
    {
        get { return _data.Gems; }
        private set
        {
            _data.Gems = value;
            if (OnPlayerGemsChanged != null) { OnPlayerGemsChanged(); }
        }
    }
    public static bool Premium
    {
        get { return _data.Premium; }
        set
        {
            _data.Premium = value;
            SavePlayerData();
        }
    }
    public static bool HideRate
    {
        get { return _data.HideRate; }
        set
        {
            _data.HideRate = value;
            SavePlayerData();
        }
    }
    public static int LoadCount
    {
        get { return _data.LoadCount; }
        set
        {
            _data.LoadCount = value;
            SavePlayerData();
        }
    }
    /// <summary>
    /// Seconds played in games.
    /// </summary>
    public static double TimePlayed
    {
        get { return _data.PlayTime; }
    }

    //Chosen abilities (None when a slot is empty), kept in PlayerPrefs when set
    public static GameEnums.Abilities Ability1
    {
        get { return (GameEnums.Abilities)PlayerPrefs.GetInt(ABILITY1_KEY); }
        set { SaveAbility(ABILITY1_KEY, value); }
    }
    public static GameEnums.Abilities Ability2
    {
        get { return (GameEnums.Abilities)PlayerPrefs.GetInt(ABILITY2_KEY); }
        set { SaveAbility(ABILITY2_KEY, value); }
    }
    public static GameEnums.Abilities Ability3
    {
        get { return (GameEnums.Abilities)PlayerPrefs.GetInt(ABILITY3_KEY); }
        set { SaveAbility(ABILITY3_KEY, value); }
    }

    private static void SaveAbility(string key, GameEnums.Abilities ability)
    {
        PlayerPrefs.SetInt(key, (int)ability);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Loads the saved player data, or starts new data when there is none or it is older than the
    /// current version.
    /// </summary>
    public static void Initialize()
    {
        SecureDataManager<PersistedPlayerData> dataManager = new SecureDataManager<PersistedPlayerData>(PLAYER_DATA_KEY);
        _data = dataManager.Get();

        if (_data == null || _data.Version < _version)
        {
            _data = new PersistedPlayerData();
        }
    }

    /// <summary>
    /// Keeps the player data.
    /// </summary>
    public static void SavePlayerData()
    {
        SecureDataManager<PersistedPlayerData> dataManager = new SecureDataManager<PersistedPlayerData>(PLAYER_DATA_KEY);
        dataManager.Save(_data);
    }

    /// <summary>
    /// Starts a game's player from the game's properties and clears the game's counters.
    /// </summary>
    public static void InstantiateGamePlayer(PlayerProperties properties)
    {
        _player = new Player(properties);
        StartHealth = _player.Health;
        StartResearch = ResearchPoints;

        AccumulatedEnemiesKilled = 0;
        AccumulatedCreditsEarned = 0;
        AccumulatedBossesKilled = 0;
        AccumulatedAbilitiesUsed = 0;
        AccumulatedTowersBuilt = 0;

        if (OnPlayerHealthChanged != null) { OnPlayerHealthChanged(); }
        if (OnPlayerCreditsChanged != null) { OnPlayerCreditsChanged(); }
        if (OnPlayerManaChanged != null) { OnPlayerManaChanged(); }
    }

    /// <summary>
    /// Ends the game's player: its cores and values are dropped.
    /// </summary>
    public static void Reset()
    {
        Cores.Clear();
        _player = null;
    }

    /// <summary>
    /// Called each frame of play: counts the time played and regenerates mana up to the cap.
    /// </summary>
    public static void Update()
    {
        _data.PlayTime += Time.unscaledDeltaTime;

        if (Mana < ManaCap)
        {
            Mana = Mathf.Min(Mana + ResearchUtilities.GetTotalManaRegen(MANA_PER_SECOND) * Time.deltaTime, ManaCap);
        }
    }

    public static void RegisterCore(GameObject core)
    {
        Cores.Add(core);
    }

    /// <summary>
    /// Builds a level 1 tower on the tile and pays for it. The board changes, so the enemies' paths
    /// are found again.
    /// </summary>
    public static void BuildTower(Tile tile, GameEnums.Towers type)
    {
        GameObject tower = GameObject.Instantiate(GameResources.TowerResources.GetResource(type, 1));
        tower.transform.parent = tile.TileTransform;
        tower.transform.position = tile.TileTransform.position;
        tile.Tower = tower.GetComponent<TowerBase>();

        Credits -= TowerUtilities.GetTowerCost(type, 1);
        AccumulatedTowersBuilt++;

        AStarPathFinder.IsDirty = true;
    }

    /// <summary>
    /// Adds research earned: during a game it is multiplied by the game's research modifier, and
    /// doubled for premium players when premium counts. Returns the points added.
    /// </summary>
    public static int AddResearch(float amount, bool premiumBonus)
    {
        GDGameManager gameManager = Singleton<GDGameManager>.Instance;
        if (gameManager != null && gameManager.GameProperties != null)
        {
            amount *= gameManager.GameProperties.ResearchModifier;
        }

        if (premiumBonus && Premium)
        {
            amount *= 2;
        }

        int research = Mathf.RoundToInt(amount);
        ResearchPoints += research;
        SavePlayerData();

        return research;
    }

    public static void UseResearch(float amount)
    {
        ResearchPoints -= amount;
        SavePlayerData();
    }

    public static void AddResearchFromGems(float amount)
    {
        ResearchPoints += amount;
        SavePlayerData();
    }

    /// <summary>
    /// Adds gems; a negative amount spends them.
    /// </summary>
    public static void AddGems(int amount)
    {
        Gems += amount;
        SavePlayerData();
    }

    public static void UnlockAbilityWithPurchase(GameEnums.Abilities ability)
    {
        switch (ability)
        {
            case GameEnums.Abilities.Sword:
                _data.SwordUnlocked = true;
                break;
            case GameEnums.Abilities.Napalm:
                _data.NapalmUnlocked = true;
                break;
            case GameEnums.Abilities.EMP:
                _data.EMPUnlocked = true;
                break;
            case GameEnums.Abilities.Storm:
                _data.StormUnlocked = true;
                break;
        }
        SavePlayerData();
    }

    /// <summary>
    /// Whether the ability was bought (only the Sword, Napalm, EMP and Storm are sold).
    /// </summary>
    public static bool IsAbilityUnlocked(GameEnums.Abilities ability)
    {
        switch (ability)
        {
            case GameEnums.Abilities.Sword:
                return _data.SwordUnlocked;
            case GameEnums.Abilities.Napalm:
                return _data.NapalmUnlocked;
            case GameEnums.Abilities.EMP:
                return _data.EMPUnlocked;
            case GameEnums.Abilities.Storm:
                return _data.StormUnlocked;
            default:
                return false;
        }
    }

    /// <summary>
    /// True the first time an enemy type is met; it is then marked as seen. Sappers have no flag and
    /// are never new.
    /// </summary>
    public static bool NewEnemy(GameEnums.Enemies enemy)
    {
        bool seen;
        switch (enemy)
        {
            case GameEnums.Enemies.Pawn:
                seen = _data.HideNewPawn;
                _data.HideNewPawn = true;
                break;
            case GameEnums.Enemies.ArmoredPawn:
                seen = _data.HideNewArmoredPawn;
                _data.HideNewArmoredPawn = true;
                break;
            case GameEnums.Enemies.Runner:
                seen = _data.HideNewRunner;
                _data.HideNewRunner = true;
                break;
            case GameEnums.Enemies.Tank:
                seen = _data.HideNewTank;
                _data.HideNewTank = true;
                break;
            case GameEnums.Enemies.Boss:
                seen = _data.HideNewBoss;
                _data.HideNewBoss = true;
                break;
            case GameEnums.Enemies.PawnFlier:
                seen = _data.HideNewPawnFlier;
                _data.HideNewPawnFlier = true;
                break;
            case GameEnums.Enemies.FastFlier:
                seen = _data.HideNewFastFlier;
                _data.HideNewFastFlier = true;
                break;
            case GameEnums.Enemies.ToughFlier:
                seen = _data.HideNewToughFlier;
                _data.HideNewToughFlier = true;
                break;
            case GameEnums.Enemies.BossFlier:
                seen = _data.HideNewBossFlier;
                _data.HideNewBossFlier = true;
                break;
            case GameEnums.Enemies.FrostBoss:
                seen = _data.HideNewFrostBoss;
                _data.HideNewFrostBoss = true;
                break;
            case GameEnums.Enemies.Magnetron:
                seen = _data.HideNewMagnetron;
                _data.HideNewMagnetron = true;
                break;
            default:
                seen = true;
                break;
        }
        return !seen;
    }
}
