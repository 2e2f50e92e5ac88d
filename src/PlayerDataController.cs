/*
 * Fills the profile panel. Stars and name are set once in Start. Research points, gems and the
 * premium or standard button are refreshed each time the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using TMPro;

public class PlayerDataController : MonoBehaviour
{
    public Text PlayerName;
    public Text StarsText;
    public Text ResearchText;
    public Text GemsText;

    public GameObject ProfileButton;
    public GameObject PremiumProfileButton;

    void Start()
    {
        StarsText.text = string.Format("{0}/{1}", CampaignManager.TotalStarsEarned, CampaignManager.GetTotalStars());
        PlayerName.text = Social.localUser.userName;
    }

    private void OnEnable()
    {
        // Adds group separators, for example 12345 shows as "12,345" under a culture that uses
        // commas.
        ResearchText.text = string.Format("{0:n0}", CurrentPlayer.ResearchPoints);
        GemsText.text = CurrentPlayer.Gems.ToString();
        // Only one of the two profile buttons is ever left active.
        if (CurrentPlayer.Premium)
        {
            PremiumProfileButton.SetActiveWithCheck(true);
            ProfileButton.SetActiveWithCheck(false);
        }
        else
        {
            PremiumProfileButton.SetActiveWithCheck(false);
            ProfileButton.SetActiveWithCheck(true);
        }
    }
}
