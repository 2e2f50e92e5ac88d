/*
 * The menu over the selected tile (GameUIManager drives it). An empty tile shows the build menu,
 * whose tower buttons ask to build through InputManager.BuildOrSelectTower; a tile holding a tower
 * shows that tower's info panel and range, and, for towers with a target priority, the button that
 * cycles it. CanBuildTower refuses a tower that would cut any enemy core's ground path to the
 * player cores it reaches.
 */
using System.Collections.Generic;
using MelnoRo.Utilities.Buttons;
using UnityEngine;
using UnityEngine.UI;

public class TileSelector : MonoBehaviour
{
    public GameObject BuildMenu;
    /// <summary>
    /// The build menu's buttons; ButtonTowers holds the tower of each, in the same order.
    /// </summary>
    public SimpleButton[] TowerButtons = new SimpleButton[0];
    public GameEnums.Towers[] ButtonTowers = new GameEnums.Towers[0];

    public GameObject TowerMenu;
    public SimpleButton PriorityButton;
    public Text PriorityText;
    public TowerInfoUpdate InfoPanel;
    /// <summary>
    /// A circle one unit across, scaled to the range shown.
    /// </summary>
    public GameObject RangeIndicator;

    private void Awake()
    {
        for (int i = 0; i < TowerButtons.Length; i++)
        {
            SimpleButton button = TowerButtons[i];
            GameEnums.Towers tower = ButtonTowers[i];
            button.OnTap.AddListener(() => InputManager.BuildOrSelectTower(tower, 1, button.transform.position));
        }

        PriorityButton.OnTap.AddListener(CyclePriority);
    }

    /// <summary>
    /// Opens the menu for the tile: the build menu on an empty tile, the tower menu on a tower.
    /// </summary>
    public void SetMenu(Tile tile)
    {
        ClearSelections();
        transform.position = tile.TileTransform.position;

        if (tile.HasTower)
        {
            TowerMenu.SetActiveWithCheck(true);
            PriorityButton.gameObject.SetActiveWithCheck(tile.Tower.HasPriority);
            PriorityText.text = tile.Tower.TargetPriority.ToString();
            InfoPanel.gameObject.SetActiveWithCheck(true);
            PreviewRange(tile.Tower.Range * tile.Tower.RangeBuff);
        }
        else
        {
            BuildMenu.SetActiveWithCheck(true);
        }
    }

    public void ClearSelections()
    {
        BuildMenu.SetActiveWithCheck(false);
        TowerMenu.SetActiveWithCheck(false);
        InfoPanel.gameObject.SetActiveWithCheck(false);
        RangeIndicator.SetActiveWithCheck(false);
    }

    /// <summary>
    /// True when, with a tower on the tile, every enemy core still has a ground path to each
    /// player core it reached when the game started (EnemyManager.CoreMap).
    /// </summary>
    public bool CanBuildTower(Tile tile)
    {
        bool walkable = tile.WalkableOverride;
        tile.WalkableOverride = false;

        bool open = true;
        foreach (KeyValuePair<Tile, List<Tile>> cores in Singleton<EnemyManager>.Instance.CoreMap)
        {
            for (int i = 0; i < cores.Value.Count && open; i++)
            {
                open = AStarPathFinder.TestPath(cores.Key, cores.Value[i]);
            }
        }

        tile.WalkableOverride = walkable;
        return open;
    }

    /// <summary>
    /// Shows a range circle over the selected tile.
    /// </summary>
    public void PreviewRange(float range)
    {
        RangeIndicator.transform.position = transform.position;
        RangeIndicator.transform.localScale = new Vector3(range * 2f, range * 2f, 1f);
        RangeIndicator.SetActiveWithCheck(true);
    }

    /// <summary>
    /// Shows the info panel for the tower being previewed (InputManager.TowerOverride).
    /// </summary>
    public void PreviewStats()
    {
        // Re-enabling refills the panel.
        InfoPanel.gameObject.SetActiveWithCheck(false);
        InfoPanel.gameObject.SetActiveWithCheck(true);
    }

    /// <summary>
    /// Steps the selected tower to its next target priority.
    /// </summary>
    public void CyclePriority()
    {
        ProjectileTower tower = InputManager.SelectedTile.Tower as ProjectileTower;
        tower.CyclePriority();
        PriorityText.text = tower.TargetPriority.ToString();
    }
}
