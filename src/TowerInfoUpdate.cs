/*
 * Fills a tower info panel when enabled, using InputManager.TowerOverride if set and otherwise the
 * selected tile's tower. For non-wall towers it shows one target-type icon, a title with the
 * level, the localized damage type, and damage, armor penetration and rate of fire worked out
 * through ResearchUtilities. Walls get dashes instead of stats. The chosen icon is kept in
 * _currentIcon so OnDisable can hide it and clear it before the next opening.
 */
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class TowerInfoUpdate : MonoBehaviour
{
    public Image InfoPanel;
    public Text InfoTitle;
    public Text InfoContent;
    public Text DamageType;
    public Text Damage;
    public Text ArmorPen;
    public Text RoF;

    public GameObject GroundIcon;
    public GameObject AirIcon;
    public GameObject AllIcon;
    /// <summary>
    /// Holds the icon shown by the last non-wall opening; it is null after OnDisable and stays null
    /// when a wall is shown.
    /// </summary>
    GameObject _currentIcon;

    private void OnEnable()
    {
        TowerBase tower;
        if(InputManager.TowerOverride != null)
        {
            tower = InputManager.TowerOverride;
        } else
        {
            tower = InputManager.SelectedTile.Tower;
        }

        

        //Don't edit the panel if it's a wall
        if (tower.Type != GameEnums.Towers.Wall)
        {
            
            if(tower.Properties.TargetTypes == GameEnums.TargetType.Ground)
            {
                _currentIcon = GroundIcon;
            }
            if (tower.Properties.TargetTypes == GameEnums.TargetType.Air)
            {
                _currentIcon = AirIcon;
            }
            if (tower.Properties.TargetTypes == GameEnums.TargetType.All)
            {
                _currentIcon = AllIcon;
            }

            _currentIcon.SetActiveWithCheck(true);

                //Add MK to the title
                InfoTitle.text = tower.Type.ToString() + " - MK" + tower.CurrentLevel;

            //Pull projPropInfo based on level
            ProjectileProperties projProp = ProjectileUtilities.GetProjectilePropertiesByTower(tower.Type, tower.CurrentLevel);


            //Pull updated stats
            DamageType.text = LocalizationManager.GetTranslation(projProp.DamageType.ToString());
            Damage.text = ResearchUtilities.GetTotalDamage(projProp.DamageType, projProp.Damage, projProp.Tier).ToString();
            ArmorPen.text = ResearchUtilities.GetTotalAP(projProp.DamageType, projProp.ArmorPenetration).ToString();
            RoF.text = ResearchUtilities.GetTotalRateOfFire(tower.Properties.RateOfFire).ToString();

            //Update the tower description
            InfoContent.text = tower.Type.GetTowerInfo();
        }else
        {
            // Walls have no projectile stats, so every stat field shows a dash and no target icon
            // is turned on.
            DamageType.text = "-";
            Damage.text = "-";
            ArmorPen.text = "-";
            RoF.text = "-";

            //Update the tower description
            InfoContent.text = tower.Type.GetTowerInfo();

            InfoTitle.text = tower.Type.ToString();
        }

        gameObject.SetActiveWithCheck(true);
    }

    private void OnDisable()
    {
        // After a wall was shown, no icon was set, so there is nothing to hide.
        if(_currentIcon != null)
        {
            _currentIcon.SetActiveWithCheck(false);
            // Clearing the field keeps a later wall opening from hiding an icon that belonged to
            // an earlier tower.
            _currentIcon = null;
        }
    }
}
