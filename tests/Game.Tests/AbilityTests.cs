/*
 * Tests that play abilities the way a player would, through pointer presses at world positions,
 * and buy them on the loadout screen. xUnit builds a new instance for each test, so every test
 * runs between TestGame.Reset in the constructor and Engine.Reset in Dispose. StartGame sets up
 * the Corner_Narrow game, the ability panel and full mana, and it must run before Button or
 * DragCast can be used. The checks read enemy health, mana, the abilities-used counter and how
 * many ability objects are alive. The loadout tests build the screen by hand with Loadout and
 * PriceButton, then call its handlers in the order the screen would.
 */
using System;
using UnityEngine;
using Xunit;

// Abilities in play, cast from their buttons through the input facade, and the loadout.
public class AbilityTests : IDisposable
{
    /// <summary>
    /// Set only by StartGame; until then it is null, and Button would throw a
    /// NullReferenceException.
    /// </summary>
    private GameAbilityController _abilities;

    public AbilityTests()
    {
        // Runs before every test, because xUnit makes a fresh instance of the class for each one.
        TestGame.Reset();
    }

    public void Dispose()
    {
        // Runs after every test and pairs with the reset in the constructor.
        Engine.Reset();
    }

    // The scene's part: the game started on Corner_Narrow with the camera over its corridor, then the
    // ability buttons (GUI/AbilityButtons) in the view's bottom-right corner, laid out by
    // GameAbilityController for the chosen slots.
    private void StartGame(GameEnums.Abilities ability1, GameEnums.Abilities ability2 = GameEnums.Abilities.None, GameEnums.Abilities ability3 = GameEnums.Abilities.None)
    {
        TestGame.StartGame(Layouts.Corner_Narrow, "Abilities");
        // Centres the view on tile (20, 10), the tile most tests spawn enemies on or cast at.
        TestGame.LookAt(Tile(20, 10).TileTransform.position);

        // The slots are chosen before the panel is instantiated and stepped; J21's expected button
        // positions depend on the three slots set here.
        CurrentPlayer.Ability1 = ability1;
        CurrentPlayer.Ability2 = ability2;
        CurrentPlayer.Ability3 = ability3;
        var panel = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("GUI/AbilityButtons"));
        // The Vector2 cast drops the camera's z, so the panel sits at z = 0, offset (480, -320)
        // from the view's centre.
        panel.transform.position = (Vector2)TestGame.MainCamera.transform.position + new Vector2(480f, -320f);
        _abilities = panel.GetComponent<GameAbilityController>();
        Engine.Step();
        // Mana is set after the first frame, so each test begins its casts with exactly 100.
        CurrentPlayer.Mana = 100f;
    }

    private static Tile Tile(int x, int y) => TestGame.Tile(x, y);

    /// <summary>
    /// Looks the button up by ability, not by slot: the array index is the enum value less one. The
    /// tests call this for Bomb, which is never placed in a slot.
    /// </summary>
    private Vector3 Button(GameEnums.Abilities ability) => _abilities.AbilityButtons[(int)ability - 1].transform.position;

    // Pressed on the ability's button, dragged onto the board and released there.
    private void DragCast(GameEnums.Abilities ability, Vector3 world)
    {
        // The button is pressed, the pointer moves onto the board still pressed, and it is
        // released there; a tap would instead press and release on the same spot.
        TestGame.Point(Button(ability), true);
        TestGame.Point(world, true);
        TestGame.Point(world, false);
    }

    /// <summary>
    /// Counts the live ability objects of one kind, which is how the tests tell whether a cast
    /// happened and whether it has ended.
    /// </summary>
    private static int Live<T>() where T : Ability => UnityEngine.Object.FindObjectsOfType<T>().Length;

    [Fact]
    public void J21_AnAbilityDraggedFromItsButtonOntoTheBoardActsThereAndIsPaidWithMana()
    {
        StartGame(GameEnums.Abilities.EMP, GameEnums.Abilities.Napalm, GameEnums.Abilities.Storm);
        // The buttons lie on an 84-unit grid from the panel's corner: slot 2 sits 84 to the right
        // of slot 1 (-124 to -40), and slot 3 sits 84 above it (40 to 124).
        Assert.Equal(new Vector3(-124f, 40f, 0f), Button(GameEnums.Abilities.EMP) - _abilities.transform.position);
        Assert.Equal(new Vector3(-40f, 40f, 0f), Button(GameEnums.Abilities.Napalm) - _abilities.transform.position);
        Assert.Equal(new Vector3(-124f, 124f, 0f), Button(GameEnums.Abilities.Storm) - _abilities.transform.position);
        EnemyBase pawn = TestGame.Spawn(GameEnums.Enemies.Pawn, Tile(20, 10));
        // The shield gives the EMP something to break; the check below expects it to be recharging
        // afterwards.
        pawn.AddShield(50f, 10f, GameEnums.DamageType.Frost);
        float health = pawn.InstanceHealth;

        DragCast(GameEnums.Abilities.EMP, Tile(20, 10).TileTransform.position);

        Assert.True(pawn.InstanceHealth < health);
        Assert.True(pawn.GetComponentInChildren<ShieldEffect>().Recharging);
        // From 100 mana, a result between 59 and 61 means the EMP cost about 40.
        Assert.InRange(CurrentPlayer.Mana, 59f, 61f);
        Assert.Equal(1, CurrentPlayer.AccumulatedAbilitiesUsed);

        // Each slot's button casts its own ability.
        DragCast(GameEnums.Abilities.Napalm, Tile(22, 10).TileTransform.position);
        Assert.Equal((1, 0), (Live<NapalmAbility>(), Live<StormAbility>()));
        // Mana is topped up so the third cast does not depend on what the first two cost.
        CurrentPlayer.Mana = 100f;
        DragCast(GameEnums.Abilities.Storm, Tile(18, 10).TileTransform.position);
        Assert.Equal((1, 1), (Live<NapalmAbility>(), Live<StormAbility>()));
    }

    [Fact]
    public void WithoutManaNoAbilityIsCastAndATapOnItsButtonCancels()
    {
        StartGame(GameEnums.Abilities.Sword);
        Vector3 target = Tile(20, 10).TileTransform.position;

        // First a drag with only 10 mana, then a Sword tap followed by a board tap with 3 mana,
        // and last a Bomb button tap and board tap with full mana. The asserts require that none
        // of these casts anything or spends mana.
        CurrentPlayer.Mana = 10f;
        DragCast(GameEnums.Abilities.Bomb, target);
        CurrentPlayer.Mana = 3f;
        TestGame.Point(Button(GameEnums.Abilities.Sword), true);
        TestGame.Point(Button(GameEnums.Abilities.Sword), false);
        TestGame.Point(target, true);
        TestGame.Point(target, false);
        CurrentPlayer.Mana = 100f;
        TestGame.Point(Button(GameEnums.Abilities.Bomb), true);
        TestGame.Point(Button(GameEnums.Abilities.Bomb), false);
        TestGame.Point(target, true);
        TestGame.Point(target, false);

        Assert.Equal(0, Live<BombAbility>() + Live<SwordAbility>());
        Assert.Equal(0, CurrentPlayer.AccumulatedAbilitiesUsed);
        Assert.Equal(100f, CurrentPlayer.Mana, 0);
    }

    [Fact]
    public void Bomb_ExplodesOnTheEnemiesAfterItsThreeSecondCountdown()
    {
        StartGame(GameEnums.Abilities.None);
        EnemyBase tank = TestGame.Spawn(GameEnums.Enemies.Tank, Tile(21, 10));
        float health = tank.InstanceHealth;

        DragCast(GameEnums.Abilities.Bomb, Tile(20, 10).TileTransform.position);
        // The two waits bracket the countdown: after 150 steps the tank is untouched, and by 210
        // steps the bomb has gone off and removed itself.
        Engine.Steps(150);
        Assert.Equal(health, tank.InstanceHealth);
        Engine.Steps(60);

        Assert.True(tank.InstanceHealth < health);
        Assert.Equal(0, Live<BombAbility>());
    }

    [Fact]
    public void Napalm_BurnsTheAreaTickAfterTickThenGoesOut()
    {
        StartGame(GameEnums.Abilities.Napalm);
        EnemyBase tank = TestGame.Spawn(GameEnums.Enemies.Tank, Tile(20, 10));
        float health = tank.InstanceHealth;

        DragCast(GameEnums.Abilities.Napalm, Tile(20, 10).TileTransform.position);
        // Read straight after the cast, before any step, so the burst hit is measured apart from
        // the later burn ticks.
        float burst = tank.InstanceHealth;
        Engine.Steps(120);

        Assert.True(burst < health);
        Assert.True(tank.InstanceHealth < burst);
        // 540 steps after the cast in all, the napalm must be gone.
        Engine.Steps(420);
        Assert.Equal(0, Live<NapalmAbility>());
    }

    [Fact]
    public void Storm_StrikesTheAreaEachTickForItsDurationThenEnds()
    {
        StartGame(GameEnums.Abilities.Storm);
        EnemyBase tank = TestGame.Spawn(GameEnums.Enemies.Tank, Tile(20, 10));
        float health = tank.InstanceHealth;

        DragCast(GameEnums.Abilities.Storm, Tile(20, 10).TileTransform.position);
        Engine.Steps(30);
        // Read between the two 30-step waits, so the second check proves there was more than one
        // strike.
        float struck = tank.InstanceHealth;
        Engine.Steps(30);

        Assert.True(struck < health);
        Assert.True(tank.InstanceHealth < struck);
        // The wait in steps is derived from the research's total ability duration, so the check
        // follows any change to that duration.
        Engine.Steps((int)(ResearchUtilities.GetTotalAbilityDuration(40) * 6f));
        Assert.Equal(0, Live<StormAbility>());
    }

    [Fact]
    public void CoreShield_CoversTheCoresInRange()
    {
        StartGame(GameEnums.Abilities.CoreShield);
        GameObject core = CurrentPlayer.Cores[0];
        TestGame.LookAt(core.transform.position);
        // The camera now looks at the core, so the panel is moved with it to keep its buttons
        // under the pointer, and one frame is run.
        _abilities.transform.position = (Vector2)core.transform.position + new Vector2(480f, -320f);
        Engine.Step();

        // The drop is 44 units beside the core, yet the effect is expected centred on the core
        // itself (within 0.01).
        DragCast(GameEnums.Abilities.CoreShield, core.transform.position + new Vector3(44f, 0f, 0f));

        Assert.Contains(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name.StartsWith("CoreShieldEffect") && Vector2.Distance(t.position, core.transform.position) < 0.01f);
    }

    [Fact]
    public void TowerBuff_BuffsTheTowersInRange()
    {
        StartGame(GameEnums.Abilities.TowerBuff);
        // The first tower is one tile from the drop at (21, 10) and the second is six tiles away,
        // so only the first one gets the 1.25 damage buff.
        CurrentPlayer.BuildTower(Tile(20, 10), GameEnums.Towers.Gunner);
        CurrentPlayer.BuildTower(Tile(27, 10), GameEnums.Towers.Gunner);
        Engine.Step();

        DragCast(GameEnums.Abilities.TowerBuff, Tile(21, 10).TileTransform.position);

        Assert.Equal(1.25f, Tile(20, 10).Tower.DamageBuff);
        Assert.Equal(1f, Tile(27, 10).Tower.DamageBuff);
    }

    [Fact]
    public void Sword_TappedThenDrawnAcrossEnemiesCutsThemAndCostsManaWhileDrawn()
    {
        StartGame(GameEnums.Abilities.Sword);
        EnemyBase tank = TestGame.Spawn(GameEnums.Enemies.Tank, Tile(22, 10));
        float health = tank.InstanceHealth;

        // The Sword is armed by a tap on its button rather than by a drag. The stroke then runs
        // from tile 18 through tile 22 while pressed, is held for 30 steps, and is released.
        TestGame.Point(Button(GameEnums.Abilities.Sword), true);
        TestGame.Point(Button(GameEnums.Abilities.Sword), false);
        TestGame.Point(Tile(18, 10).TileTransform.position, true);
        for (int x = 19; x <= 22; x++)
        {
            TestGame.Point(Tile(x, 10).TileTransform.position, true);
        }
        Engine.Steps(30);
        TestGame.Point(Tile(22, 10).TileTransform.position, false);

        Assert.True(tank.InstanceHealth < health);
        // 100 - 2 × 5 + 1 = 91: the stroke must have cost at least two charges of 5.
        Assert.True(CurrentPlayer.Mana <= 100f - 2 * 5f + 1f);
        Assert.Equal(1, CurrentPlayer.AccumulatedAbilitiesUsed);
        Assert.Equal(0, Live<SwordAbility>());

        // A long stroke costs once per 20 trail points, not every frame once the trail has 20.
        CurrentPlayer.Mana = 100f;
        TestGame.Point(Button(GameEnums.Abilities.Sword), true);
        TestGame.Point(Button(GameEnums.Abilities.Sword), false);
        for (int i = 0; i < 30; i++)
        {
            // Thirty presses 6 units apart span 174 units. Mana must end between 85 and 91, which
            // is two or three charges of 5.
            TestGame.Point(Tile(18, 10).TileTransform.position + new Vector3(i * 6f, 0f, 0f), true);
        }
        Assert.InRange(CurrentPlayer.Mana, 100f - 3 * 5f, 100f - 2 * 5f + 1f);
    }

    // The loadout screen's part: the slots, the tiles, the purchase buttons and the confirm box, with
    // the endless set-up's panels to move between.
    private static AbilityLoadoutController Loadout()
    {
        // The object is built inactive and switched on only after its fields are filled, so they
        // are in place before it becomes active; the loadout screen below follows the same
        // pattern.
        var endless = TestGame.Inactive("Endless");
        var controller = endless.AddComponent<EndlessModeUIController>();
        controller.SubPanels = new[] { new GameObject("Setup"), new GameObject("Loadout") };
        endless.SetActive(true);

        var screen = TestGame.Inactive("AbilityLoadout");
        var loadout = screen.AddComponent<AbilityLoadoutController>();
        loadout.EndlessController = controller;
        loadout.PlanetSelectionController = null;
        loadout.RPButton = PriceButton("RP");
        loadout.GemButton = PriceButton("Gems");
        loadout.SwordButton = new GameObject("SwordTile");
        // Gray marks a locked tile; once Sword is bought, the test expects it to be white.
        loadout.SwordButton.AddComponent<SpriteRenderer>().color = Color.gray;
        screen.SetActive(true);
        return loadout;
    }

    private static GameObject PriceButton(string name)
    {
        var button = new GameObject(name);
        // The tests read the collider's enabled flag as whether the price can be pressed.
        button.AddComponent<SpriteRenderer>();
        button.AddComponent<BoxCollider2D>();
        return button;
    }

    [Fact]
    public void J31_TheLoadoutBuysAnAbilityWithResearchAndPutsItInTheChosenSlot()
    {
        TestGame.Boot();
        // Exactly Sword's research cost is granted, so buying it must leave 0 research points.
        CurrentPlayer.AddResearchFromGems(AbilityUtilities.GetRPCost(GameEnums.Abilities.Sword));
        AbilityLoadoutController loadout = Loadout();
        // The third slot is shown only when research grants three abilities.
        Assert.Equal(ResearchUtilities.GetTotalAbilities() == 3, loadout.AbilitySelect3.activeSelf);

        // These are the screen's steps in order: choose slot 1, preview Sword, confirm the
        // research price is pressable, prompt, accept, and close with Sword.
        loadout.AddAbilitySelected(1);
        loadout.AddAbilityClosed((int)GameEnums.Abilities.Sword);
        Assert.True(loadout.RPButton.GetComponent<Collider2D>().enabled);
        loadout.PromptForRP();
        loadout.OKPressed();
        loadout.AddAbilityClosed((int)GameEnums.Abilities.Sword);
        Engine.Steps(10);

        Assert.Equal(0f, CurrentPlayer.ResearchPoints);
        Assert.True(CurrentPlayer.IsAbilityUnlocked(GameEnums.Abilities.Sword));
        Assert.Equal(Color.white, loadout.SwordButton.GetComponent<SpriteRenderer>().color);
        Assert.Equal(GameEnums.Abilities.Sword, CurrentPlayer.Ability1);

        // A locked tile previewed and left unbought: the slot holding the owned Sword shows no prices.
        loadout.AddAbilitySelected(2);
        loadout.AddAbilityClosed((int)GameEnums.Abilities.Storm);
        Assert.True(loadout.RPButton.activeSelf);
        loadout.AddAbilitySelected(1);
        Assert.False(loadout.RPButton.activeSelf);

        // The game closed at once: the loadout comes back at the next start.
        TestGame.Restart();
        Assert.Equal(GameEnums.Abilities.Sword, CurrentPlayer.Ability1);
    }

    [Fact]
    public void WithoutGemsTheGemPriceIsRedAndABuyWithGemsUnlocksNothing()
    {
        TestGame.Boot();
        AbilityLoadoutController loadout = Loadout();

        loadout.AddAbilitySelected(2);
        loadout.AddAbilityClosed((int)GameEnums.Abilities.Storm);
        loadout.PromptForGems();
        loadout.OKPressed();
        loadout.AddAbilityClosed((int)GameEnums.Abilities.Storm);

        // With no gems, the gem price cannot be pressed, and the prompt and OK that follow unlock
        // nothing and fill no slot.
        Assert.False(loadout.GemButton.GetComponent<Collider2D>().enabled);
        Assert.Equal(0, CurrentPlayer.Gems);
        Assert.False(AbilityUtilities.IsAvailable(GameEnums.Abilities.Storm));
        Assert.Equal(GameEnums.Abilities.None, CurrentPlayer.Ability2);
    }

    [Fact]
    public void AbilitiesComeFromTheirPlanetOrTheirResearchNodeAndOnlyThePlanetOnesAreSold()
    {
        TestGame.Boot();
        // This node lives in the static research tree shared by all tests, so the test sets it
        // explicitly and puts it back to 0 at the end.
        ResearchNode towerBuff = ResearchManager.ResearchTree[(int)ResearchBranches.Abilities][ResearchNodes.Abilities_TowerBuff_I];
        towerBuff.CurrentLevel = 0;

        Assert.True(AbilityUtilities.IsAvailable(GameEnums.Abilities.Bomb));
        Assert.False(AbilityUtilities.IsAvailable(GameEnums.Abilities.Napalm));
        Assert.True(AbilityUtilities.AvailableToPurchase(GameEnums.Abilities.Napalm));
        Assert.False(AbilityUtilities.IsAvailable(GameEnums.Abilities.TowerBuff));
        Assert.False(AbilityUtilities.AvailableToPurchase(GameEnums.Abilities.TowerBuff));
        Assert.False(AbilityUtilities.AvailableToPurchase(GameEnums.Abilities.BioBomb));

        // Earning Venus level 6 makes Napalm available and takes it off sale. Setting the research
        // node to level 1 makes TowerBuff available.
        CampaignManager.PlanetCollection[Planets.Venus].PersistedData.PersistedLevelData[6].NormalEarned = true;
        towerBuff.CurrentLevel = 1;

        Assert.True(AbilityUtilities.IsAvailable(GameEnums.Abilities.Napalm));
        Assert.False(AbilityUtilities.AvailableToPurchase(GameEnums.Abilities.Napalm));
        Assert.True(AbilityUtilities.IsAvailable(GameEnums.Abilities.TowerBuff));
        towerBuff.CurrentLevel = 0;
    }
}
