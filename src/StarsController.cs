/*
 * Colors star sprites white from a score when the object is enabled. Reaching Normal, Hard and
 * Nightmare difficulty each add one point, and so do ending with at least half and at full
 * starting health; only white is ever set here.
 */
using UnityEngine;

public class StarsController : MonoBehaviour
{
    public SpriteRenderer Star1;
    public SpriteRenderer Star2;
    public SpriteRenderer Star3;
    public SpriteRenderer Star4;
    public SpriteRenderer Star5;

    public void OnEnable()
    {
        int starsEarned = 0;
        // These checks rely on the numeric order of the Difficulty values, since each higher level
        // also passes the lower checks.
        if(CampaignManager.SelectedDifficulty >= Difficulty.Normal)
        {
            starsEarned++;
        }
        if (CampaignManager.SelectedDifficulty >= Difficulty.Hard)
        {
            starsEarned++;
        }
        if (CampaignManager.SelectedDifficulty >= Difficulty.Nightmare)
        {
            starsEarned++;
        }
        // Example: Hard difficulty at full health scores Normal and Hard (2), plus half (3) and
        // full (4), lighting stars one to four.
        if(CurrentPlayer.Health >= CurrentPlayer.StartHealth / 2 - float.Epsilon)
        {
            starsEarned++;
        }
        if(CurrentPlayer.Health >= CurrentPlayer.StartHealth - float.Epsilon)
        {
            starsEarned++;
        }

        if(starsEarned >= 1)
        {
            Star1.color = Color.white;
        }
        if(starsEarned >= 2)
        {
            Star2.color = Color.white;
        }
        if (starsEarned >= 3)
        {
            Star3.color = Color.white;
        }
        if (starsEarned >= 4)
        {
            Star4.color = Color.white;
        }
        if (starsEarned >= 5)
        {
            Star5.color = Color.white;
        }
    }
}
