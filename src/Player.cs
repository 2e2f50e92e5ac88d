/*
 * Holds a player's resources. The constructor seeds health, credits, starting mana and mana cap by
 * passing PlayerProperties values through ResearchUtilities, and setting credits can unlock an
 * achievement.
 */
using UnityEngine;

public class Player
{
    private float _credits;
    public Player(PlayerProperties properties)
   {
        Health = ResearchUtilities.GetTotalPlayerHealth(properties.Health);
        Credits = ResearchUtilities.GetTotalStartCredits(properties.Credits);
        Mana = ResearchUtilities.GetStartingMana(properties.Mana);
        ManaCap = ResearchUtilities.GetTotalMana(properties.ManaCap);
    }

    public float Health { get; set; }
    public float Mana { get; set; }
    public int ManaCap { get; set; }
    public float ResearchMeter { get; set; }
    public float BonusMeter { get; set; }
    public float Credits
    {
        get
        {
            return _credits;
        }

        set
        {
            _credits = value;
            // Runs on every assignment, including the constructor's, so each set at or above one
            // million repeats the unlock call.
            if (_credits >= 1000000f)
                Singleton<AchievementManager>.Instance.UnlockAchievement(GameEnums.Achievements.BukuBucks);
        }
    }
}
