/*
 * Switches between the main menu and the gem shop panel. It shows the product list and restore
 * button only when the shop manager is initialized, and an unavailable notice otherwise.
 */
using UnityEngine;

public class GemShopUIController : MonoBehaviour {
  public GameObject MainUI;
  public GameObject GemShopUI;
  public GameObject Unavailable;
  public GameObject ScrollView;
  public GameObject RestoreButton;

  public GameObject SaleBanner;

  private void Awake() {
    // The flag is read once at Awake, so a sale flag that changes later does not update the banner
    // until the object is recreated.
    if (RemoteSettings.GetBool("GD_Gems_Sale")) {
      SaleBanner.SetActiveWithCheck(true);
    } else {
      SaleBanner.SetActiveWithCheck(false);
    }
  }

  public void EnableShop() {
    MainUI.SetActiveWithCheck(false);
    GemShopUI.SetActiveWithCheck(true);

    if (Singleton<ShopManager>.Instance.IsInitialized()) {
      Unavailable.SetActiveWithCheck(false);
      ScrollView.SetActiveWithCheck(true);
      RestoreButton.SetActiveWithCheck(true);
    } else {
      Unavailable.SetActiveWithCheck(true);
      ScrollView.SetActiveWithCheck(false);
      RestoreButton.SetActiveWithCheck(false);
    }
  }

  public void Return() {
    MainUI.SetActiveWithCheck(true);
    GemShopUI.SetActiveWithCheck(false);
  }

  public void RestorePurchases() {
    Singleton<ShopManager>.Instance.RestorePurchases();
  }
}
