/*
 * Tests for the menus outside a game: the options overlay, the encyclopedia, the exit prompt and
 * the shop. Each one opens or builds its scene, adds the controllers itself with their UI
 * callbacks wired as a scene would wire them, and drives them by setting control values or calling
 * handlers. Menu prepares the boot that most tests share, with an input facade and a bloom
 * controller on the main camera. Settings are checked on global state such as Screen,
 * QualitySettings, GDGameManager.Instance, SoundManager.Instance and PlayerPrefs, sometimes after
 * TestGame.Restart to show that they persist. Remote values come from a JSON file written before
 * the boot, and purchases succeed only when StoreStandIn.Paid is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using I2.Loc;
using MelnoRo.UI.Input;
using SleekRender;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The menus and screens between games: the options and encyclopedia overlays, the exit prompt and the shop.
public class MenuTests : IDisposable
{
    public MenuTests()
    {
        // xUnit creates a fresh instance for each test, so Reset runs before each one and again in
        // Dispose.
        TestGame.Reset();
    }

    public void Dispose()
    {
        TestGame.Reset();
    }

    // The menu scene: the main camera holding the input facade and the bloom, after the boot.
    private static InputFacade Menu()
    {
        Camera camera = TestGame.Scene();
        var facade = camera.gameObject.AddComponent<InputFacade>();
        // The facade is given the same camera that TestGame.Scene returned, and it is added before
        // the boot.
        facade.Main = camera;
        TestGame.Boot();
        // The bloom controller is added after the boot. J03 reads its Processor to confirm that
        // unticking Bloom turns bloom off.
        camera.gameObject.AddComponent<BloomController>();
        return facade;
    }

    // Opens an overlay scene through the input facade, as its button does.
    private static void Open(Action show, string scene)
    {
        show();
        // Scene loading can take several frames, so the helper steps until the named scene is the
        // active one.
        TestGame.StepUntil(() => SceneManager.GetActiveScene().name == scene);
    }

    private static Dropdown Dropdown(UnityAction<int> handler, params string[] options)
    {
        // When no options are passed, as for language and resolution, the dropdown starts empty
        // and the controller is expected to fill it.
        var dropdown = new GameObject("Dropdown").AddComponent<Dropdown>();
        dropdown.AddOptions(new List<string>(options));
        dropdown.onValueChanged.AddListener(handler);
        return dropdown;
    }

    private static Toggle Toggle(UnityAction<bool> handler)
    {
        var toggle = new GameObject("Toggle").AddComponent<Toggle>();
        toggle.onValueChanged.AddListener(handler);
        return toggle;
    }

    // The Options scene's controls, each wired to its handler as in the scene.
    private static OptionsMenuController OptionsScene()
    {
        var options = new GameObject("Options").AddComponent<OptionsMenuController>();
        options.OptionsCamera = new GameObject("OptionsCamera").AddComponent<Camera>();
        options.LanguageDropdown = Dropdown(options.OnDropdownChanged);
        options.Resolution = Dropdown(options.OnResolutionChanged);
        // The order matches Unity's FullScreenMode values, ExclusiveFullScreen = 0 through
        // Windowed = 3, so the test can set the value to (int)FullScreenMode.Windowed.
        options.WindowMode = Dropdown(options.OnWindowModeChanged, "Exclusive", "Fullscreen", "Maximized", "Windowed");
        options.MSAA = Dropdown(options.OnMSAAChanged, "Off", "2x", "4x", "8x");
        // The test indexes this dropdown by (int)GameEnums.HPBarEnable, so the option order has to
        // follow that enum.
        options.HealthBars = Dropdown(options.OnHealthBarsChanged, "All", "Special and bosses", "Bosses", "None");
        options.Bloom = Toggle(options.OnBloomChanged);
        options.CameraShake = Toggle(options.OnCameraShakeChanged);
        options.DeathParticles = Toggle(options.OnDeathParticlesChanged);
        return options;
    }

    [Fact]
    public void J03_OptionsOverlayAppliesEachSettingAndClosesAgain()
    {
        // A window at a size that no listed resolution matches.
        Screen.width = 1000;
        Screen.height = 700;
        InputFacade facade = Menu();
        int resolutionChanges = 0;
        // Counting the events separates the immediate change to Screen.width from the
        // resolution-changed event, which comes one frame later.
        GDGameManager.Instance.OnResolutionChanged += () => resolutionChanges++;
        // The processor is captured before the overlay opens. The bloom toggle must change this
        // same main-camera processor.
        SleekRenderPostProcess bloom = TestGame.MainCamera.GetComponent<BloomController>().Processor;
        Open(facade.ShowOptionsMenu, "Options");

        OptionsMenuController options = OptionsScene();
        var music = new GameObject("Music").AddComponent<MusicSliderController>();
        Slider musicSlider = music.Slider = music.gameObject.AddComponent<Slider>();
        musicSlider.onValueChanged.AddListener(music.OnChange);
        var sfx = new GameObject("SFX").AddComponent<SFXVolumeController>();
        Slider sfxSlider = sfx.Slider = sfx.gameObject.AddComponent<Slider>();
        sfxSlider.onValueChanged.AddListener(sfx.OnChange);
        // One frame lets the controllers fill their dropdowns and sliders before the initial state
        // is checked.
        Engine.Step();
        Assert.Equal(1000, Screen.width);
        // The 1000 × 700 window matches no listed resolution, yet opening the overlay must not
        // resize it or raise the event.
        Assert.Equal(0, resolutionChanges);
        // Zoom stays off while the overlay is open and comes back on once it unloads.
        Assert.False(facade.AllowZoom);
        Assert.Equal(1f, musicSlider.value);
        // These are the first-start defaults that OptionsSettings_DefaultOnAFirstStart also
        // checks, 1 for music and 0.6 for effects.
        Assert.Equal(0.6f, sfxSlider.value);
        Assert.Equal("English", options.LanguageDropdown.options[options.LanguageDropdown.value].text);

        // Picking index 2 sets Screen.width to 1920 right away, while the event only fires after
        // the next step.
        options.Resolution.value = 2;
        options.WindowMode.value = (int)FullScreenMode.Windowed;
        // Index 2 is the "4x" entry, so QualitySettings.antiAliasing becomes 4.
        options.MSAA.value = 2;
        options.HealthBars.value = (int)GameEnums.HPBarEnable.None;
        options.Bloom.isOn = false;
        options.CameraShake.isOn = false;
        options.DeathParticles.isOn = false;
        musicSlider.value = 0.25f;
        sfxSlider.value = 0f;

        Assert.Equal(1920, Screen.width);
        Engine.Step();
        Assert.Equal(1, resolutionChanges);
        Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
        Assert.Equal(4, QualitySettings.antiAliasing);
        Assert.Equal(GameEnums.HPBarEnable.None, GDGameManager.Instance.HealthBars);
        Assert.False(bloom.settings.bloomEnabled);
        Assert.False(GDGameManager.Instance.CameraShake);
        Assert.False(GDGameManager.Instance.DeathParticles);
        Assert.Equal(0.25f, SoundManager.Instance.MusicVolume);
        // An effects volume of 0 swaps the SFX icon to its disabled form.
        Assert.True(sfx.DisabledIcon.activeSelf);
        Assert.False(sfx.EnabledIcon.activeSelf);

        options.UnloadScene();
        TestGame.StepUntil(() => !SceneManager.GetSceneByName("Options").isLoaded);
        Assert.True(facade.AllowZoom);
        // Unity's overloaded == reports a destroyed object as null, so this shows the controller
        // was destroyed along with the Options scene.
        Assert.True(options == null);
    }

    [Fact]
    public void OptionsSettings_AreAppliedAgainAtTheNextStart()
    {
        TestGame.Boot();
        LocalizationManager.CurrentLanguage = "English";
        // Index 1 of the screen's resolution list is what the restarted game is expected to apply
        // as 1280 × 720.
        GDGameManager.Instance.Resolution = Screen.resolutions[1];
        GDGameManager.Instance.FullScreenMode = FullScreenMode.Windowed;
        GDGameManager.Instance.MSAA = 8;
        GDGameManager.Instance.HealthBars = GameEnums.HPBarEnable.BossesOnly;
        GDGameManager.Instance.Bloom = false;
        GDGameManager.Instance.CameraShake = false;
        GDGameManager.Instance.DeathParticles = false;
        SoundManager.Instance.MusicVolume = 0.3f;
        SoundManager.Instance.SFXVolume = 0.2f;

        // Antialiasing is reset to 0 before the restart, so the 8 checked afterwards can only come
        // from the saved MSAA setting.
        QualitySettings.antiAliasing = 0;
        TestGame.Restart();

        Assert.Equal(1280, Screen.width);
        Assert.Equal(720, Screen.height);
        Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
        Assert.Equal(8, QualitySettings.antiAliasing);
        Assert.Equal(GameEnums.HPBarEnable.BossesOnly, GDGameManager.Instance.HealthBars);
        Assert.False(GDGameManager.Instance.Bloom);
        Assert.False(GDGameManager.Instance.CameraShake);
        Assert.False(GDGameManager.Instance.DeathParticles);
        Assert.Equal(0.3f, SoundManager.Instance.MusicVolume);
        Assert.Equal(0.2f, SoundManager.Instance.SFXVolume);
        // The language choice is kept in PlayerPrefs under the "I2 Language" key.
        Assert.Equal("English", PlayerPrefs.GetString("I2 Language"));
    }

    [Fact]
    public void OptionsSettings_DefaultOnAFirstStart()
    {
        // No setting is changed before this boot, so every value comes from the first-start
        // defaults.
        TestGame.Boot();

        Assert.True(GDGameManager.Instance.Bloom);
        Assert.True(GDGameManager.Instance.CameraShake);
        Assert.True(GDGameManager.Instance.DeathParticles);
        Assert.Equal(GameEnums.HPBarEnable.Full, GDGameManager.Instance.HealthBars);
        Assert.Equal(0, GDGameManager.Instance.MSAA);
        Assert.Equal(960, GDGameManager.Instance.Resolution.width);
        Assert.Equal(1f, SoundManager.Instance.MusicVolume);
        Assert.Equal(0.6f, SoundManager.Instance.SFXVolume);
    }

    // An enemy's stat bars in the encyclopedia; they are filled when the panel's object wakes.
    private static EnemyDataController EnemyData(GameEnums.Enemies type)
    {
        // The object is created inactive and woken only after EnemyType is set, so the bars are
        // filled for the right enemy.
        var gameObject = TestGame.Inactive(type + "Data");
        var data = gameObject.AddComponent<EnemyDataController>();
        data.EnemyType = type;
        gameObject.SetActive(true);
        return data;
    }

    [Fact]
    public void J04_EncyclopediaOverlayShowsEachTopicAndTheEnemyStatBars()
    {
        // The file is written before Menu boots the game, because the tutorial video link is read
        // from it.
        RemoteSettingsFile("{\"GD_TutorialVideo\": \"https://video.test/basics\"}");
        InputFacade facade = Menu();
        Open(facade.ShowHelp, "Encyclopedia");

        var encyclopedia = new GameObject("Encyclopedia").AddComponent<EncyclopediaController>();
        // A single fresh label replaces the array, so its text can be checked after the controller
        // fills it.
        encyclopedia.PhysicalFire = new[] { new GameObject("Label").AddComponent<Text>() };
        EnemyDataController tank = EnemyData(GameEnums.Enemies.Tank);
        EnemyDataController boss = EnemyData(GameEnums.Enemies.Boss);
        Engine.Step();

        Assert.Contains("<b>Physical(White)</b>", encyclopedia.ElementalDescription.text);
        Assert.Equal("Physical/<color=#ff8000ff>Fire</color>", encyclopedia.PhysicalFire[0].text);
        // Picking a topic shows its content and hides the one shown before. Going from Pawn to
        // Tank to Elements leaves only the Elements content visible.
        encyclopedia.PawnSelected();
        encyclopedia.TankSelected();
        Assert.True(encyclopedia.TankContent.activeSelf);
        Assert.False(encyclopedia.PawnContent.activeSelf);
        encyclopedia.ElementsSelected();
        Assert.True(encyclopedia.ElementContent.activeSelf);
        Assert.False(encyclopedia.TankContent.activeSelf);

        // InRange includes both ends, so each bar must be at least 1% filled and no more than
        // full.
        Assert.InRange(tank.Health.fillAmount, 0.01f, 1f);
        Assert.InRange(tank.Speed.fillAmount, 0.01f, 1f);
        Assert.True(boss.Health.fillAmount > tank.Health.fillAmount);

        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        // Opening a URL appears only as an "OpenURL: " line on the console, so output is captured
        // for that one call and restored in finally.
        try
        {
            encyclopedia.PlayBasicsVideo();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("OpenURL: https://video.test/basics", output.ToString());

        encyclopedia.UnloadScene();
        TestGame.StepUntil(() => !SceneManager.GetSceneByName("Encyclopedia").isLoaded);
        Assert.True(encyclopedia == null);
    }

    [Fact]
    public void J05_CancelAsksToConfirmThenQuits()
    {
        // No Menu or boot is done here. The exit controller only needs its prompt object and the
        // Cancel button.
        var exitUI = TestGame.Inactive("ExitUI");
        var exit = new GameObject("Exit").AddComponent<ExitGameController>();
        exit.ExitUI = exitUI;

        // The first Cancel shows the prompt and freezes time, the second hides it and sets the
        // time scale back to 1, and a third opens it again before ExitGame confirms.
        InputDevice.PressButton("Cancel");
        Engine.Step();
        Assert.True(exitUI.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        InputDevice.PressButton("Cancel");
        Engine.Step();
        Assert.False(exitUI.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Engine.QuitRequested);

        InputDevice.PressButton("Cancel");
        Engine.Step();
        exit.ExitGame();
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void InputFacadeExitGame_QuitsAfterHalfASecond()
    {
        InputFacade facade = Menu();

        facade.ExitGame();
        // No quit is requested within the first 20 frames, but one must be within the 20 that
        // follow.
        Engine.Steps(20);
        Assert.False(Engine.QuitRequested);
        TestGame.StepUntil(() => Engine.QuitRequested, 20);
    }

    // The values the remote settings service serves (its stand-in reads them from this file).
    private static void RemoteSettingsFile(string json)
    {
        // This overwrites any earlier file, so each test sees only the keys it writes.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "RemoteSettings.json"), json);
    }

    // The shop scene: the shop panels, a gem pack button and the premium button; the store is connected
    // at the boot (SceneInitializer).
    private static (ShopUIController shop, GemShopUIController gems, GemButton pack, PremiumButton premium) ShopScene()
    {
        Menu();
        var shop = new GameObject("Shop").AddComponent<ShopUIController>();
        shop.ItemsToDisable = new[] { new GameObject("Menu") };
        var gems = new GameObject("GemShop").AddComponent<GemShopUIController>();
        // Both buttons stay inactive until the test has set their sale keys. Activating them is
        // what fills their price and sale text.
        var packObject = TestGame.Inactive("Gems300");
        var pack = packObject.AddComponent<GemButton>();
        pack.ProductID = ShopManager.Gems_300;
        var premiumObject = TestGame.Inactive("Premium");
        var premium = premiumObject.AddComponent<PremiumButton>();
        return (shop, gems, pack, premium);
    }

    [Fact]
    public void J32_ShopListsThePricesAndAnUnpaidPurchaseGrantsNothing()
    {
        // Two switches both have to be on for the sale to show: the general gems sale and this
        // pack's own sale, which also supplies the "+50%" text.
        RemoteSettingsFile("{\"GD_Gems_Sale\": true, \"GD_Gems300_Sale\": true, \"GD_Gems300_Percent\": \"+50%\"}");
        var (shop, gems, pack, premium) = ShopScene();
        pack.CanSale = true;
        pack.SaleKey = "GD_Gems300_Sale";
        pack.SalePercentKey = "GD_Gems300_Percent";
        int startGems = CurrentPlayer.Gems;

        shop.EnableGemShop();
        Assert.True(shop.GemShop.activeSelf);
        Assert.False(shop.ItemsToDisable[0].activeSelf);
        gems.EnableShop();
        Assert.True(gems.ScrollView.activeSelf);
        Assert.True(gems.RestoreButton.activeSelf);
        Assert.False(gems.Unavailable.activeSelf);
        pack.gameObject.SetActive(true);
        premium.gameObject.SetActive(true);
        // These prices come from the store connected at the boot, formatted as the store returns
        // them.
        Assert.Equal("$2.99", pack.Price.text);
        Assert.Equal("$4.99", premium.Price.text);
        Assert.True(gems.SaleBanner.activeSelf);
        Assert.Equal("+50%", pack.SaleText.text);

        // Paid is not set, so pressing both buttons and restoring purchases must leave the gems
        // and premium status unchanged.
        pack.Pressed();
        premium.Pressed();
        gems.RestorePurchases();
        Engine.Step();
        Assert.Equal(startGems, CurrentPlayer.Gems);
        Assert.False(CurrentPlayer.Premium);

        gems.Return();
        Assert.True(gems.MainUI.activeSelf);
        Assert.False(gems.GemShopUI.activeSelf);
        // Returning from the shop hides the gem shop again and shows the items it had hidden.
        shop.ReturnPressed();
        Assert.False(shop.GemShop.activeSelf);
        Assert.True(shop.ItemsToDisable[0].activeSelf);
    }

    [Fact]
    public void Shop_PaidPurchaseGrantsGemsAndPremiumOnceValidated()
    {
        var (shop, gems, pack, premium) = ShopScene();
        int startGems = CurrentPlayer.Gems;
        // Purchases succeed only when Paid is set before the presses.
        StoreStandIn.Paid = true;

        pack.Pressed();
        premium.Pressed();
        // Validation finishes over the next frames, and ten frames are allowed for both grants.
        Engine.Steps(10);

        // The test expects 350 gems for the Gems_300 pack.
        Assert.Equal(startGems + 350, CurrentPlayer.Gems);
        Assert.True(CurrentPlayer.Premium);
        premium.gameObject.SetActive(true);
        // The premium button is activated after the purchase, so it reads the owned state and
        // shows "Owned" instead of a price.
        Assert.Equal("Owned", premium.Price.text);
    }
}
