/*
 * Sets the price label each time the button is enabled. It shows the premium product's localized
 * store price, "Owned" once the product has a receipt, or "Unknown" when the store isn't
 * initialized or returns no product. Pressing the button asks the shop to buy that same product.
 * When Disable is set, the button also hides itself in every case except an unowned product that
 * has a price.
 */
using MelnoRo.Utilities;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class PremiumButton : MonoBehaviour
{
    public Text Price;
    public bool Disable;

    public void Pressed()
    {
        ShopManager.Instance.BuyProductID(ShopManager.PremiumID);
    }

    public void OnEnable()
    {
        if (ShopManager.Instance.IsInitialized())
        {
            Product product = ShopManager.Instance.GetProductData(ShopManager.PremiumID);

            if (product != null)
            {
                if (product.hasReceipt)
                {
                    if (Disable)
                    {
                        gameObject.SetActiveWithCheck(false);
                    }

                    Price.text = "Owned";
                }
                else
                {
                    Price.text = product.metadata.localizedPriceString;
                }
            }
            else
            {
                if (Disable)
                {
                    gameObject.SetActiveWithCheck(false);
                }

                Price.text = "Unknown";
            }
        }
        else
        {
            if (Disable)
            {
                gameObject.SetActiveWithCheck(false);
            }

            Price.text = "Unknown";
        }
    }
}
