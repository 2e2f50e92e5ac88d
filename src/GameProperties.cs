/*
 * Holds the options of one game: mode, difficulty, modifiers, seed, flying bias and starting
 * player values. The constructor sets each of them once, and all the setters are private, so an
 * instance does not change after creation; GDGameManager builds a new one for each level load.
 */
using UnityEngine;

public class GameProperties {

    public GameProperties(
        GameMode mode, Difficulty difficulty, float researchModifier, 
        string baseSeed, float pointModifier, float difficultyModifier, float flyingBias,
        PlayerProperties properties) 
    {
        // Values are stored exactly as given, with no checks, so a null seed or null player
        // properties stays null.
        GameMode = mode;
        PlayerData = properties;
        Difficulty = difficulty;
        ResearchModifier = researchModifier;
        BaseSeed = baseSeed;
        PointModifier = pointModifier;
        DifficultyModifier = difficultyModifier;
        FlyingBias = flyingBias;
    }

    //Properties
    public GameMode GameMode {
        get;
        private set;
    }
    public Difficulty Difficulty {
        get;
        private set;
    }
    public float ResearchModifier {
        get;
        private set;
    }
    public string BaseSeed {
        get;
        private set;
    }
    public float PointModifier {
        get;
        private set;
    }
    public float DifficultyModifier {
        get;
        private set;
    }
    public float FlyingBias {
        get;
        private set;
    }
    public PlayerProperties PlayerData {
        get;
        private set;
    }
}
