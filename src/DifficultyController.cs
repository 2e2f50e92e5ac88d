/*
 * Moves a highlight marker onto the label of the chosen difficulty and stores the choice in
 * CampaignManager.SelectedDifficulty. Start shows the choice already stored there. The string
 * overload plays a click sound, maps a label to the enum and hands off to the enum overload.
 */
using UnityEngine;

public class DifficultyController: MonoBehaviour
{
    public GameObject Highlight;

    public GameObject NormalText;
    public GameObject HardText;
    public GameObject NightmareText;
    public AudioClip SFX;

    public void Start()
    {
        SelectDifficulty(CampaignManager.SelectedDifficulty);
    }

    public void SelectDifficulty(Difficulty difficulty)
    {

        // The three checks are independent ifs. For Difficulty.None or any other value the
        // highlight stays put, but that value is still stored below.
        if (difficulty == Difficulty.Normal)
        {
            Highlight.transform.position = NormalText.transform.position;
        } if(difficulty == Difficulty.Hard)
        {
            Highlight.transform.position = HardText.transform.position;
        } if(difficulty == Difficulty.Nightmare)
        {
            Highlight.transform.position = NightmareText.transform.position;
        }

        CampaignManager.SelectedDifficulty = difficulty;
    }

    public void SelectDifficulty(string difficulty)
    {
        SoundManager.Instance.PlayUIEffect(SFX);
        // Matching is exact and case-sensitive: "normal" or any unknown label stays None, which is
        // stored without moving the highlight.
        Difficulty diff = Difficulty.None;
        if (difficulty.Equals("Normal"))
        {
            diff = Difficulty.Normal;
        }else if(difficulty.Equals("Hard"))
        {
            diff = Difficulty.Hard;
        } else if(difficulty.Equals("Nightmare"))
        {
            diff = Difficulty.Nightmare;
        }
        SelectDifficulty(diff);
    }
}
