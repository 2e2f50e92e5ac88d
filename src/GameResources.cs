/*
 * Loads prefabs from Unity Resources folders for towers, enemies, map tiles and enemy shields, and
 * hands them out by enum value. Each nested static class loads its prefabs into private static
 * fields when that class is initialized. It exposes each field through a read-only property and
 * has a GetResource method whose switch maps an enum member to one of those properties. Nothing
 * here instantiates objects; callers receive the loaded prefab asset itself. Towers are grouped
 * per upgrade level in lists, while the other groups hold one prefab per kind, and tile selection
 * also reads the current game mode and campaign planet.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each nested class has its own static initializers, so using one of them loads only its own
/// prefabs and not those of the other nested classes.
/// </summary>
public static class GameResources
{
    /// <summary>
    /// Tower prefabs are kept as lists indexed by level minus one; every tower except Wall has
    /// three levels, loaded from paths ending in _L1, _L2 and _L3.
    /// </summary>
    public static class TowerResources
    {
        /// <summary>
        /// These properties return the list objects themselves, so a caller that adds, removes or
        /// replaces entries changes what GetResource hands out to every later caller.
        /// </summary>
        public static List<GameObject> Wall { get { return _wall; } }
        public static List<GameObject> Gunner { get { return _gunner; } }
        public static List<GameObject> Cannon { get { return _cannon; } }
        public static List<GameObject> Flamer { get { return _flamer; } }
        public static List<GameObject> BioCannon { get { return _bioCannon; } }
        public static List<GameObject> Beamer { get { return _beamer; } }
        public static List<GameObject> Mortar { get { return _mortar; } }
        public static List<GameObject> FlakCannon { get { return _flakCannon; } }
        public static List<GameObject> Sniper { get { return _sniper; } }
        public static List<GameObject> Freeze { get { return _freeze; } }
        public static List<GameObject> Lightning { get { return _lightning; } }
        public static List<GameObject> Rocket { get { return _rocket; } }
        public static List<GameObject> MachineGun { get { return _machineGun; } }
        public static List<GameObject> Railgun { get { return _railgun; } }
        public static List<GameObject> AcidDart { get { return _acidDart; } }
        public static List<GameObject> Void { get { return _void; } }

        /// <summary>
        /// Maps a tower kind and a 1-based level to its prefab. For example, GetResource(Cannon, 3)
        /// sets index to 2 and returns the third entry of the Cannon list, which was loaded from
        /// "Towers/Cannon_L3".
        /// </summary>
        public static GameObject GetResource(GameEnums.Towers type, int level)
        {
            // Levels start at 1, so level 0 gives index -1 and level 4 gives index 3; both fall
            // outside a three-entry list, and the List indexer then throws
            // ArgumentOutOfRangeException.
            var index = level - 1;

            // Stays null if the switch matches no case, and the indexing at the end then throws
            // NullReferenceException for that tower kind.
            List<GameObject> resources = null;
            switch (type)
            { 
                case GameEnums.Towers.Wall:
                    resources = Wall;
                    break;
                case GameEnums.Towers.Gunner:
                    resources = Gunner;
                    break;
                case GameEnums.Towers.Cannon:
                    resources = Cannon;
                    break;
                case GameEnums.Towers.Flamer:
                    resources = Flamer;
                    break;
                case GameEnums.Towers.BioCannon:
                    resources = BioCannon;
                    break;
                case GameEnums.Towers.Beamer:
                    resources = Beamer;
                    break;
                case GameEnums.Towers.Mortar:
                    resources = Mortar;
                    break;
                // Some enum members and property names differ: Flakker reads FlakCannon, Frost
                // reads Freeze, Tesla reads Lightning and DualMG reads MachineGun, while the
                // prefab paths still use the enum member names.
                case GameEnums.Towers.Flakker:
                    resources = FlakCannon;
                    break;
                case GameEnums.Towers.Sniper:
                    resources = Sniper;
                    break;
                case GameEnums.Towers.Frost:
                    resources = Freeze;
                    break;
                case GameEnums.Towers.Tesla:
                    resources = Lightning;
                    break;
                case GameEnums.Towers.Rocket:
                    resources = Rocket;
                    break;
                case GameEnums.Towers.DualMG:
                    resources = MachineGun;
                    break;
                case GameEnums.Towers.Railgun:
                    resources = Railgun;
                    break;
                case GameEnums.Towers.AcidDart:
                    resources = AcidDart;
                    break;
                case GameEnums.Towers.Void:
                    resources = Void;
                    break;
            }

            // Returns whatever Resources.Load gave at initialization, which is null when no prefab
            // existed at that path; the index is not range-checked here, so Wall accepts only
            // level 1.
            return resources[index];
        }

        /// <summary>
        /// Wall is the only tower with a single prefab and a path without a level suffix,
        /// "Towers/Wall", so its list holds one entry at index 0.
        /// </summary>
        private static List<GameObject> _wall = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Wall.ToString())
        };
        /// <summary>
        /// Entry order gives the level: position 0 is _L1, position 1 is _L2, position 2 is _L3, so
        /// reordering these lines changes which prefab each level returns.
        /// </summary>
        private static List<GameObject> _gunner = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Gunner.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Gunner.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Gunner.ToString() + "_L3")
        };
        private static List<GameObject> _cannon = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Cannon.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Cannon.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Cannon.ToString() + "_L3")
        };
        private static List<GameObject> _flamer = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Flamer.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Flamer.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Flamer.ToString() + "_L3")
        };
        private static List<GameObject> _bioCannon = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.BioCannon.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.BioCannon.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.BioCannon.ToString() + "_L3")
        };
        private static List<GameObject> _beamer = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Beamer.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Beamer.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Beamer.ToString() + "_L3")
        };
        private static List<GameObject> _mortar = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Mortar.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Mortar.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Mortar.ToString() + "_L3")
        };
        /// <summary>
        /// Built from the Flakker enum name, so the assets load from "Towers/Flakker_L1" through
        /// "Towers/Flakker_L3", even though the field is _flakCannon.
        /// </summary>
        private static List<GameObject> _flakCannon = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Flakker.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Flakker.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Flakker.ToString() + "_L3")
        };
        private static List<GameObject> _sniper = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Sniper.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Sniper.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Sniper.ToString() + "_L3")
        };
        /// <summary>
        /// Paths use the Frost enum name; for example, level 2 loads "Towers/Frost_L2".
        /// </summary>
        private static List<GameObject> _freeze = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Frost.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Frost.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Frost.ToString() + "_L3")
        };
        /// <summary>
        /// Paths use the Tesla enum name, giving "Towers/Tesla_L1" through "Towers/Tesla_L3".
        /// </summary>
        private static List<GameObject> _lightning = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Tesla.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Tesla.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Tesla.ToString() + "_L3")
        };
        private static List<GameObject> _rocket = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Rocket.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Rocket.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Rocket.ToString() + "_L3")
        };
        /// <summary>
        /// Paths use the DualMG enum name, giving "Towers/DualMG_L1" through "Towers/DualMG_L3".
        /// </summary>
        private static List<GameObject> _machineGun = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.DualMG.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.DualMG.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.DualMG.ToString() + "_L3")
        };
        private static List<GameObject> _railgun = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Railgun.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Railgun.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Railgun.ToString() + "_L3")
        };
        private static List<GameObject> _acidDart = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.AcidDart.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.AcidDart.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.AcidDart.ToString() + "_L3")
        };
        /// <summary>
        /// Every tower path here is built from ToString of a Towers member, so renaming a member
        /// changes the asset path its list loads from.
        /// </summary>
        private static List<GameObject> _void = new List<GameObject>()
        {
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Void.ToString() + "_L1"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Void.ToString() + "_L2"),
            Resources.Load<GameObject>("Towers/" + GameEnums.Towers.Void.ToString() + "_L3")
        };
    }

    /// <summary>
    /// Enemy body prefabs, one per kind, loaded from the Enemies folder; unlike towers, they have
    /// no levels.
    /// </summary>
    public static class EnemyResources
    {
        /// <summary>
        /// Each property returns the prefab loaded at initialization, or null if Resources.Load
        /// found nothing at that path.
        /// </summary>
        public static GameObject Pawn { get { return _pawn; } }
        public static GameObject Runner { get { return _runner; } }
        public static GameObject Tough { get { return _tough; } }
        public static GameObject Boss { get { return _boss; } }
        public static GameObject PawnFlier { get { return _pawnFlier; } }
        public static GameObject FastFlier { get { return _fastFlier; } }
        public static GameObject ToughFlier { get { return _toughFlier; } }
        public static GameObject BossFlier { get { return _bossFlier; } }

        /// <summary>
        /// Maps an enemy kind to its prefab. It returns null for any kind without a case, such as
        /// ArmoredPawn, FrostBoss and Magnetron, which EnemyShields does map.
        /// </summary>
        public static GameObject GetResource(GameEnums.Enemies type)
        {
            GameObject resource = null;
            switch (type)
            {
                case GameEnums.Enemies.Pawn:
                    resource = Pawn;
                    break;
                case GameEnums.Enemies.Runner:
                    resource = Runner;
                    break;
                // The Tank enum member is served by the Tough prefab, loaded from "Enemies/Tough".
                case GameEnums.Enemies.Tank:
                    resource = Tough;
                    break;
                case GameEnums.Enemies.Boss:
                    resource = Boss;
                    break;
                case GameEnums.Enemies.PawnFlier:
                    resource = PawnFlier;
                    break;
                case GameEnums.Enemies.FastFlier:
                    resource = FastFlier;
                    break;
                case GameEnums.Enemies.ToughFlier:
                    resource = ToughFlier;
                    break;
                case GameEnums.Enemies.BossFlier:
                    resource = BossFlier;
                    break;
            }

            return resource;
        }
        #region Reource
        /// <summary>
        /// These fields load during class initialization, so a missing asset shows up later as a
        /// null property value rather than as an exception here.
        /// </summary>
        private static GameObject _pawn = Resources.Load<GameObject>("Enemies/Pawn");
        private static GameObject _runner = Resources.Load<GameObject>("Enemies/Runner");
        private static GameObject _tough = Resources.Load<GameObject>("Enemies/Tough");
        private static GameObject _boss = Resources.Load<GameObject>("Enemies/Boss");

        private static GameObject _pawnFlier = Resources.Load<GameObject>("Enemies/PawnFlier");
        private static GameObject _fastFlier = Resources.Load<GameObject>("Enemies/FastFlier");
        private static GameObject _toughFlier = Resources.Load<GameObject>("Enemies/ToughFlier");
        private static GameObject _bossFlier = Resources.Load<GameObject>("Enemies/BossFlier");
        #endregion
    }

    /// <summary>
    /// Map tile, core and UI tile prefabs; in SP_Mission the planet-specific tiles take the place
    /// of the default filler and wall tiles.
    /// </summary>
    public static class TileResources
    {
        public static GameObject Buildable { get { return _buildable; } }
        public static GameObject Filler { get { return _filler; } }
        /// <summary>
        /// This Wall is a single tile prefab, separate from TowerResources.Wall, which is a list of
        /// tower prefabs.
        /// </summary>
        public static GameObject Wall { get { return _wall; } }

        /// <summary>
        /// Small and Large serve the SN and LN tile types and load from the "SmallNoBuildTile" and
        /// "LargeNoBuildTile" paths.
        /// </summary>
        public static GameObject Small { get { return _small; } }
        public static GameObject Large { get { return _large; } }

        public static GameObject PlayerCore { get { return _playerCore; } }
        public static GameObject EnemyCore { get { return _enemyCore; } }

        /// <summary>
        /// The UI tiles are returned for the SmallUITile and LargeUITile tile types without any
        /// game mode or planet check.
        /// </summary>
        public static GameObject SmallUITile { get { return _smallUITile; } }
        public static GameObject LargeUITile { get { return _largeUITile; } }
    
        /// <summary>
        /// Each of the five planets has a Large and a Small tile; GetResource uses the Large one
        /// for Fi and the Small one for Wa.
        /// </summary>
        public static GameObject MercuryLarge { get { return _mercuryLarge; } }
        public static GameObject MercurySmall { get { return _mercurysmall; } }
        public static GameObject VenusLarge { get { return _venusLarge; } }
        public static GameObject VenusSmall { get { return _venusSmall; } }
        public static GameObject EarthLarge { get { return _earthLarge; } }
        public static GameObject EarthSmall { get { return _earthSmall; } }
        public static GameObject MarsLarge { get { return _marsLarge; } }
        public static GameObject MarsSmall { get { return _marsSmall; } }
        public static GameObject JupiterLarge { get { return _jupiterLarge; } }
        public static GameObject JupiterSmall { get { return _jupiterSmall; } }

        /// <summary>
        /// Maps a tile type to a prefab. For Fi and Wa the choice depends on the current game mode
        /// and, in SP_Mission, on CampaignManager.CurrentPlanet; the other types map to fixed
        /// prefabs. The result is passed to DontDestroyOnLoad before it is returned.
        /// </summary>
        public static GameObject GetResource(TileType type)
        {
            // Stays null for a tile type with no case. It also stays null for Fi or Wa when the
            // mode is neither SP_Endless nor SP_Mission, or when the planet is not one of the five
            // checked.
            GameObject resource = null;
            switch(type)
            {

                case TileType.Bu:
                    resource = Buildable;
                    break;
                case TileType.Fi:
                    // The game mode is read from the Singleton<GDGameManager> instance at call
                    // time, so the same tile type can give a different prefab after the mode
                    // changes.
                    if (Singleton<GDGameManager>.Instance.GameProperties.GameMode == GameMode.SP_Endless)
                        resource = Filler;
                    else if (Singleton<GDGameManager>.Instance.GameProperties.GameMode == GameMode.SP_Mission)
                    {
                        // Example: in SP_Mission with CurrentPlanet set to Mars, a Fi tile gets
                        // MarsLarge, loaded from "Tiles/MarsLarge".
                        if (CampaignManager.CurrentPlanet == Planets.Mercury)
                            resource = MercuryLarge;
                        else if (CampaignManager.CurrentPlanet == Planets.Venus)
                            resource = VenusLarge;
                        else if (CampaignManager.CurrentPlanet == Planets.Earth)
                            resource = EarthLarge;
                        else if (CampaignManager.CurrentPlanet == Planets.Mars)
                            resource = MarsLarge;
                        else if (CampaignManager.CurrentPlanet == Planets.Jupiter)
                            resource = JupiterLarge;
                    }
                    break;
                // Mirrors the Fi case: SP_Endless gives the default Wall tile from
                // "Tiles/LighterWallTile", and SP_Mission gives the current planet's Small tile.
                case TileType.Wa:
                    if (Singleton<GDGameManager>.Instance.GameProperties.GameMode == GameMode.SP_Endless)
                        resource = Wall;
                    else if (Singleton<GDGameManager>.Instance.GameProperties.GameMode == GameMode.SP_Mission)
                    {
                        // Example: in SP_Mission on Venus, a Wa tile gets VenusSmall, the
                        // counterpart of the VenusLarge tile that Fi uses.
                        if (CampaignManager.CurrentPlanet == Planets.Mercury)
                            resource = MercurySmall;
                        else if (CampaignManager.CurrentPlanet == Planets.Venus)
                            resource = VenusSmall;
                        else if (CampaignManager.CurrentPlanet == Planets.Earth)
                            resource = EarthSmall;
                        else if (CampaignManager.CurrentPlanet == Planets.Mars)
                            resource = MarsSmall;
                        else if (CampaignManager.CurrentPlanet == Planets.Jupiter)
                            resource = JupiterSmall;
                    }
                    break;
                // SN, LN, Co, EC and the two UI tile types ignore both game mode and planet.
                case TileType.SN:
                    resource = Small;
                    break;
                case TileType.LN:
                    resource = Large;
                    break;
                case TileType.Co:
                    resource = PlayerCore;
                    break;
                case TileType.EC:
                    resource = EnemyCore;
                    break;
                case TileType.SmallUITile:
                    resource = SmallUITile;
                    break;
                case TileType.LargeUITile:
                    resource = LargeUITile;
                    break;
            }

            // Runs on every call for every matched tile type, so the same prefab object is passed
            // to DontDestroyOnLoad again on each repeated lookup.
            UnityEngine.Object.DontDestroyOnLoad(resource);
            return resource;
        }

        #region Reource
        /// <summary>
        /// Default tiles; _filler and _wall are the prefabs that SP_Endless uses for Fi and Wa.
        /// </summary>
        private static GameObject _buildable = Resources.Load<GameObject>("Tiles/BuildableTile");
        private static GameObject _filler = Resources.Load<GameObject>("Tiles/LighterFillerTile");
        private static GameObject _wall = Resources.Load<GameObject>("Tiles/LighterWallTile");

        private static GameObject _small = Resources.Load<GameObject>("Tiles/SmallNoBuildTile");
        private static GameObject _large = Resources.Load<GameObject>("Tiles/LargeNoBuildTile");

        /// <summary>
        /// Core prefabs load from the Cores folder rather than from Tiles.
        /// </summary>
        private static GameObject _playerCore = Resources.Load<GameObject>("Cores/Core");
        private static GameObject _enemyCore = Resources.Load<GameObject>("Cores/EnemyCore");

        private static GameObject _smallUITile = Resources.Load<GameObject>("Tiles/SmallUITile");
        private static GameObject _largeUITile = Resources.Load<GameObject>("Tiles/LargeUITile");

        //Planets
        private static GameObject _mercuryLarge = Resources.Load<GameObject>("Tiles/MercuryLarge");
        private static GameObject _mercurysmall = Resources.Load<GameObject>("Tiles/MercurySmall");
        private static GameObject _venusLarge = Resources.Load<GameObject>("Tiles/VenusLarge");
        private static GameObject _venusSmall = Resources.Load<GameObject>("Tiles/VenusSmall");
        
        private static GameObject _earthLarge = Resources.Load<GameObject>("Tiles/EarthLarge");
        private static GameObject _earthSmall = Resources.Load<GameObject>("Tiles/EarthSmall");
        private static GameObject _marsLarge = Resources.Load<GameObject>("Tiles/MarsLarge");
        private static GameObject _marsSmall = Resources.Load<GameObject>("Tiles/MarsSmall");
        private static GameObject _jupiterLarge = Resources.Load<GameObject>("Tiles/JupiterLarge");
        private static GameObject _jupiterSmall = Resources.Load<GameObject>("Tiles/JupiterSmall");
        #endregion
    }

    /// <summary>
    /// Shield prefabs per enemy kind, loaded under "Enemies/Abilities/Shields". This class maps
    /// more kinds than EnemyResources, including ArmoredPawn, FrostBoss and Magnetron.
    /// </summary>
    public static class EnemyShields
    {
        public static GameObject Pawn { get { return _pawn; } }
        public static GameObject ArmoredPawn { get { return _armoredPawn; } }

        public static GameObject Runner { get { return _runner; } }

        public static GameObject Tank { get { return _tank; } }

        public static GameObject Boss { get { return _boss; } }

        public static GameObject PawnFlier { get { return _pawnFlier; } }
        public static GameObject FastFlier { get { return _fastFlier; } }
        public static GameObject ToughFlier { get { return _toughFlier; } }
        public static GameObject BossFlier { get { return _bossFlier; } }

        public static GameObject FrostBoss { get { return _frostBoss; } }
        public static GameObject Magnetron { get { return _magnetron; } }

        /// <summary>
        /// Follows the same pattern as EnemyResources.GetResource, but Tank maps to a property
        /// named Tank here. Kinds without a case still return null.
        /// </summary>
        public static GameObject GetResource(GameEnums.Enemies type)
        {
            GameObject resource = null;
            switch (type)
            {
                case GameEnums.Enemies.Pawn:
                    resource = Pawn;
                    break;
                case GameEnums.Enemies.ArmoredPawn:
                    resource = ArmoredPawn;
                    break;
                case GameEnums.Enemies.Runner:
                    resource = Runner;
                    break;
                case GameEnums.Enemies.Tank:
                    resource = Tank;
                    break;
                case GameEnums.Enemies.Boss:
                    resource = Boss;
                    break;
                case GameEnums.Enemies.PawnFlier:
                    resource = PawnFlier;
                    break;
                case GameEnums.Enemies.FastFlier:
                    resource = FastFlier;
                    break;
                case GameEnums.Enemies.ToughFlier:
                    resource = ToughFlier;
                    break;
                case GameEnums.Enemies.BossFlier:
                    resource = BossFlier;
                    break;
                case GameEnums.Enemies.FrostBoss:
                    resource = FrostBoss;
                    break;
                case GameEnums.Enemies.Magnetron:
                    resource = Magnetron;
                    break;
            }

            return resource;
        }
        #region Reource
        /// <summary>
        /// Each shield path ends in the enemy kind's name; for example, Runner loads
        /// "Enemies/Abilities/Shields/Runner".
        /// </summary>
        private static GameObject _pawn = Resources.Load<GameObject>("Enemies/Abilities/Shields/Pawn");
        private static GameObject _armoredPawn = Resources.Load<GameObject>("Enemies/Abilities/Shields/ArmoredPawn");

        private static GameObject _runner = Resources.Load<GameObject>("Enemies/Abilities/Shields/Runner");

        private static GameObject _tank = Resources.Load<GameObject>("Enemies/Abilities/Shields/Tank");

        private static GameObject _boss = Resources.Load<GameObject>("Enemies/Abilities/Shields/Boss");

        private static GameObject _pawnFlier = Resources.Load<GameObject>("Enemies/Abilities/Shields/PawnFlier");
        private static GameObject _fastFlier = Resources.Load<GameObject>("Enemies/Abilities/Shields/FastFlier");
        private static GameObject _toughFlier = Resources.Load<GameObject>("Enemies/Abilities/Shields/ToughFlier");
        private static GameObject _bossFlier = Resources.Load<GameObject>("Enemies/Abilities/Shields/BossFlier");

        private static GameObject _frostBoss = Resources.Load<GameObject>("Enemies/Abilities/Shields/FrostBoss");

        private static GameObject _magnetron = Resources.Load<GameObject>("Enemies/Abilities/Shields/Magnetron");

        #endregion
    }
}
