using UnityEngine;

/// <summary>
/// Base of the abilities placed on the board by their buttons. Activate counts the use, and the
/// ability achievements for Bomb and EMP; the subclasses then act and destroy themselves.
/// </summary>
public class Ability : MonoBehaviour
{
    public virtual void Activate()
    {
        CurrentPlayer.AccumulatedAbilitiesUsed++;

        if (this is BombAbility)
        {
            Singleton<AchievementManager>.Instance.IncrementAchievement(GameEnums.Achievements.DemolitionsExpertI, 1);
            Singleton<AchievementManager>.Instance.IncrementAchievement(GameEnums.Achievements.DemolitionsExpertII, 1);
            Singleton<AchievementManager>.Instance.IncrementAchievement(GameEnums.Achievements.DemolitionsExpertIII, 1);
        }
        else if (this is EMPAbility)
        {
            Singleton<AchievementManager>.Instance.IncrementAchievement(GameEnums.Achievements.HackerI, 1);
            Singleton<AchievementManager>.Instance.IncrementAchievement(GameEnums.Achievements.HackerII, 1);
            Singleton<AchievementManager>.Instance.IncrementAchievement(GameEnums.Achievements.HackerIII, 1);
        }
    }
}
