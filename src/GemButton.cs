/*
 * Buys a store product on press. On enable, it shows a remotely configured sale label and the
 * product's localized price.
 */
using UnityEngine;
using UnityEngine.UI;

public class GemButton : MonoBehaviour {
  public Text Price;
  public string ProductID;
  public GameObject SaleBanner;
  public Text SaleText;
  public bool CanSale;
  public string SaleKey;
  public string SalePercentKey;

  public void Pressed() {
    Singleton<ShopManager>.Instance.BuyProductID(ProductID);
  }

  public void OnEnable() {
    if (CanSale) {
      if (RemoteSettings.GetBool(SaleKey)) {
        SaleText.text = RemoteSettings.GetString(SalePercentKey);
        SaleBanner.SetActiveWithCheck(true);
      }
    }

    if (Singleton<ShopManager>.Instance.IsInitialized()) {
      var product = Singleton<ShopManager>.Instance.GetProductData(ProductID);
      if (product != null) {
        if (product.availableToPurchase) {
          Price.text = product.metadata.localizedPriceString;
        }
        // A known product that is not available to purchase keeps its current price text instead
        // of falling through to Unknown.
        return;
      }
    }

    Price.text = "Unknown";
  }
}
