/*
 * Defines the named constants that the rest of the game switches on, plus three struct comparers
 * that let Towers, Achievements and Leaderboards serve as dictionary or set keys by comparing and
 * hashing their integer values. Members take implicit sequential values, so inserting or
 * reordering one shifts every later value. That matters wherever a value is stored as a number, as
 * GDGameManager does with HPBarEnable in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GameEnums {
    /// <summary>
    /// When None comes first, as in several enums here, it has the value 0 and is the default of a
    /// field of that type that was never assigned.
    /// </summary>
    public enum Abilities {
        None,
        BioBomb,
        CoreShield,
        FrostBomb,
        Napalm,
        OribitalStrike,
        Storm,
        Sword,
        TowerBuff,
        Bomb,
        EMP
    }

    public enum Achievements {
        Welcome,
        KnowYourEnemyPawnI,
        KnowYourEnemyPawnII,
        KnowYourEnemyPawnIII,
        KnowYourEnemyRunnerI,
        KnowYourEnemyRunnerII,
        KnowYourEnemyRunnerIII,
        KnowYourEnemyTankI,
        KnowYourEnemyTankII,
        KnowYourEnemyTankIII,
        KnowYourEnemyBossI,
        KnowYourEnemyBossII,
        KnowYourEnemyBossIII,
        KnowYourEnemyPawnFlierI,
        KnowYourEnemyPawnFlierII,
        KnowYourEnemyPawnFlierIII,
        KnowYourEnemyFastFlierI,
        KnowYourEnemyFastFlierII,
        KnowYourEnemyFastFlierIII,
        KnowYourEnemyToughFlierI,
        KnowYourEnemyToughFlierII,
        KnowYourEnemyToughFlierIII,
        KnowYourEnemySapperI,
        KnowYourEnemySapperII,
        KnowYourEnemySapperIII,
        KnowYourEnemyBossFlierI,
        KnowYourEnemyBossFlierII,
        KnowYourEnemyBossFlierIII,
        BuilderI,
        BuilderII,
        BuilderIII,
        TechnicianI,
        TechnicianII,
        TechnicianIII,
        MasterTechnician,
        Nevermind,
        TechnomageI,
        TechnomageII,
        TechnomageIII,
        KnightI,
        KnightII,
        KnightIII,
        DemolitionsExpertI,
        DemolitionsExpertII,
        DemolitionsExpertIII,
        StormMageI,
        StormMageII,
        StormMageIII,
        HackerI,
        HackerII,
        HackerIII,
        BukuBucks,
        WaveMasterEasy,
        WaveMasterNormal,
        WaveMasterHard,
        WaveMasterNightmare
    }

    public enum DamageType {
        None,
        Physical,
        Energy,
        Fire,
        Electrical,
        Frost,
        Bio,
        Golden,
        Void
    }

    public enum Enemies {
        None,
        Pawn,
        Runner,
        Tank,
        Boss,
        PawnFlier,
        FastFlier,
        ToughFlier,
        BossFlier,
        Sapper,
        FrostBoss,
        ArmoredPawn,
        Magnetron
    }

    public enum EnemyCategory {
        Basic,
        Special,
        Boss
    }

    public enum EnemyParticles {
        None,
        DeathShard
    }

    public enum EnemyType {
        None,
        Ground,
        Air
    }

    /// <summary>
    /// Saved to PlayerPrefs as an int and cast back, so Full is 0 and None is 3; reordering would
    /// change what saved settings mean.
    /// </summary>
    public enum HPBarEnable {
        Full,
        SpecialAndBosses,
        BossesOnly,
        None
    }

    /// <summary>
    /// GDGameManager posts endless wave results to the Normal, Hard and Nightmare entries only.
    /// </summary>
    public enum Leaderboards {
        EndlessModeWaveEasy,
        EndlessModeWaveNormal,
        EndlessModeWaveHard,
        EndlessModeWaveNightmare,
        EnemiesDestroyedEasy,
        EnemiesDestroyedNormal,
        EnemiesDestroyedHard,
        EnemiesDestroyedNightmare,
        CampaignStarsEarned
    }

    public enum Projectiles {
        None,
        Wall,
        Gunner,
        Cannon,
        Flamer,
        BioCannon,
        BioCannonMine,
        Beamer,
        Mortar,
        FlakCannon,
        Sniper,
        Freeze,
        Lightning,
        Rocket,
        MachineGun,
        Railgun,
        AcidDart,
        Void
    }

    public enum Rewards {
        None,
        Research,
        Credits,
        Mana,
        Combo,
        Gem
    }

    public enum TargetType {
        None,
        Ground,
        Air,
        All
    }

    public enum Towers {
        None,
        Wall,
        Gunner,
        Cannon,
        Flamer,
        BioCannon,
        Beamer,
        Mortar,
        Flakker,
        Sniper,
        Frost,
        Tesla,
        Rocket,
        DualMG,
        Railgun,
        AcidDart,
        Void
    }


    /// <summary>
    /// Equality is plain enum comparison and the hash is the underlying int, so distinct members
    /// never collide; it can be passed wherever an IEqualityComparer&lt;Towers&gt; is accepted.
    /// </summary>
    public struct TowersComparer : IEqualityComparer<Towers> {
        public bool Equals(Towers x, Towers y) {
            return x == y;
        }

        public int GetHashCode(Towers obj) {
            return (int)obj;
        }
    }

    /// <summary>
    /// Same scheme as TowersComparer: the hash is the member's integer value.
    /// </summary>
    public struct AchievementsComparer : IEqualityComparer<Achievements> {
        public bool Equals(Achievements x, Achievements y) {
            return x == y;
        }

        public int GetHashCode(Achievements obj) {
            return (int)obj;
        }
    }

    /// <summary>
    /// Same scheme for leaderboards: enum equality and the integer value as the hash.
    /// </summary>
    public struct LeaderboardsComparer : IEqualityComparer<Leaderboards> {
        public bool Equals(Leaderboards x, Leaderboards y) {
            return x == y;
        }

        public int GetHashCode(Leaderboards obj) {
            return (int)obj;
        }
    }
}
