/*
 * Runs an encyclopedia screen made of content panels. Start fills an element legend and three sets
 * of element-pair labels from localized strings. Each public Selected method hides every panel
 * through DisableAllPanels and then shows its own, so one panel is visible at a time. UnloadScene
 * closes the screen by unloading the "Encyclopedia" scene, and PlayBasicsVideo opens a URL read
 * from remote settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EncyclopediaController : MonoBehaviour
{
    /// <summary>
    /// Each panel field is shown by one Selected method and hidden by DisableAllPanels, so every
    /// field must be assigned.
    /// </summary>
    public GameObject PawnContent;
    public GameObject ArmoredPawnContent;
    public GameObject RunnerContent;
    public GameObject TankContent;
    public GameObject BossContent;
    public GameObject FrostBossContent;
    public GameObject MagnetronContent;
    public GameObject PawnFlierContent;
    public GameObject FastFlierContent;
    public GameObject ToughFlierContent;
    public GameObject SapperContent;
    public GameObject BossFlierContent;
    public GameObject MachineGunContent;
    public GameObject FlamerContent;
    public GameObject GunnerContent;
    public GameObject SniperContent;
    public GameObject RailgunContent;
    public GameObject BeamerContent;
    public GameObject CannonContent;
    public GameObject MortarContent;
    public GameObject BioCannonContent;
    public GameObject FlakContent;
    public GameObject AcidDartContent;
    public GameObject RocketContent;
    public GameObject FrostContent;
    public GameObject LightningContent;
    public GameObject VoidTowerContent;
    public GameObject WallContent;
    public GameObject BombContent;
    public GameObject SwordContent;
    public GameObject NapalmContent;
    public GameObject EMPContent;
    public GameObject BioBombContent;
    public GameObject FrostBombContent;
    public GameObject StormContent;
    public GameObject CoreShieldContent;
    public GameObject TowerBuffContent;
    public GameObject BasicsContent;
    public GameObject ArmorContent;
    public GameObject ShieldContent;
    public GameObject ElementContent;
    public GameObject MutationContent;
    public GameObject CampaignContent;
    public GameObject EndlessContent;

    /// <summary>
    /// Receives the formatted legend naming all eight elements with their colors.
    /// </summary>
    public Text ElementalDescription;
    /// <summary>
    /// Every label here gets the same Physical/Fire text, and an empty array leaves nothing to set.
    /// </summary>
    public Text[] PhysicalFire;
    /// <summary>
    /// Every label here gets the Electrical/Energy text.
    /// </summary>
    public Text[] ElectricalEnergy;
    /// <summary>
    /// Every label here gets the Energy/Void text.
    /// </summary>
    public Text[] EnergyVoid;

    /// <summary>
    /// Sets the labels once from the localization active at that moment, and nothing in this class
    /// rewrites them later.
    /// </summary>
    void Start()
    {
        // The eight arguments fill {0} to {7} of the ElementalDetails template in this order:
        // Physical, Energy, Fire, Biological, Gold, Electrical, Frost, Void. Each is bold with its
        // color word in brackets. Colors use Unity rich-text hex in RRGGBBAA form, e.g. #ff8000ff
        // is opaque orange. Physical is named white but gets no color tag, so it keeps the text's
        // own color. A template referring to an index past {7} would make string.Format throw.
        ElementalDescription.text = string.Format(I2.Loc.ScriptLocalization.ElementalDetails,
                "<b>" + I2.Loc.ScriptLocalization.Physical + "(" + I2.Loc.ScriptLocalization.White + ")</b>",
                "<b>" + I2.Loc.ScriptLocalization.Energy + "(<color=#ff0000ff>" + I2.Loc.ScriptLocalization.Red + "</color>)</b>",
                "<b>" + I2.Loc.ScriptLocalization.Fire + "(<color=#ff8000ff>" + I2.Loc.ScriptLocalization.Orange + "</color>)</b>",
                "<b>" + I2.Loc.ScriptLocalization.Biological + "(<color=#00ff00ff>" + I2.Loc.ScriptLocalization.Green + "</color>)</b>",
                "<b>" + I2.Loc.ScriptLocalization.Gold + "(<color=#ffff00ff>" + I2.Loc.ScriptLocalization.Yellow + "</color>)</b>",
                "<b>" + I2.Loc.ScriptLocalization.Electrical + "(<color=#0000ffff>" + I2.Loc.ScriptLocalization.Blue + "</color>)</b>",
                "<b>" + I2.Loc.ScriptLocalization.Frost + "(<color=#00ffffff>" + I2.Loc.ScriptLocalization.Light_Blue + "</color>)</b>",
                "<b>" + I2.Loc.ScriptLocalization.Void + "(<color=#9900ccff>" + I2.Loc.ScriptLocalization.Purple + "</color>)</b>"
            );

        // Pairs read first/second and tint each element word with its legend color, so Physical
        // stays uncolored and Fire is orange.
        var text = I2.Loc.ScriptLocalization.Physical + "/<color=#ff8000ff>" + I2.Loc.ScriptLocalization.Fire + "</color>";
        for (int i = 0; i < PhysicalFire.Length; i++)
        {
            PhysicalFire[i].text = text;
        }

        // Reuses text for the Electrical (blue) / Energy (red) pair.
        text = "<color=#0000ffff>" + I2.Loc.ScriptLocalization.Electrical + "</color>/<color=#ff0000ff>" + I2.Loc.ScriptLocalization.Energy + "</color>";
        for (int i = 0; i < ElectricalEnergy.Length; i++)
        {
            ElectricalEnergy[i].text = text;
        }

        // Energy (red) / Void (purple), with the same hex values as the legend.
        text = "<color=#ff0000ff>" + I2.Loc.ScriptLocalization.Energy + "</color>/<color=#9900ccff>" + I2.Loc.ScriptLocalization.Void + "</color>";
        for (int i = 0; i < EnergyVoid.Length; i++)
        {
            EnergyVoid[i].text = text;
        }
    }

    //===========================================================================================================
    public void UnloadScene()
    {
        // The manager singleton supplies the coroutine but this component runs it. The name must
        // match the scene's name exactly.
        StartCoroutine(SceneLoadManager.Instance.UnloadScene("Encyclopedia"));
    }

    /// <summary>
    /// Hides every panel. A panel field left out of this list would stay visible under the next one
    /// selected.
    /// </summary>
    void DisableAllPanels()
    {
        // Passes false to all 44 panel fields in declaration order.
        PawnContent.SetActiveWithCheck(false);
        ArmoredPawnContent.SetActiveWithCheck(false);
        RunnerContent.SetActiveWithCheck(false);
        TankContent.SetActiveWithCheck(false);
        BossContent.SetActiveWithCheck(false);
        FrostBossContent.SetActiveWithCheck(false);
        MagnetronContent.SetActiveWithCheck(false);
        PawnFlierContent.SetActiveWithCheck(false);
        FastFlierContent.SetActiveWithCheck(false);
        ToughFlierContent.SetActiveWithCheck(false);
        SapperContent.SetActiveWithCheck(false);
        BossFlierContent.SetActiveWithCheck(false);
        MachineGunContent.SetActiveWithCheck(false);
        FlamerContent.SetActiveWithCheck(false);
        GunnerContent.SetActiveWithCheck(false);
        SniperContent.SetActiveWithCheck(false);
        RailgunContent.SetActiveWithCheck(false);
        BeamerContent.SetActiveWithCheck(false);
        CannonContent.SetActiveWithCheck(false);
        MortarContent.SetActiveWithCheck(false);
        BioCannonContent.SetActiveWithCheck(false);
        FlakContent.SetActiveWithCheck(false);
        AcidDartContent.SetActiveWithCheck(false);
        RocketContent.SetActiveWithCheck(false);
        FrostContent.SetActiveWithCheck(false);
        LightningContent.SetActiveWithCheck(false);
        VoidTowerContent.SetActiveWithCheck(false);
        WallContent.SetActiveWithCheck(false);
        BombContent.SetActiveWithCheck(false);
        SwordContent.SetActiveWithCheck(false);
        NapalmContent.SetActiveWithCheck(false);
        EMPContent.SetActiveWithCheck(false);
        BioBombContent.SetActiveWithCheck(false);
        FrostBombContent.SetActiveWithCheck(false);
        StormContent.SetActiveWithCheck(false);
        CoreShieldContent.SetActiveWithCheck(false);
        TowerBuffContent.SetActiveWithCheck(false);
        BasicsContent.SetActiveWithCheck(false);
        ArmorContent.SetActiveWithCheck(false);
        ShieldContent.SetActiveWithCheck(false);
        ElementContent.SetActiveWithCheck(false);
        MutationContent.SetActiveWithCheck(false);
        CampaignContent.SetActiveWithCheck(false);
        EndlessContent.SetActiveWithCheck(false);
    }

    /// <summary>
    /// Every Selected method hides all panels and then shows one. In the reverse order the new
    /// panel would be hidden too.
    /// </summary>
    public void PawnSelected()
    {
        DisableAllPanels();
        PawnContent.SetActiveWithCheck(true);
    }

    public void ArmoredPawnSelected()
    {
        DisableAllPanels();
        ArmoredPawnContent.SetActiveWithCheck(true);
    }

    public void RunnerSelected()
    {
        DisableAllPanels();
        RunnerContent.SetActiveWithCheck(true);
    }

    /// <summary>
    /// Example: with the Pawn panel open, TankSelected hides Pawn and the other 42 non-Tank panels,
    /// then shows Tank alone.
    /// </summary>
    public void TankSelected()
    {
        DisableAllPanels();
        TankContent.SetActiveWithCheck(true);
    }

    public void BossSelected()
    {
        DisableAllPanels();
        BossContent.SetActiveWithCheck(true);
    }

    public void FrostBossSelected()
    {
        DisableAllPanels();
        FrostBossContent.SetActiveWithCheck(true);
    }

    public void MagnetronSelected()
    {
        DisableAllPanels();
        MagnetronContent.SetActiveWithCheck(true);
    }

    public void PawnFlierSelected()
    {
        DisableAllPanels();
        PawnFlierContent.SetActiveWithCheck(true);
    }

    public void FastFlierSelected()
    {
        DisableAllPanels();
        FastFlierContent.SetActiveWithCheck(true);
    }

    public void ToughFlierSelected()
    {
        DisableAllPanels();
        ToughFlierContent.SetActiveWithCheck(true);
    }

    public void SapperSelected()
    {
        DisableAllPanels();
        SapperContent.SetActiveWithCheck(true);
    }

    public void BossFlierSelected()
    {
        DisableAllPanels();
        BossFlierContent.SetActiveWithCheck(true);
    }

    /// <summary>
    /// These seven topic methods up to EndlessSelected follow the same hide-then-show order.
    /// </summary>
    public void BasicsSelected()
    {
        DisableAllPanels();
        BasicsContent.SetActiveWithCheck(true);
    }

    public void ArmorSelected()
    {
        DisableAllPanels();
        ArmorContent.SetActiveWithCheck(true);
    }

    /// <summary>
    /// The plural method name shows the single ShieldContent panel.
    /// </summary>
    public void ShieldsSelected()
    {
        DisableAllPanels();
        ShieldContent.SetActiveWithCheck(true);
    }

    /// <summary>
    /// Shows ElementContent, the panel that pairs with the legend filled in Start.
    /// </summary>
    public void ElementsSelected()
    {
        DisableAllPanels();
        ElementContent.SetActiveWithCheck(true);
    }

    public void MutationSelected()
    {
        DisableAllPanels();
        MutationContent.SetActiveWithCheck(true);
    }

    public void CampaignSelected()
    {
        DisableAllPanels();
        CampaignContent.SetActiveWithCheck(true);
    }

    public void EndlessSelected()
    {
        DisableAllPanels();
        EndlessContent.SetActiveWithCheck(true);
    }

    /// <summary>
    /// Shows MachineGunContent, since no field carries the DualMG name.
    /// </summary>
    public void DualMGSelected()
    {
        DisableAllPanels();
        MachineGunContent.SetActiveWithCheck(true);
    }

    public void FlamerSelected()
    {
        DisableAllPanels();
        FlamerContent.SetActiveWithCheck(true);
    }

    public void GunnerSelected()
    {
        DisableAllPanels();
        GunnerContent.SetActiveWithCheck(true);
    }

    public void SniperSelected()
    {
        DisableAllPanels();
        SniperContent.SetActiveWithCheck(true);
    }

    public void RailgunSelected()
    {
        DisableAllPanels();
        RailgunContent.SetActiveWithCheck(true);
    }

    public void BeamerSelected()
    {
        DisableAllPanels();
        BeamerContent.SetActiveWithCheck(true);
    }

    public void CannonSelected()
    {
        DisableAllPanels();
        CannonContent.SetActiveWithCheck(true);
    }

    public void BioCannonSelected()
    {
        DisableAllPanels();
        BioCannonContent.SetActiveWithCheck(true);
    }

    public void MortarSelected()
    {
        DisableAllPanels();
        MortarContent.SetActiveWithCheck(true);
    }

    /// <summary>
    /// Shows FlakContent.
    /// </summary>
    public void FlakCannonSelected()
    {
        DisableAllPanels();
        FlakContent.SetActiveWithCheck(true);
    }

    public void RocketSelected()
    {
        DisableAllPanels();
        RocketContent.SetActiveWithCheck(true);
    }

    public void AcidDartSelected()
    {
        DisableAllPanels();
        AcidDartContent.SetActiveWithCheck(true);
    }

    public void FrostSelected()
    {
        DisableAllPanels();
        FrostContent.SetActiveWithCheck(true);
    }

    public void LightningSelected()
    {
        DisableAllPanels();
        LightningContent.SetActiveWithCheck(true);
    }

    public void VoidTowerSelected()
    {
        DisableAllPanels();
        VoidTowerContent.SetActiveWithCheck(true);
    }

    public void WallSelected()
    {
        DisableAllPanels();
        WallContent.SetActiveWithCheck(true);
    }

    public void BombSelected()
    {
        DisableAllPanels();
        BombContent.SetActiveWithCheck(true);
    }

    public void NapalmSelected()
    {
        DisableAllPanels();
        NapalmContent.SetActiveWithCheck(true);
    }

    public void SwordSelected()
    {
        DisableAllPanels();
        SwordContent.SetActiveWithCheck(true);
    }

    public void StormSelected()
    {
        DisableAllPanels();
        StormContent.SetActiveWithCheck(true);
    }

    public void EMPSelected()
    {
        DisableAllPanels();
        EMPContent.SetActiveWithCheck(true);
    }

    public void BioBombSelected()
    {
        DisableAllPanels();
        BioBombContent.SetActiveWithCheck(true);
    }

    public void FrostBombSelected()
    {
        DisableAllPanels();
        FrostBombContent.SetActiveWithCheck(true);
    }

    public void CoreShieldSelected()
    {
        DisableAllPanels();
        CoreShieldContent.SetActiveWithCheck(true);
    }

    public void TowerBuffSelected()
    {
        DisableAllPanels();
        TowerBuffContent.SetActiveWithCheck(true);
    }

    public void PlayBasicsVideo()
    {
        // The URL is whatever string the remote settings key GD_TutorialVideo holds, so the link
        // can change without a new build.
        Application.OpenURL(RemoteSettings.GetString("GD_TutorialVideo"));
    }
}
