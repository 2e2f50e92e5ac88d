/*
 * Tests research end to end through the game's own managers. Each test starts from a reset and
 * booted game and grants research points, from gems or from an enemy's bounty. It then buys node
 * levels, either directly through ResearchManager's select-then-unlock or through a research
 * window built in code. Finally it checks node levels, the points left, the button labels,
 * persistence across a restart, and the bonuses seen in a started game or in damage sums.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Research: earned in play, the tree and its purchase, and its effects.
/// </summary>
public class ResearchTests
{
    public ResearchTests()
    {
        // xUnit makes a new instance for each test, so every test gets fresh PlayerPrefs and
        // cleared static state, including an empty research tree, before the boot runs.
        TestGame.Reset();
        TestGame.Boot();
    }

    private static ResearchNode Node(ResearchBranches branch, ResearchNodes node)
    {
        // The tree is indexed first by the branch as an int, then by the node key.
        return ResearchManager.ResearchTree[(int)branch][node];
    }

    private static void Buy(ResearchBranches branch, ResearchNodes node, int levels)
    {
        for (int i = 0; i < levels; i++)
        {
            // Each level is a select followed by an unlock, so levels counts attempts: a refused
            // one, such as one the player lacks the points for, changes nothing.
            ResearchManager.SelectNode(Vector2.zero, branch, node);
            ResearchManager.UnlockCurrentNode();
        }
    }

    /// <summary>
    /// The research window as its scene holds it: the controller, its world canvas with one node
    /// button (no previous node button to link to), the upper canvas the button labels go on, and an
    /// unlock button.
    /// </summary>
    private static ResearchUIController OpenResearchScene(ResearchBranches branch, ResearchNodes node, out ResearchButton button, out GameObject upper)
    {
        GameObject root = new GameObject("Research");
        // Inactive while its fields are filled, so the controller's components wake only once
        // their canvases and button are set.
        root.SetActive(false);
        ResearchUIController ui = root.AddComponent<ResearchUIController>();

        ui.WorldCanvas = new GameObject("WorldCanvas");
        ui.WorldCanvas.transform.SetParent(root.transform);
        upper = new GameObject("UpperCanvas");
        upper.transform.SetParent(root.transform);
        ui.UpperCanvas = upper;
        ui.UnlockButton.AddComponent<SpriteRenderer>();
        ui.UnlockButton.AddComponent<BoxCollider2D>();

        GameObject buttonObject = new GameObject("Node");
        buttonObject.transform.SetParent(ui.WorldCanvas.transform);
        buttonObject.AddComponent<SpriteRenderer>();
        button = buttonObject.AddComponent<ResearchButton>();
        button.Branch = branch;
        button.Node = node;
        button.UpperCanvas = upper.AddComponent<Canvas>();
        button.PreviousNode = null;

        root.SetActive(true);
        // One frame after activation lets the window's components start before the test taps.
        Engine.Step();
        return ui;
    }

    [Fact]
    public void J25_FullResearchMeter_GivesAPoint_AndItsRewardFliesToTheCounter()
    {
        CurrentPlayer.InstantiateGamePlayer(new PlayerProperties(100, 1000, 50, 100));
        GDGameManager.Instance.NewInfoClosed();

        GameObject counter = new GameObject("ResearchCounter");
        CircleCollider2D trigger = counter.AddComponent<CircleCollider2D>();
        // The counter sits at the origin inside a 20-unit trigger circle, and the meter is at
        // (300, 200), so the reward has to travel that far before the counter's text changes.
        trigger.radius = 20f;
        trigger.isTrigger = true;
        ResearchAnimation animation = counter.AddComponent<ResearchAnimation>();

        GameObject meter = new GameObject("ResearchMeter");
        meter.transform.position = new Vector3(300f, 200f, 0f);
        meter.AddComponent<ResearchMeterController>();

        // An enemy's research bounty fills the meter.
        CurrentPlayer.ResearchMeter += ResearchUtilities.GetTotalResearchBounty(100f);
        Engine.Step();

        Assert.Equal(1f, CurrentPlayer.ResearchPoints);
        Assert.Equal(0f, CurrentPlayer.ResearchMeter);

        // The wait is capped at 900 frames, so a reward that never arrives fails the assert
        // instead of hanging.
        for (int i = 0; i < 900 && animation.ResearchText.text != "1"; i++)
        {
            Engine.Step();
        }
        Assert.Equal("1", animation.ResearchText.text);
    }

    [Fact]
    public void J29_BuyingALevel_TakesThePoints_RefreshesTheTree_AndIsFoundAgainAfterARestart()
    {
        CurrentPlayer.AddResearchFromGems(100);
        ResearchUIController ui = OpenResearchScene(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_I, out ResearchButton button, out GameObject upper);

        // The tap selects the node in the window, and Unlock buys it through the window.
        button.OnTap.Invoke();
        ui.Unlock();

        Assert.Equal(1, Node(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_I).CurrentLevel);
        // 100 gem points minus 70 left means the first level cost 30 points.
        Assert.Equal(70f, CurrentPlayer.ResearchPoints);
        // The window is closed, yet its node buttons are refreshed.
        Assert.Contains(upper.GetComponentsInChildren<Text>(true), t => t.text == "1/30");

        // Restart reruns the reset of static state and the boot without a new data folder, so the
        // level and points come back from the saved PlayerPrefs.
        TestGame.Restart();

        Assert.Equal(1, Node(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_I).CurrentLevel);
        Assert.Equal(70f, CurrentPlayer.ResearchPoints);
    }

    [Fact]
    public void J30_BoughtLevels_RaiseTheStartHealthManaCapAndManaRegenerationOfAStartedGame()
    {
        CurrentPlayer.AddResearchFromGems(10000);
        Buy(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_I, 5);
        Buy(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_I, 5);
        Buy(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaRegen_I, 5);
        // The levels are bought before the game starts, so its starting values already include
        // them.
        TestGame.Scene();
        TestGame.Launch(Layouts.Corner_Original);

        Assert.Equal(105f, CurrentPlayer.Health);
        Assert.Equal(105, CurrentPlayer.ManaCap);
        // Five seconds of play regain 5% more than the base mana per second.
        CurrentPlayer.Mana = 0f;
        Engine.Steps(300);
        // At 60 steps a second, 300 steps are five seconds; 5 × 1.05 = 5.25 means one base mana a
        // second.
        Assert.Equal(5.25f, CurrentPlayer.Mana, 2);
    }

    [Fact]
    public void Research_ANodeIsLockedByStarsAndByItsPreviousNode_AndTheWindowRefusesIt()
    {
        CurrentPlayer.AddResearchFromGems(10000);
        ResearchUIController ui = OpenResearchScene(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_II, out ResearchButton button, out GameObject upper);
        ResearchNode node = Node(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_II);

        button.OnTap.Invoke();
        ui.Unlock();
        Assert.Equal(0, node.CurrentLevel);
        Assert.Equal(10000f, CurrentPlayer.ResearchPoints);

        CampaignManager.TotalStarsEarned = 9;
        // Nine stars alone still leave Tier II locked.
        Assert.True(node.IsLocked);
        Buy(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_I, 4);
        ResearchManager.SelectNode(Vector2.zero, ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_I);
        ui.Unlock();
        Assert.False(node.IsLocked);
        // The window's refresh labels the node it has just unlocked.
        Assert.Contains(upper.GetComponentsInChildren<Text>(true), t => t.text == "0/" + node.PerLevelInformation.Count);
    }

    [Fact]
    public void Research_ALevelCostingMoreThanThePointsHeldIsNotBought()
    {
        // 29 points are below the cost of that node's first level.
        CurrentPlayer.AddResearchFromGems(29);

        Buy(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_I, 1);

        Assert.Equal(0, Node(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_I).CurrentLevel);
        Assert.Equal(29f, CurrentPlayer.ResearchPoints);
    }

    [Fact]
    public void ResearchUtilities_TiersOfALineAddUp_AndTowerDamageCountsOnlyForTowerShots()
    {
        CurrentPlayer.AddResearchFromGems(10000);
        CampaignManager.TotalStarsEarned = 9;

        Buy(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_I, 5);
        Buy(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_II, 1);

        Assert.Equal(106.5f, ResearchUtilities.GetTotalDamage(GameEnums.DamageType.Physical, 100f, 1), 3);
        Assert.Equal(100f, ResearchUtilities.GetTotalDamage(GameEnums.DamageType.Physical, 100f, 0), 3);
    }
}
