/*
 * Sets up a level-select button for one level of one planet from that planet's persisted level
 * data. Locked levels are greyed out, unclickable and hide their label and stars, and Unlock()
 * reverses this and clears the persisted locked flag.
 */
using UnityEngine;
using MelnoRo.Utilities.Buttons;
using UnityEngine.UI;
using UnityEngine.SceneManagement;




public class LevelButton : SimpleButton
{

    public Planets Planet;

    public Color Color;

    public int LevelNumber;

    public LevelStarController Stars;

    public Text Text;

    

    protected override void Initialize()
    {
      
        Text.text = LevelNumber.ToString();
        // LevelNumber is 1-based, so level 1 reads entry 0 of the planet's level list.
        if (CampaignManager.PlanetCollection[Planet].PersistedData.PersistedLevelData[LevelNumber - 1].Locked)
        {
            GetComponent<CircleCollider2D>().enabled = false;
            Stars.gameObject.SetActiveWithCheck(false);
            // Here Color resolves to the UnityEngine type, so this is the built-in grey and not
            // the field.
            GetComponent<SpriteRenderer>().color = Color.gray;
            Text.gameObject.SetActiveWithCheck(false);
            Stars.gameObject.SetActiveWithCheck(false);
        }
        else
        {
            Stars.TotalStars(CampaignManager.PlanetCollection[Planet].PersistedData.PersistedLevelData[LevelNumber - 1].Stars);
            Text.gameObject.SetActiveWithCheck(true);
            Stars.gameObject.SetActiveWithCheck(true);
        }
        
    }

    public void Unlock()
    {
        GetComponent<CircleCollider2D>().enabled = true;
        Stars.gameObject.SetActiveWithCheck(true);
        CampaignManager.PlanetCollection[Planet].PersistedData.PersistedLevelData[LevelNumber - 1].Locked = false;
        // Restores the field colour that the locked state replaced with grey.
        GetComponent<SpriteRenderer>().color = Color;
        Text.gameObject.SetActiveWithCheck(true);
        Stars.gameObject.SetActiveWithCheck(true);
    }

}
