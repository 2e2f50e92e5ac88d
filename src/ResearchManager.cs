/*
 * Builds and holds the four-branch research tree as a list of per-branch dictionaries keyed by
 * node, lets a UI select a node and buy that node's next level with the player's research points,
 * and persists every node's PersistedData record through SecureDataManager under the
 * "ResearchData" key. Initialize must run before anything else: it reads the saved record list (or
 * builds default records when it is missing, empty or older than _version), then creates every
 * ResearchNode with its level table from GetResearchLevels, a star value and a PreviousNodeData
 * link. SelectNode stores the chosen node in SelectedNode and raises OnResearchNodeSelected, and
 * UnlockCurrentNode then acts on that stored node and saves. GetPersistedData and
 * LoadPersistedData move the same per-node records out of and back into the built tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SecPlayerPrefs;
using UnityEngine;

/// <summary>
/// All state is static, so there is exactly one tree, one selection and one set of event
/// subscribers for the whole process; every method reads or writes the same ResearchTree that
/// Initialize fills.
/// </summary>
public static class ResearchManager
{
    /// <summary>
    /// Indexed by the integer value of ResearchBranches, each entry maps a node to its
    /// ResearchNode. Initialize adds the dictionaries in the order offense, towers, utility,
    /// abilities, so that order must line up with the enum's values. It appends without clearing,
    /// so the branch indexes used elsewhere only line up when Initialize runs once.
    /// </summary>
    public static List<Dictionary<ResearchNodes, ResearchNode>> ResearchTree = new List<Dictionary<ResearchNodes, ResearchNode>>();
    /// <summary>
    /// Handler signature for OnResearchNodeSelected; the position is whatever the caller handed to
    /// SelectNode, forwarded unchanged.
    /// </summary>
    public delegate void ResearchNodeSelected(Vector2 position);

    /// <summary>
    /// Base costs per tier. GetResearchLevels multiplies the base by the level number, so a tier-I
    /// line built from 30 charges 30, 60, 90 and so on, reaching 30 × 30 = 900 for its thirtieth
    /// level; tier V reaches 50 × 30 = 1500.
    /// </summary>
    private static int LEVEL1_COST = 30;
    private static int LEVEL2_COST = 35;
    private static int LEVEL3_COST = 40;
    private static int LEVEL4_COST = 45;
    private static int LEVEL5_COST = 50;

    /// <summary>
    /// Per-level amount per tier, also multiplied by the level number: LEVEL2_AMOUNT of 0.75 gives
    /// 0.75, 1.5, 2.25 and up to 22.5 at level 30. Higher tiers therefore step by less per level
    /// while costing more per level.
    /// </summary>
    private static float LEVEL1_AMOUNT = 1f;
    private static float LEVEL2_AMOUNT = .75f;
    private static float LEVEL3_AMOUNT = .50f;
    private static float LEVEL4_AMOUNT = .25f;
    private static float LEVEL5_AMOUNT = .10f;

    /// <summary>
    /// Star values handed to each ResearchNode by tier (0, 9, 18, 36, 64); single-level nodes pass
    /// their own literals instead, such as 80 or 100. This class only passes them on and never
    /// reads them back.
    /// </summary>
    private static int LEVEL1_STARS = 0;
    private static int LEVEL2_STARS = 9;
    private static int LEVEL3_STARS = 18;
    private static int LEVEL4_STARS = 36;
    private static int LEVEL5_STARS = 64;

    /// <summary>
    /// Initialize compares the first saved record's Version with this value; anything lower makes
    /// it throw the saved list away and build fresh default records, so raising it replaces every
    /// player's stored research records on the next launch.
    /// </summary>
    private static float _version = 2;

    /// <summary>
    /// Holds the ResearchNode object from the tree, so a level bought through it shows up in
    /// ResearchTree too. It stays null until the first SelectNode call, and UnlockCurrentNode
    /// dereferences it without a check, so selection must come first.
    /// </summary>
    public static ResearchNode SelectedNode;

    /// <summary>
    /// Raised by SelectNode only after SelectedNode has been updated, so a handler can read the new
    /// selection straight from SelectedNode.
    /// </summary>
    public static event ResearchNodeSelected OnResearchNodeSelected;

    /// <summary>
    /// Resolves the node inside the given branch's dictionary, records it as the selection, then
    /// notifies listeners. The list index throws ArgumentOutOfRangeException if Initialize has not
    /// built that branch, and the dictionary lookup throws KeyNotFoundException if the node belongs
    /// to a different branch than the one passed.
    /// </summary>
    public static void SelectNode(Vector2 position, ResearchBranches branch, ResearchNodes node)
    {
        // The branch enum is cast to int to index the list, which is why the add order in
        // Initialize has to match the enum.
        SelectedNode = ResearchTree[(int)branch][node];
        // A field-like event with no subscribers is null, and invoking it would throw
        // NullReferenceException, so raising is skipped in that case.
        if (OnResearchNodeSelected != null)
        {
            // Only the position travels with the event; handlers that need the node itself read
            // SelectedNode.
            OnResearchNodeSelected(position);
        }
    }

    /// <summary>
    /// Buys one level of SelectedNode when the level cap and the player's research points allow it,
    /// then writes the whole tree to storage and triggers an auto-save whether or not a level was
    /// bought.
    /// </summary>
    public static void UnlockCurrentNode()
    {
        // CurrentLevel counts levels already bought and also serves as the index of the next
        // level's entry, because GetResearchLevels stores level 1 at index 0. Example: a node built
        // from base 35 at CurrentLevel 2 reads index 2, cost 35 × 3 = 105; with 100 points nothing
        // happens, with 105 the purchase goes through. At CurrentLevel 30 the first test fails and
        // the && stops the list from being read past its end.
        if (SelectedNode.CurrentLevel < SelectedNode.PerLevelInformation.Count && CurrentPlayer.ResearchPoints >= SelectedNode.PerLevelInformation[SelectedNode.CurrentLevel].ResearchCost)
        {
            // Points are spent before the level rises, so the cost charged is the one read at the
            // old CurrentLevel index, the same value just checked.
            CurrentPlayer.UseResearch(SelectedNode.PerLevelInformation[SelectedNode.CurrentLevel].ResearchCost);
            // After this increment the next call reads the following entry, e.g. 0 becomes 1 and
            // the next price for a base-30 line becomes 60.
            SelectedNode.CurrentLevel++;
        }

        // Same "ResearchData" key as in Initialize and LoadPersistedData; if these keys ever
        // differ, saves land in a slot Initialize never reads.
        SecureDataManager<List<PersistedResearchNodeData>> dataManager = new SecureDataManager<List<PersistedResearchNodeData>>("ResearchData");
        // Flattens every branch's nodes into one list of PersistedData records, offense first.
        // Initialize re-keys the records by Node when reading, so the position of a record in this
        // list carries no meaning.
        var data = ResearchTree.SelectMany(x => x.Values.Select(y => y.PersistedData)).ToList();
        // The full tree is written each time, not just the node that changed, so the stored list
        // always holds one record per built node.
        dataManager.Save(data);
        // Runs after the research list is written, so the auto-save follows the new research
        // state; LoadPersistedData does not make this call.
        SaveManager.AutoSave();
    }

    /// <summary>
    /// Reads stored records, falls back to defaults when needed, then builds and appends the four
    /// branch dictionaries in offense, towers, utility, abilities order, handing each ResearchNode
    /// its own record, display text, level table, star value and PreviousNodeData link.
    /// </summary>
    public static void Initialize()
    {
        SecureDataManager<List<PersistedResearchNodeData>> dataManager = new SecureDataManager<List<PersistedResearchNodeData>>("ResearchData");
        // Whatever comes back here decides each node's starting record; the code below handles a
        // null or empty result.
        var data = dataManager.Get();
        // Defaults are built when nothing is stored, the list is empty, or its first record's
        // Version is below _version. Only data[0] is checked, which works because the list is
        // always written as a whole. The defaults are not saved here; they reach storage on the
        // next UnlockCurrentNode or LoadPersistedData.
        if (data == null || data.Count == 0 || data[0].Version < _version)
        {
            // Starts from an empty list so nothing from an outdated save survives into the rebuilt
            // records.
            data = new List<PersistedResearchNodeData>();

            //Offense nodes
            for (int i = (int)ResearchNodes.Offense_PhysicalDamage_I; i <= (int)ResearchNodes.Offense_FrostEffect_V; i++)
            {
                // Each loop walks the enum's integer values from a branch's first named node to
                // its last, so it relies on that branch's nodes being contiguous in ResearchNodes.
                // A node outside these bounds gets no record, and its dictData lookup further down
                // would throw KeyNotFoundException.
                data.Add(new PersistedResearchNodeData(ResearchBranches.Offense, (ResearchNodes)i, 0));
            }

            //Towers nodes
            for (int i = (int)ResearchNodes.Towers_TowerDamage_I; i <= (int)ResearchNodes.Towers_TowerRateOfFire_V; i++)
            {
                // Tower records span Towers_TowerDamage_I to Towers_TowerRateOfFire_V; every value
                // between them gets a record tagged with the Towers branch.
                data.Add(new PersistedResearchNodeData(ResearchBranches.Towers, (ResearchNodes)i, 0));
            }

            //Utility nodes
            for (int i = (int)ResearchNodes.Utility_PlayerHealth_I; i <= (int)ResearchNodes.Utility_ComboLevel_II; i++)
            {
                // Utility records end at Utility_ComboLevel_II, so both single-level combo nodes
                // must sit inside this enum range to receive records.
                data.Add(new PersistedResearchNodeData(ResearchBranches.Utility, (ResearchNodes)i, 0));
            }

            //Abilities nodes
            for (int i = (int)ResearchNodes.Abilities_ManaMeterLimit_I; i <= (int)ResearchNodes.Abilities_CoreShield_I; i++)
            {
                // Ability records end at Abilities_CoreShield_I; the three single-level ability
                // nodes must fall inside the range like the five-tier lines.
                data.Add(new PersistedResearchNodeData(ResearchBranches.Abilities, (ResearchNodes)i, 0));
            }
        }

        // Re-keys the records by node so each ResearchNode below can be handed its own record.
        // ToDictionary throws ArgumentException if two records share a Node, and each
        // dictData[...] lookup throws if a node has no record at all.
        var dictData = data.ToDictionary(x => x.Node, x => x);

        #region Offense Branch

        // Capacity 41 matches the offense nodes added below: eight lines of five tiers plus the
        // single TrueDamage node. The keys are compared through ResearchNodeComparer rather than
        // the default comparer.
        var offenseNodes = new Dictionary<ResearchNodes, ResearchNode>(41, new ResearchNodeComparer());
        // No PreviousNodeData (null), which makes this the entry node of the offense branch.
        // LEVEL1_COST and LEVEL1_AMOUNT over 30 levels give level n an amount of n and a cost of
        // 30n.
        offenseNodes.Add(ResearchNodes.Offense_PhysicalDamage_I,
            new ResearchNode(dictData[ResearchNodes.Offense_PhysicalDamage_I],
                ResearchNames.Offense_PhysicalDamage + " I",
                ResearchDescriptions.Offense_PhysicalDamage,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, null));

        // Physical damage tiers II to V pass their own amounts (1.5, 2, 2.5, 5) in place of the
        // falling LEVELn_AMOUNT values, so this line's per-level step grows with the tier while
        // cost and star values still follow the tier constants. Each tier links to the tier before
        // it.
        offenseNodes.Add(ResearchNodes.Offense_PhysicalDamage_II,
            new ResearchNode(dictData[ResearchNodes.Offense_PhysicalDamage_II],
                ResearchNames.Offense_PhysicalDamage + " II",
                ResearchDescriptions.Offense_PhysicalDamage,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, 1.50f, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_I, 5)));

        // Tier III steps by 2 per level at 40 per level of cost: level 10 gives 20 and costs 400.
        offenseNodes.Add(ResearchNodes.Offense_PhysicalDamage_III,
            new ResearchNode(dictData[ResearchNodes.Offense_PhysicalDamage_III],
                ResearchNames.Offense_PhysicalDamage + " III",
                ResearchDescriptions.Offense_PhysicalDamage,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, 2.00f, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_II, 5)));

        // Tier IV steps by 2.5 at 45 per level, so level 30 reaches 75 for a cost of 1350.
        offenseNodes.Add(ResearchNodes.Offense_PhysicalDamage_IV,
            new ResearchNode(dictData[ResearchNodes.Offense_PhysicalDamage_IV],
                ResearchNames.Offense_PhysicalDamage + " IV",
                ResearchDescriptions.Offense_PhysicalDamage,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, 2.50f, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_III, 5)));

        // Tier V steps by 5 at 50 per level, so level 30 reaches 150 for a cost of 1500, the
        // largest per-level gain in the offense branch.
        offenseNodes.Add(ResearchNodes.Offense_PhysicalDamage_V,
            new ResearchNode(dictData[ResearchNodes.Offense_PhysicalDamage_V],
                ResearchNames.Offense_PhysicalDamage + " V",
                ResearchDescriptions.Offense_PhysicalDamage,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, 5.00f, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_IV, 5)));

        // Single-level node: GetResearchLevels(2000, 1.00f, 1) yields one entry with amount 1 and
        // cost 2000, so one purchase maxes it. It links to Offense_PhysicalDamage_V, passes 80 as
        // its star value, and its name carries no numeral suffix.
        offenseNodes.Add(ResearchNodes.Offense_TrueDamage_I,
            new ResearchNode(dictData[ResearchNodes.Offense_TrueDamage_I],
                ResearchNames.Offense_TrueDamage,
                ResearchDescriptions.Offense_TrueDamage,
                "{0}%",
                GetResearchLevels(2000, 1.00f, 1), 80, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_V, 5)));

        offenseNodes.Add(ResearchNodes.Offense_PhysicalPen_I,
            new ResearchNode(dictData[ResearchNodes.Offense_PhysicalPen_I],
                ResearchNames.Offense_PhysicalPenetration + " I",
                ResearchDescriptions.Offense_PhysicalPenetration,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_I, 5)));

        // From here on most lines use the matching LEVELn trio: tier II costs 35n per level n for
        // 0.75n, with 9 as its star value.
        offenseNodes.Add(ResearchNodes.Offense_PhysicalPen_II,
            new ResearchNode(dictData[ResearchNodes.Offense_PhysicalPen_II],
                ResearchNames.Offense_PhysicalPenetration + " II",
                ResearchDescriptions.Offense_PhysicalPenetration,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_II, 5)));

        // Tier III under the standard trio: level 30 gives 0.5 × 30 = 15 for 40 × 30 = 1200.
        offenseNodes.Add(ResearchNodes.Offense_PhysicalPen_III,
            new ResearchNode(dictData[ResearchNodes.Offense_PhysicalPen_III],
                ResearchNames.Offense_PhysicalPenetration + " III",
                ResearchDescriptions.Offense_PhysicalPenetration,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_III, 5)));

        // Tier IV under the standard trio: level 30 gives 0.25 × 30 = 7.5 for 45 × 30 = 1350.
        offenseNodes.Add(ResearchNodes.Offense_PhysicalPen_IV,
            new ResearchNode(dictData[ResearchNodes.Offense_PhysicalPen_IV],
                ResearchNames.Offense_PhysicalPenetration + " IV",
                ResearchDescriptions.Offense_PhysicalPenetration,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_IV, 5)));

        // Tier V under the standard trio: level n gives 0.1n as a float product for 50n, so level
        // 30 shows about 3 and costs 1500.
        offenseNodes.Add(ResearchNodes.Offense_PhysicalPen_V,
            new ResearchNode(dictData[ResearchNodes.Offense_PhysicalPen_V],
                ResearchNames.Offense_PhysicalPenetration + " V",
                ResearchDescriptions.Offense_PhysicalPenetration,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_V, 5)));

        // Shield damage tier n links to penetration tier n, giving the chain physical damage, then
        // penetration, then shield damage at each tier.
        offenseNodes.Add(ResearchNodes.Offense_ShieldDamage_I,
            new ResearchNode(dictData[ResearchNodes.Offense_ShieldDamage_I],
                ResearchNames.Offense_ShieldDamage + " I",
                ResearchDescriptions.Offense_ShieldDamage,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalPen_I, 5)));

        // Linked to PhysicalPen_II, so this tier hangs off the second tier of penetration, not off
        // ShieldDamage_I.
        offenseNodes.Add(ResearchNodes.Offense_ShieldDamage_II,
            new ResearchNode(dictData[ResearchNodes.Offense_ShieldDamage_II],
                ResearchNames.Offense_ShieldDamage + " II",
                ResearchDescriptions.Offense_ShieldDamage,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalPen_II, 5)));

        offenseNodes.Add(ResearchNodes.Offense_ShieldDamage_III,
            new ResearchNode(dictData[ResearchNodes.Offense_ShieldDamage_III],
                ResearchNames.Offense_ShieldDamage + " III",
                ResearchDescriptions.Offense_ShieldDamage,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalPen_III, 5)));

        // Tier IV keeps the standard trio: 45n cost, 0.25n amount, 36 as its star value.
        offenseNodes.Add(ResearchNodes.Offense_ShieldDamage_IV,
            new ResearchNode(dictData[ResearchNodes.Offense_ShieldDamage_IV],
                ResearchNames.Offense_ShieldDamage + " IV",
                ResearchDescriptions.Offense_ShieldDamage,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalPen_IV, 5)));

        // The last shield tier links to PhysicalPen_V; no offense node links to any shield damage
        // node.
        offenseNodes.Add(ResearchNodes.Offense_ShieldDamage_V,
            new ResearchNode(dictData[ResearchNodes.Offense_ShieldDamage_V],
                ResearchNames.Offense_ShieldDamage + " V",
                ResearchDescriptions.Offense_ShieldDamage,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalPen_V, 5)));

        // Elemental damage branches off physical damage tier by tier, alongside penetration, and
        // opens the effect lines that follow.
        offenseNodes.Add(ResearchNodes.Offense_ElementalDamage_I,
            new ResearchNode(dictData[ResearchNodes.Offense_ElementalDamage_I],
                ResearchNames.Offense_ElementalDamage + " I",
                ResearchDescriptions.Offense_ElementalDamage,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_I, 5)));

        // Like physical damage, elemental tiers II to V pass their own amounts (1.5, 2, 2.5, 3),
        // so this line grows with the tier instead of shrinking.
        offenseNodes.Add(ResearchNodes.Offense_ElementalDamage_II,
            new ResearchNode(dictData[ResearchNodes.Offense_ElementalDamage_II],
                ResearchNames.Offense_ElementalDamage + " II",
                ResearchDescriptions.Offense_ElementalDamage,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, 1.50f, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_II, 5)));

        offenseNodes.Add(ResearchNodes.Offense_ElementalDamage_III,
            new ResearchNode(dictData[ResearchNodes.Offense_ElementalDamage_III],
                ResearchNames.Offense_ElementalDamage + " III",
                ResearchDescriptions.Offense_ElementalDamage,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, 2.00f, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_III, 5)));

        // Tier IV steps by 2.5 at 45 per level; level 4 gives 10 for a cost of 180.
        offenseNodes.Add(ResearchNodes.Offense_ElementalDamage_IV,
            new ResearchNode(dictData[ResearchNodes.Offense_ElementalDamage_IV],
                ResearchNames.Offense_ElementalDamage + " IV",
                ResearchDescriptions.Offense_ElementalDamage,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, 2.50f, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_IV, 5)));

        // Tier V is where the two damage lines differ: 3 per level here against 5 on physical
        // damage V, at the same 50 per level of cost.
        offenseNodes.Add(ResearchNodes.Offense_ElementalDamage_V,
            new ResearchNode(dictData[ResearchNodes.Offense_ElementalDamage_V],
                ResearchNames.Offense_ElementalDamage + " V",
                ResearchDescriptions.Offense_ElementalDamage,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, 3.00f, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_PhysicalDamage_V, 5)));

        // Bio, fire and frost effect tiers all link to the elemental damage node of the same tier,
        // so buying into elemental tier n concerns three effect lines at once.
        offenseNodes.Add(ResearchNodes.Offense_BioEffect_I,
            new ResearchNode(dictData[ResearchNodes.Offense_BioEffect_I],
                ResearchNames.Offense_BioEffect + " I",
                ResearchDescriptions.Offense_BioEffect,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_I, 5)));

        offenseNodes.Add(ResearchNodes.Offense_BioEffect_II,
            new ResearchNode(dictData[ResearchNodes.Offense_BioEffect_II],
                ResearchNames.Offense_BioEffect + " II",
                ResearchDescriptions.Offense_BioEffect,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_II, 5)));

        // Standard tier III trio; bio III at level 2 gives 1 for a cost of 80.
        offenseNodes.Add(ResearchNodes.Offense_BioEffect_III,
            new ResearchNode(dictData[ResearchNodes.Offense_BioEffect_III],
                ResearchNames.Offense_BioEffect + " III",
                ResearchDescriptions.Offense_BioEffect,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_III, 5)));

        offenseNodes.Add(ResearchNodes.Offense_BioEffect_IV,
            new ResearchNode(dictData[ResearchNodes.Offense_BioEffect_IV],
                ResearchNames.Offense_BioEffect + " IV",
                ResearchDescriptions.Offense_BioEffect,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_IV, 5)));

        // Links to Offense_ElementalDamage_V, the same node as fire V and frost V.
        offenseNodes.Add(ResearchNodes.Offense_BioEffect_V,
            new ResearchNode(dictData[ResearchNodes.Offense_BioEffect_V],
                ResearchNames.Offense_BioEffect + " V",
                ResearchDescriptions.Offense_BioEffect,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_V, 5)));

        // Display text comes from the FlameEffect entries of ResearchNames and
        // ResearchDescriptions while the key is Offense_FireEffect_I; the two are paired only
        // here.
        offenseNodes.Add(ResearchNodes.Offense_FireEffect_I,
            new ResearchNode(dictData[ResearchNodes.Offense_FireEffect_I],
                ResearchNames.Offense_FlameEffect + " I",
                ResearchDescriptions.Offense_FlameEffect,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_I, 5)));

        offenseNodes.Add(ResearchNodes.Offense_FireEffect_II,
            new ResearchNode(dictData[ResearchNodes.Offense_FireEffect_II],
                ResearchNames.Offense_FlameEffect + " II",
                ResearchDescriptions.Offense_FlameEffect,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_II, 5)));

        // Standard tier III trio linked to ElementalDamage_III, same as bio III and frost III.
        offenseNodes.Add(ResearchNodes.Offense_FireEffect_III,
            new ResearchNode(dictData[ResearchNodes.Offense_FireEffect_III],
                ResearchNames.Offense_FlameEffect + " III",
                ResearchDescriptions.Offense_FlameEffect,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_III, 5)));

        offenseNodes.Add(ResearchNodes.Offense_FireEffect_IV,
            new ResearchNode(dictData[ResearchNodes.Offense_FireEffect_IV],
                ResearchNames.Offense_FlameEffect + " IV",
                ResearchDescriptions.Offense_FlameEffect,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_IV, 5)));

        // Tier V of fire uses 50n and 0.1n like every standard tier V.
        offenseNodes.Add(ResearchNodes.Offense_FireEffect_V,
            new ResearchNode(dictData[ResearchNodes.Offense_FireEffect_V],
                ResearchNames.Offense_FlameEffect + " V",
                ResearchDescriptions.Offense_FlameEffect,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_V, 5)));

        offenseNodes.Add(ResearchNodes.Offense_FrostEffect_I,
            new ResearchNode(dictData[ResearchNodes.Offense_FrostEffect_I],
                ResearchNames.Offense_FrostEffect + " I",
                ResearchDescriptions.Offense_FrostEffect,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_I, 5)));

        offenseNodes.Add(ResearchNodes.Offense_FrostEffect_II,
            new ResearchNode(dictData[ResearchNodes.Offense_FrostEffect_II],
                ResearchNames.Offense_FrostEffect + " II",
                ResearchDescriptions.Offense_FrostEffect,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_II, 5)));

        // Standard tier III trio; at level 30 this gives 15 for 1200.
        offenseNodes.Add(ResearchNodes.Offense_FrostEffect_III,
            new ResearchNode(dictData[ResearchNodes.Offense_FrostEffect_III],
                ResearchNames.Offense_FrostEffect + " III",
                ResearchDescriptions.Offense_FrostEffect,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_III, 5)));

        offenseNodes.Add(ResearchNodes.Offense_FrostEffect_IV,
            new ResearchNode(dictData[ResearchNodes.Offense_FrostEffect_IV],
                ResearchNames.Offense_FrostEffect + " IV",
                ResearchDescriptions.Offense_FrostEffect,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_IV, 5)));

        // Frost V ends the range scanned by the offense default-record loop in Initialize.
        offenseNodes.Add(ResearchNodes.Offense_FrostEffect_V,
            new ResearchNode(dictData[ResearchNodes.Offense_FrostEffect_V],
                ResearchNames.Offense_FrostEffect + " V",
                ResearchDescriptions.Offense_FrostEffect,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_ElementalDamage_V, 5)));

        // Electrical effect is the only effect line linked to another effect: tier n links to
        // frost tier n instead of elemental damage, one step deeper in the chain.
        offenseNodes.Add(ResearchNodes.Offense_ElectricalEffect_I,
            new ResearchNode(dictData[ResearchNodes.Offense_ElectricalEffect_I],
                ResearchNames.Offense_ElectricalEffect + " I",
                ResearchDescriptions.Offense_ElectricalEffect,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_FrostEffect_I, 5)));

        offenseNodes.Add(ResearchNodes.Offense_ElectricalEffect_II,
            new ResearchNode(dictData[ResearchNodes.Offense_ElectricalEffect_II],
                ResearchNames.Offense_ElectricalEffect + " II",
                ResearchDescriptions.Offense_ElectricalEffect,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_FrostEffect_II, 5)));

        // Linked to FrostEffect_III; the level table is the standard tier III one.
        offenseNodes.Add(ResearchNodes.Offense_ElectricalEffect_III,
            new ResearchNode(dictData[ResearchNodes.Offense_ElectricalEffect_III],
                ResearchNames.Offense_ElectricalEffect + " III",
                ResearchDescriptions.Offense_ElectricalEffect,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_FrostEffect_III, 5)));

        offenseNodes.Add(ResearchNodes.Offense_ElectricalEffect_IV,
            new ResearchNode(dictData[ResearchNodes.Offense_ElectricalEffect_IV],
                ResearchNames.Offense_ElectricalEffect + " IV",
                ResearchDescriptions.Offense_ElectricalEffect,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_FrostEffect_IV, 5)));

        // Deepest offense tier: it links to FrostEffect_V, which links to ElementalDamage_V, which
        // links to PhysicalDamage_V.
        offenseNodes.Add(ResearchNodes.Offense_ElectricalEffect_V,
            new ResearchNode(dictData[ResearchNodes.Offense_ElectricalEffect_V],
                ResearchNames.Offense_ElectricalEffect + " V",
                ResearchDescriptions.Offense_ElectricalEffect,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Offense, ResearchNodes.Offense_FrostEffect_V, 5)));


        // Added first, so the offense dictionary sits at index 0 of ResearchTree.
        ResearchTree.Add(offenseNodes);

        #endregion

        #region Towers Branch

        // Capacity 20 matches the four five-tier tower lines below.
        var towerNodes = new Dictionary<ResearchNodes, ResearchNode>(20, new ResearchNodeComparer());
        // Entry node of the towers branch, with no PreviousNodeData, 30 levels of 30n cost and
        // amount n.
        towerNodes.Add(ResearchNodes.Towers_TowerDamage_I,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerDamage_I],
                ResearchNames.Towers_Damage + " I",
                ResearchDescriptions.Towers_Damage,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, null));

        // Tower damage tiers II to V pass their own amounts (1.5, 2, 2.5, 5), the same shape as
        // offense physical damage.
        towerNodes.Add(ResearchNodes.Towers_TowerDamage_II,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerDamage_II],
                ResearchNames.Towers_Damage + " II",
                ResearchDescriptions.Towers_Damage,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, 1.50f, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_I, 5)));

        towerNodes.Add(ResearchNodes.Towers_TowerDamage_III,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerDamage_III],
                ResearchNames.Towers_Damage + " III",
                ResearchDescriptions.Towers_Damage,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, 2.00f, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_II, 5)));

        // Tier IV steps by 2.5; level 20 gives 50 for a cost of 900.
        towerNodes.Add(ResearchNodes.Towers_TowerDamage_IV,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerDamage_IV],
                ResearchNames.Towers_Damage + " IV",
                ResearchDescriptions.Towers_Damage,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, 2.50f, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_III, 5)));

        // Tier V steps by 5 per level, reaching 150 at level 30 for 1500.
        towerNodes.Add(ResearchNodes.Towers_TowerDamage_V,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerDamage_V],
                ResearchNames.Towers_Damage + " V",
                ResearchDescriptions.Towers_Damage,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, 5f, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_IV, 5)));

        // Tower cost tier n links to tower damage tier n and uses the standard trio.
        towerNodes.Add(ResearchNodes.Towers_TowerCost_I,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerCost_I],
                ResearchNames.Towers_Cost + " I",
                ResearchDescriptions.Towers_Cost,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_I, 5)));

        towerNodes.Add(ResearchNodes.Towers_TowerCost_II,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerCost_II],
                ResearchNames.Towers_Cost + " II",
                ResearchDescriptions.Towers_Cost,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_II, 5)));

        // Standard tier III: level 30 gives 15 for 1200.
        towerNodes.Add(ResearchNodes.Towers_TowerCost_III,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerCost_III],
                ResearchNames.Towers_Cost + " III",
                ResearchDescriptions.Towers_Cost,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_III, 5)));

        towerNodes.Add(ResearchNodes.Towers_TowerCost_IV,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerCost_IV],
                ResearchNames.Towers_Cost + " IV",
                ResearchDescriptions.Towers_Cost,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_IV, 5)));

        // Links to Towers_TowerDamage_V; level n costs 50n for 0.1n.
        towerNodes.Add(ResearchNodes.Towers_TowerCost_V,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerCost_V],
                ResearchNames.Towers_Cost + " V",
                ResearchDescriptions.Towers_Cost,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_V, 5)));

        // Range and rate of fire pass LEVEL1_AMOUNT / 2 = 0.5 at every tier, so all five tiers add
        // the same 0.5 per level (15 at level 30) while the cost still rises with LEVELn_COST.
        towerNodes.Add(ResearchNodes.Towers_TowerRange_I,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerRange_I],
                ResearchNames.Towers_Range + " I",
                ResearchDescriptions.Towers_Range,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT / 2, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_I, 5)));

        towerNodes.Add(ResearchNodes.Towers_TowerRange_II,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerRange_II],
                ResearchNames.Towers_Range + " II",
                ResearchDescriptions.Towers_Range,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL1_AMOUNT / 2, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_II, 5)));

        // Same 0.5 step as range I, but at 40 per level: level 30 costs 1200 for 15.
        towerNodes.Add(ResearchNodes.Towers_TowerRange_III,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerRange_III],
                ResearchNames.Towers_Range + " III",
                ResearchDescriptions.Towers_Range,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL1_AMOUNT / 2, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_III, 5)));

        towerNodes.Add(ResearchNodes.Towers_TowerRange_IV,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerRange_IV],
                ResearchNames.Towers_Range + " IV",
                ResearchDescriptions.Towers_Range,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL1_AMOUNT / 2, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_IV, 5)));

        // Tier V keeps the 0.5 step at 50 per level, so its level 30 costs 1500 where range I's
        // costs 900 for the same 15.
        towerNodes.Add(ResearchNodes.Towers_TowerRange_V,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerRange_V],
                ResearchNames.Towers_Range + " V",
                ResearchDescriptions.Towers_Range,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL1_AMOUNT / 2, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerDamage_V, 5)));

        // Rate of fire tier n links to range tier n, giving the chain tower damage, then range,
        // then rate of fire.
        towerNodes.Add(ResearchNodes.Towers_TowerRateOfFire_I,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerRateOfFire_I],
                ResearchNames.Towers_RateOfFire + " I",
                ResearchDescriptions.Towers_RateOfFire,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT / 2, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerRange_I, 5)));

        towerNodes.Add(ResearchNodes.Towers_TowerRateOfFire_II,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerRateOfFire_II],
                ResearchNames.Towers_RateOfFire + " II",
                ResearchDescriptions.Towers_RateOfFire,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL1_AMOUNT / 2, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerRange_II, 5)));

        // Same flat 0.5 step; level 10 gives 5 for 400.
        towerNodes.Add(ResearchNodes.Towers_TowerRateOfFire_III,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerRateOfFire_III],
                ResearchNames.Towers_RateOfFire + " III",
                ResearchDescriptions.Towers_RateOfFire,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL1_AMOUNT / 2, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerRange_III, 5)));

        towerNodes.Add(ResearchNodes.Towers_TowerRateOfFire_IV,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerRateOfFire_IV],
                ResearchNames.Towers_RateOfFire + " IV",
                ResearchDescriptions.Towers_RateOfFire,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL1_AMOUNT / 2, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerRange_IV, 5)));

        // Links to Towers_TowerRange_V and ends the range scanned by the towers default-record
        // loop.
        towerNodes.Add(ResearchNodes.Towers_TowerRateOfFire_V,
            new ResearchNode(dictData[ResearchNodes.Towers_TowerRateOfFire_V],
                ResearchNames.Towers_RateOfFire + " V",
                ResearchDescriptions.Towers_RateOfFire,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL1_AMOUNT / 2, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Towers, ResearchNodes.Towers_TowerRange_V, 5)));

        // Added second, so the towers dictionary sits at index 1.
        ResearchTree.Add(towerNodes);

        #endregion

        #region Utility Branch

        // Capacity 27 matches five five-tier lines plus the two combo nodes.
        var utilityNodes = new Dictionary<ResearchNodes, ResearchNode>(27, new ResearchNodeComparer());
        // Entry node of the utility branch, with no PreviousNodeData.
        utilityNodes.Add(ResearchNodes.Utility_PlayerHealth_I,
            new ResearchNode(dictData[ResearchNodes.Utility_PlayerHealth_I],
                ResearchNames.Utility_PlayerHealth + " I",
                ResearchDescriptions.Utility_PlayerHealth,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, null));

        // Player health tiers II to V keep LEVEL1_AMOUNT, so every tier adds 1 per level; only
        // cost and star value change with the tier.
        utilityNodes.Add(ResearchNodes.Utility_PlayerHealth_II,
            new ResearchNode(dictData[ResearchNodes.Utility_PlayerHealth_II],
                ResearchNames.Utility_PlayerHealth + " II",
                ResearchDescriptions.Utility_PlayerHealth,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL1_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_I, 5)));

        utilityNodes.Add(ResearchNodes.Utility_PlayerHealth_III,
            new ResearchNode(dictData[ResearchNodes.Utility_PlayerHealth_III],
                ResearchNames.Utility_PlayerHealth + " III",
                ResearchDescriptions.Utility_PlayerHealth,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL1_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_II, 5)));

        // Tier IV: level 30 gives 30 for 45 × 30 = 1350.
        utilityNodes.Add(ResearchNodes.Utility_PlayerHealth_IV,
            new ResearchNode(dictData[ResearchNodes.Utility_PlayerHealth_IV],
                ResearchNames.Utility_PlayerHealth + " IV",
                ResearchDescriptions.Utility_PlayerHealth,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL1_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_III, 5)));

        // Tier V: still 1 per level, now at 50 per level of cost.
        utilityNodes.Add(ResearchNodes.Utility_PlayerHealth_V,
            new ResearchNode(dictData[ResearchNodes.Utility_PlayerHealth_V],
                ResearchNames.Utility_PlayerHealth + " V",
                ResearchDescriptions.Utility_PlayerHealth,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL1_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_IV, 5)));

        // Wave bonus tier n links to player health tier n and uses the standard trio.
        utilityNodes.Add(ResearchNodes.Utility_WaveBonus_I,
            new ResearchNode(dictData[ResearchNodes.Utility_WaveBonus_I],
                ResearchNames.Utility_WaveBonus + " I",
                ResearchDescriptions.Utility_WaveBonus,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_I, 5)));

        utilityNodes.Add(ResearchNodes.Utility_WaveBonus_II,
            new ResearchNode(dictData[ResearchNodes.Utility_WaveBonus_II],
                ResearchNames.Utility_WaveBonus + " II",
                ResearchDescriptions.Utility_WaveBonus,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_II, 5)));

        // Standard tier III: level 6 gives 3 for 240.
        utilityNodes.Add(ResearchNodes.Utility_WaveBonus_III,
            new ResearchNode(dictData[ResearchNodes.Utility_WaveBonus_III],
                ResearchNames.Utility_WaveBonus + " III",
                ResearchDescriptions.Utility_WaveBonus,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_III, 5)));

        utilityNodes.Add(ResearchNodes.Utility_WaveBonus_IV,
            new ResearchNode(dictData[ResearchNodes.Utility_WaveBonus_IV],
                ResearchNames.Utility_WaveBonus + " IV",
                ResearchDescriptions.Utility_WaveBonus,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_IV, 5)));

        // Links to PlayerHealth_V; 0.1n for 50n.
        utilityNodes.Add(ResearchNodes.Utility_WaveBonus_V,
            new ResearchNode(dictData[ResearchNodes.Utility_WaveBonus_V],
                ResearchNames.Utility_WaveBonus + " V",
                ResearchDescriptions.Utility_WaveBonus,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_V, 5)));

        // Start bonus tier n links to wave bonus tier n, giving the chain health, then wave bonus,
        // then start bonus.
        utilityNodes.Add(ResearchNodes.Utility_StartBonus_I,
            new ResearchNode(dictData[ResearchNodes.Utility_StartBonus_I],
                ResearchNames.Utility_StartBonus + " I",
                ResearchDescriptions.Utility_StartBonus,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_WaveBonus_I, 5)));

        utilityNodes.Add(ResearchNodes.Utility_StartBonus_II,
            new ResearchNode(dictData[ResearchNodes.Utility_StartBonus_II],
                ResearchNames.Utility_StartBonus + " II",
                ResearchDescriptions.Utility_StartBonus,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_WaveBonus_II, 5)));

        // Standard tier III trio linked to WaveBonus_III.
        utilityNodes.Add(ResearchNodes.Utility_StartBonus_III,
            new ResearchNode(dictData[ResearchNodes.Utility_StartBonus_III],
                ResearchNames.Utility_StartBonus + " III",
                ResearchDescriptions.Utility_StartBonus,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_WaveBonus_III, 5)));

        utilityNodes.Add(ResearchNodes.Utility_StartBonus_IV,
            new ResearchNode(dictData[ResearchNodes.Utility_StartBonus_IV],
                ResearchNames.Utility_StartBonus + " IV",
                ResearchDescriptions.Utility_StartBonus,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_WaveBonus_IV, 5)));

        // Deepest start bonus tier, linked to WaveBonus_V.
        utilityNodes.Add(ResearchNodes.Utility_StartBonus_V,
            new ResearchNode(dictData[ResearchNodes.Utility_StartBonus_V],
                ResearchNames.Utility_StartBonus + " V",
                ResearchDescriptions.Utility_StartBonus,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_WaveBonus_V, 5)));

        // Credit bounty tier n also links to player health tier n, a second line beside wave
        // bonus.
        utilityNodes.Add(ResearchNodes.Utility_CreditBounty_I,
            new ResearchNode(dictData[ResearchNodes.Utility_CreditBounty_I],
                ResearchNames.Utility_BountyBonus + " I",
                ResearchDescriptions.Utility_BountyBonus,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_I, 5)));

        utilityNodes.Add(ResearchNodes.Utility_CreditBounty_II,
            new ResearchNode(dictData[ResearchNodes.Utility_CreditBounty_II],
                ResearchNames.Utility_BountyBonus + " II",
                ResearchDescriptions.Utility_BountyBonus,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_II, 5)));

        // Standard tier III: level 30 gives 15 for 1200.
        utilityNodes.Add(ResearchNodes.Utility_CreditBounty_III,
            new ResearchNode(dictData[ResearchNodes.Utility_CreditBounty_III],
                ResearchNames.Utility_BountyBonus + " III",
                ResearchDescriptions.Utility_BountyBonus,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_III, 5)));

        utilityNodes.Add(ResearchNodes.Utility_CreditBounty_IV,
            new ResearchNode(dictData[ResearchNodes.Utility_CreditBounty_IV],
                ResearchNames.Utility_BountyBonus + " IV",
                ResearchDescriptions.Utility_BountyBonus,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_IV, 5)));

        // Links to PlayerHealth_V, the same node wave bonus V links to.
        utilityNodes.Add(ResearchNodes.Utility_CreditBounty_V,
            new ResearchNode(dictData[ResearchNodes.Utility_CreditBounty_V],
                ResearchNames.Utility_BountyBonus + " V",
                ResearchDescriptions.Utility_BountyBonus,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_PlayerHealth_V, 5)));

        // Research bounty tier n links to credit bounty tier n.
        utilityNodes.Add(ResearchNodes.Utility_ResearchBounty_I,
            new ResearchNode(dictData[ResearchNodes.Utility_ResearchBounty_I],
                ResearchNames.Utility_ResearchBounty + " I",
                ResearchDescriptions.Utility_ResearchBounty,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_CreditBounty_I, 5)));

        // Research bounty tiers II to V keep LEVEL1_COST, so every tier costs 30n while the amount
        // falls with the tier. Tier II's level 30 costs 900 for 22.5.
        utilityNodes.Add(ResearchNodes.Utility_ResearchBounty_II,
            new ResearchNode(dictData[ResearchNodes.Utility_ResearchBounty_II],
                ResearchNames.Utility_ResearchBounty + " II",
                ResearchDescriptions.Utility_ResearchBounty,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_CreditBounty_II, 5)));

        utilityNodes.Add(ResearchNodes.Utility_ResearchBounty_III,
            new ResearchNode(dictData[ResearchNodes.Utility_ResearchBounty_III],
                ResearchNames.Utility_ResearchBounty + " III",
                ResearchDescriptions.Utility_ResearchBounty,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_CreditBounty_III, 5)));

        // Tier IV: 30n cost for 0.25n, so level 30 costs 900 for 7.5.
        utilityNodes.Add(ResearchNodes.Utility_ResearchBounty_IV,
            new ResearchNode(dictData[ResearchNodes.Utility_ResearchBounty_IV],
                ResearchNames.Utility_ResearchBounty + " IV",
                ResearchDescriptions.Utility_ResearchBounty,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_CreditBounty_IV, 5)));

        // Tier V: 30n for 0.1n, so level 30 costs 900 for about 3, against 1500 for the same
        // amount on other tier V lines.
        utilityNodes.Add(ResearchNodes.Utility_ResearchBounty_V,
            new ResearchNode(dictData[ResearchNodes.Utility_ResearchBounty_V],
                ResearchNames.Utility_ResearchBounty + " V",
                ResearchDescriptions.Utility_ResearchBounty,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_CreditBounty_V, 5)));

        // Single-level node shown with the "{0}" format, without a percent sign; it costs 2000,
        // passes 18 as its star value and links to CreditBounty_I.
        utilityNodes.Add(ResearchNodes.Utility_ComboLevel_I,
            new ResearchNode(dictData[ResearchNodes.Utility_ComboLevel_I],
                ResearchNames.Utility_ComboMeter + " I",
                ResearchDescriptions.Utility_ComboMeter,
                "{0}",
                GetResearchLevels(2000, 1, 1), 18, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_CreditBounty_I, 5)));

        // The second combo step costs 3000, passes 36 as its star value and links to
        // CreditBounty_III rather than to ComboLevel_I.
        utilityNodes.Add(ResearchNodes.Utility_ComboLevel_II,
            new ResearchNode(dictData[ResearchNodes.Utility_ComboLevel_II],
                ResearchNames.Utility_ComboMeter + " II",
                ResearchDescriptions.Utility_ComboMeter,
                "{0}",
                GetResearchLevels(3000, 1, 1), 36, new PreviousNodeData(ResearchBranches.Utility, ResearchNodes.Utility_CreditBounty_III, 5)));

        // Added third, so the utility dictionary sits at index 2.
        ResearchTree.Add(utilityNodes);

        #endregion

        #region Abilities Branch

        // Capacity 28 matches five five-tier lines plus the three single-level nodes.
        var abilityNodes = new Dictionary<ResearchNodes, ResearchNode>(28, new ResearchNodeComparer());
        // Entry node of the abilities branch, with no PreviousNodeData.
        abilityNodes.Add(ResearchNodes.Abilities_ManaMeterLimit_I,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaMeterLimit_I],
                ResearchNames.Abilities_ManaMeter + " I",
                ResearchDescriptions.Abilities_ManaMeter,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, null));

        // Mana meter tiers II to V keep LEVEL1_AMOUNT, adding 1 per level at every tier like
        // player health.
        abilityNodes.Add(ResearchNodes.Abilities_ManaMeterLimit_II,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaMeterLimit_II],
                ResearchNames.Abilities_ManaMeter + " II",
                ResearchDescriptions.Abilities_ManaMeter,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL1_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_I, 5)));

        abilityNodes.Add(ResearchNodes.Abilities_ManaMeterLimit_III,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaMeterLimit_III],
                ResearchNames.Abilities_ManaMeter + " III",
                ResearchDescriptions.Abilities_ManaMeter,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL1_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_II, 5)));

        // Tier IV: level 30 gives 30 for 1350.
        abilityNodes.Add(ResearchNodes.Abilities_ManaMeterLimit_IV,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaMeterLimit_IV],
                ResearchNames.Abilities_ManaMeter + " IV",
                ResearchDescriptions.Abilities_ManaMeter,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL1_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_III, 5)));

        abilityNodes.Add(ResearchNodes.Abilities_ManaMeterLimit_V,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaMeterLimit_V],
                ResearchNames.Abilities_ManaMeter + " V",
                ResearchDescriptions.Abilities_ManaMeter,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL1_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_IV, 5)));

        // Single-level node costing 5000, the highest single price in the tree, with 100 as its
        // star value; it links to ManaMeterLimit_V and uses the "{0}" format.
        abilityNodes.Add(ResearchNodes.Abilities_AdditionalAbility_I,
            new ResearchNode(dictData[ResearchNodes.Abilities_AdditionalAbility_I],
                ResearchNames.Abilities_AdditionalAbility,
                ResearchDescriptions.Abilities_AdditionalAbility,
                "{0}",
                GetResearchLevels(5000, 1, 1), 100, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_V, 5)));

        // Mana regen tier n links to mana meter tier n and uses the standard trio.
        abilityNodes.Add(ResearchNodes.Abilities_ManaRegen_I,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaRegen_I],
                ResearchNames.Abilities_ManaRegen + " I",
                ResearchDescriptions.Abilities_ManaRegen,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_I, 5)));

        abilityNodes.Add(ResearchNodes.Abilities_ManaRegen_II,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaRegen_II],
                ResearchNames.Abilities_ManaRegen + " II",
                ResearchDescriptions.Abilities_ManaRegen,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_II, 5)));

        // Standard tier III: level 30 gives 15 for 1200.
        abilityNodes.Add(ResearchNodes.Abilities_ManaRegen_III,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaRegen_III],
                ResearchNames.Abilities_ManaRegen + " III",
                ResearchDescriptions.Abilities_ManaRegen,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_III, 5)));

        abilityNodes.Add(ResearchNodes.Abilities_ManaRegen_IV,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaRegen_IV],
                ResearchNames.Abilities_ManaRegen + " IV",
                ResearchDescriptions.Abilities_ManaRegen,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_IV, 5)));

        abilityNodes.Add(ResearchNodes.Abilities_ManaRegen_V,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaRegen_V],
                ResearchNames.Abilities_ManaRegen + " V",
                ResearchDescriptions.Abilities_ManaRegen,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_V, 5)));

        // Mana start tier n links to mana regen tier n, giving the chain mana meter, then regen,
        // then start.
        abilityNodes.Add(ResearchNodes.Abilities_ManaStart_I,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaStart_I],
                ResearchNames.Abilities_ManaStart + " I",
                ResearchDescriptions.Abilities_ManaStart,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaRegen_I, 5)));

        abilityNodes.Add(ResearchNodes.Abilities_ManaStart_II,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaStart_II],
                ResearchNames.Abilities_ManaStart + " II",
                ResearchDescriptions.Abilities_ManaStart,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaRegen_II, 5)));

        // Tier III of mana start is also the node CoreShield links to below.
        abilityNodes.Add(ResearchNodes.Abilities_ManaStart_III,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaStart_III],
                ResearchNames.Abilities_ManaStart + " III",
                ResearchDescriptions.Abilities_ManaStart,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaRegen_III, 5)));

        abilityNodes.Add(ResearchNodes.Abilities_ManaStart_IV,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaStart_IV],
                ResearchNames.Abilities_ManaStart + " IV",
                ResearchDescriptions.Abilities_ManaStart,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaRegen_IV, 5)));

        abilityNodes.Add(ResearchNodes.Abilities_ManaStart_V,
            new ResearchNode(dictData[ResearchNodes.Abilities_ManaStart_V],
                ResearchNames.Abilities_ManaStart + " V",
                ResearchDescriptions.Abilities_ManaStart,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaRegen_V, 5)));

        // Ability duration tier n links to mana meter tier n, a second line beside mana regen.
        abilityNodes.Add(ResearchNodes.Abilities_AbilityDuration_I,
            new ResearchNode(dictData[ResearchNodes.Abilities_AbilityDuration_I],
                ResearchNames.Abilities_AbilityDuration + " I",
                ResearchDescriptions.Abilities_AbilityDuration,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_I, 5)));

        abilityNodes.Add(ResearchNodes.Abilities_AbilityDuration_II,
            new ResearchNode(dictData[ResearchNodes.Abilities_AbilityDuration_II],
                ResearchNames.Abilities_AbilityDuration + " II",
                ResearchDescriptions.Abilities_AbilityDuration,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_II, 5)));

        // Standard tier III trio linked to ManaMeterLimit_III.
        abilityNodes.Add(ResearchNodes.Abilities_AbilityDuration_III,
            new ResearchNode(dictData[ResearchNodes.Abilities_AbilityDuration_III],
                ResearchNames.Abilities_AbilityDuration + " III",
                ResearchDescriptions.Abilities_AbilityDuration,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_III, 5)));

        abilityNodes.Add(ResearchNodes.Abilities_AbilityDuration_IV,
            new ResearchNode(dictData[ResearchNodes.Abilities_AbilityDuration_IV],
                ResearchNames.Abilities_AbilityDuration + " IV",
                ResearchDescriptions.Abilities_AbilityDuration,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_IV, 5)));

        abilityNodes.Add(ResearchNodes.Abilities_AbilityDuration_V,
            new ResearchNode(dictData[ResearchNodes.Abilities_AbilityDuration_V],
                ResearchNames.Abilities_AbilityDuration + " V",
                ResearchDescriptions.Abilities_AbilityDuration,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaMeterLimit_V, 5)));

        // Area range tier n links to ability duration tier n.
        abilityNodes.Add(ResearchNodes.Abilities_AOERange_I,
            new ResearchNode(dictData[ResearchNodes.Abilities_AOERange_I],
                ResearchNames.Abilities_AOERange + " I",
                ResearchDescriptions.Abilities_AOERange,
                "{0}%",
                GetResearchLevels(LEVEL1_COST, LEVEL1_AMOUNT, 30), LEVEL1_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_AbilityDuration_I, 5)));

        abilityNodes.Add(ResearchNodes.Abilities_AOERange_II,
            new ResearchNode(dictData[ResearchNodes.Abilities_AOERange_II],
                ResearchNames.Abilities_AOERange + " II",
                ResearchDescriptions.Abilities_AOERange,
                "{0}%",
                GetResearchLevels(LEVEL2_COST, LEVEL2_AMOUNT, 30), LEVEL2_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_AbilityDuration_II, 5)));

        // Standard tier III: level 12 gives 6 for 480.
        abilityNodes.Add(ResearchNodes.Abilities_AOERange_III,
            new ResearchNode(dictData[ResearchNodes.Abilities_AOERange_III],
                ResearchNames.Abilities_AOERange + " III",
                ResearchDescriptions.Abilities_AOERange,
                "{0}%",
                GetResearchLevels(LEVEL3_COST, LEVEL3_AMOUNT, 30), LEVEL3_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_AbilityDuration_III, 5)));

        abilityNodes.Add(ResearchNodes.Abilities_AOERange_IV,
            new ResearchNode(dictData[ResearchNodes.Abilities_AOERange_IV],
                ResearchNames.Abilities_AOERange + " IV",
                ResearchDescriptions.Abilities_AOERange,
                "{0}%",
                GetResearchLevels(LEVEL4_COST, LEVEL4_AMOUNT, 30), LEVEL4_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_AbilityDuration_IV, 5)));

        // Last five-tier ability node, linked to AbilityDuration_V.
        abilityNodes.Add(ResearchNodes.Abilities_AOERange_V,
            new ResearchNode(dictData[ResearchNodes.Abilities_AOERange_V],
                ResearchNames.Abilities_AOERange + " V",
                ResearchDescriptions.Abilities_AOERange,
                "{0}%",
                GetResearchLevels(LEVEL5_COST, LEVEL5_AMOUNT, 30), LEVEL5_STARS, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_AbilityDuration_V, 5)));
        // Single-level node costing 2000 with 30 as its star value; it links to AOERange_II,
        // partway along the area range line.
        abilityNodes.Add(ResearchNodes.Abilities_TowerBuff_I,
            new ResearchNode(dictData[ResearchNodes.Abilities_TowerBuff_I],
                ResearchNames.Abilities_TowerBuff,
                ResearchDescriptions.Abilities_TowerBuff,
                "{0}",
                GetResearchLevels(2000, 1, 1), 30, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_AOERange_II, 5)));

        // Single-level node costing 3000 with 50 as its star value, linked to ManaStart_III; it
        // ends the range scanned by the abilities default-record loop.
        abilityNodes.Add(ResearchNodes.Abilities_CoreShield_I,
            new ResearchNode(dictData[ResearchNodes.Abilities_CoreShield_I],
                ResearchNames.Abilities_CoreShield,
                ResearchDescriptions.Abilities_CoreShield,
                "{0}",
                GetResearchLevels(3000, 1, 1), 50, new PreviousNodeData(ResearchBranches.Abilities, ResearchNodes.Abilities_ManaStart_III, 5)));

        // Added last, so the abilities dictionary sits at index 3.
        ResearchTree.Add(abilityNodes);

        #endregion
    }

    /// <summary>
    /// Builds a level table of count entries in which level i, counting from 1, gets amount × i and
    /// baseCost × i. The entry for level i sits at index i − 1, which is what lets
    /// UnlockCurrentNode use CurrentLevel as the index of the next level. Example: (40, .50f, 30)
    /// yields (0.5, 40), (1.0, 80) and so on up to (15, 1200). A count of 0 gives an empty table,
    /// and such a node can never be bought.
    /// </summary>
    private static List<ResearchLevelData> GetResearchLevels(int baseCost, float amount, int count)
    {
        // The capacity is preset to count, so the list does not grow while it is filled.
        var result = new List<ResearchLevelData>(count);
        // Runs i from 1 to count inclusive, so the first level multiplies by 1 rather than 0.
        for (int i = 1; i < count + 1; i++)
        {
            // amount × i is float arithmetic, so steps such as 0.1 give values close to, not
            // exactly, the decimal multiple; baseCost × i stays an int.
            result.Add(new ResearchLevelData(amount * i, baseCost * i));
        }

        return result;
    }

    /// <summary>
    /// Replaces the PersistedData of each node named in data, matching by each record's Branch and
    /// Node rather than by position, then writes the whole tree under "ResearchData". Nodes absent
    /// from data keep their current records, a node named twice ends up with the later record, and
    /// a branch or node not in the tree throws before anything is saved.
    /// </summary>
    public static void LoadPersistedData(PersistedResearchNodeData[] data)
    {
        // Count() on an array gives its length; a null array makes it throw ArgumentNullException,
        // so nothing is changed or saved.
        for (int i = 0; i < data.Count(); i++)
        {
            var item = data[i];
            // The record's own Branch picks the dictionary, so a record tagged with the wrong
            // branch fails the lookup with KeyNotFoundException.
            ResearchTree[(int)item.Branch][item.Node].PersistedData = item;
        }

        // Same key that Initialize reads, so the loaded records are what the next Initialize
        // starts from.
        SecureDataManager<List<PersistedResearchNodeData>> dataManager = new SecureDataManager<List<PersistedResearchNodeData>>("ResearchData");
        // Saves the full tree, not just the loaded records, keeping one stored record per built
        // node.
        var dataList = ResearchTree.SelectMany(x => x.Values.Select(y => y.PersistedData)).ToList();
        dataManager.Save(dataList);
    }

    public static PersistedResearchNodeData[] GetPersistedData()
    {
        // Returns the same flattened records UnlockCurrentNode saves, branch by branch in offense,
        // towers, utility, abilities order. LoadPersistedData matches by Branch and Node, so
        // feeding this array back in does not depend on its order.
        return ResearchTree.SelectMany(x => x.Values.Select(y => y.PersistedData)).ToArray();
    }
}
