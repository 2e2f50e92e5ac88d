/*
 * Wraps Unity IAP. It registers one non-consumable premium product and seven consumable gem packs,
 * each with the same store ID for Apple and Google. It keeps the controller and extensions from
 * OnInitialized in static fields, starts purchases, and checks receipts in ProcessPurchase before
 * crediting the player. Initialisation is asynchronous: until OnInitialized runs, IsInitialized is
 * false and BuyProductID, RestorePurchases and GetProductData do nothing or return null. Gem packs
 * credit more gems than their names show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public class ShopManager : Singleton<ShopManager>, IStoreListener
{
    /// <summary>
    /// Public names are the product IDs callers pass to BuyProductID and GetProductData. The
    /// private strings are the store-side IDs they map to.
    /// </summary>
    public static string PremiumID = "PremiumAccess";
    private static string PremiumStoreID = "com.melnoro.geometrydefense.premiummembershipfixed";

    public static string Gems_100 = "Gems100";
    private static string Gems_100_ID = "com.melnoro.geometrydefense.gems100";
    public static string Gems_300 = "Gems300";
    private static string Gems_300_ID = "com.melnoro.geometrydefense.gems300";
    public static string Gems_500 = "Gems500";
    private static string Gems_500_ID = "com.melnoro.geometrydefense.gems500";
    public static string Gems_1000 = "Gems1000";
    private static string Gems_1000_ID = "com.melnoro.geometrydefense.gems1000";
    public static string Gems_2000 = "Gems2000";
    private static string Gems_2000_ID = "com.melnoro.geometrydefense.gems2000";
    public static string Gems_5000 = "Gems5000";
    private static string Gems_5000_ID = "com.melnoro.geometrydefense.gems5000";
    public static string Gems_10000 = "Gems10000";
    private static string Gems_10000_ID = "com.melnoro.geometrydefense.gems10000";

    /// <summary>
    /// Static, so every instance shares one store connection, and it stays set across scene loads.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    private void Start()
    {

        // Only starts setup when no controller exists. IsInitialized inside also returns early
        // once setup has completed.
        if (m_StoreController == null)
        {

            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {


        //If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            //  ... there is nothing else to do
            return;
        }
        //Create a builder, first passing in the suite of Unity products.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // IDs maps each store name to its store-specific ID. Premium is non-consumable, so its
        // ownership is kept by the store.
        builder.AddProduct(PremiumID, ProductType.NonConsumable, new IDs
        {
            {PremiumStoreID, AppleAppStore.Name},
            {PremiumStoreID, GooglePlay.Name },

        });
        // Consumable packs can be bought again and again. Each one is credited once per
        // ProcessPurchase call.
        builder.AddProduct(Gems_100, ProductType.Consumable, new IDs
          {
            {Gems_100_ID, AppleAppStore.Name},
            {Gems_100_ID, GooglePlay.Name },
        });

        builder.AddProduct(Gems_300, ProductType.Consumable, new IDs
        {
            {Gems_300_ID, AppleAppStore.Name},
            {Gems_300_ID, GooglePlay.Name},
        });

        builder.AddProduct(Gems_500, ProductType.Consumable, new IDs
        {
            {Gems_500_ID, AppleAppStore.Name },
            {Gems_500_ID, GooglePlay.Name }
        });

        builder.AddProduct(Gems_1000, ProductType.Consumable, new IDs
        {
            {Gems_1000_ID, AppleAppStore.Name},
            {Gems_1000_ID, GooglePlay.Name }
        });

        builder.AddProduct(Gems_2000, ProductType.Consumable, new IDs
        {
           {Gems_2000_ID, AppleAppStore.Name},
            {Gems_2000_ID, GooglePlay.Name }
        });

        builder.AddProduct(Gems_5000, ProductType.Consumable, new IDs
        {
            {Gems_5000_ID, AppleAppStore.Name},
            {Gems_5000_ID, GooglePlay.Name }
        });

        builder.AddProduct(Gems_10000, ProductType.Consumable, new IDs
        {
            {Gems_10000_ID, AppleAppStore.Name},
            {Gems_10000_ID, GooglePlay.Name }
        });


        // The result comes back later through OnInitialized or OnInitializeFailed on this object.
        UnityPurchasing.Initialize(this, builder);
    }


    public bool IsInitialized()
    {
        // Both references must be set. They arrive together in OnInitialized.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyProductID(string productId)
    {

        if (IsInitialized())
        {
            // WithID returns null for an ID that was not registered.
            Product product = m_StoreController.products.WithID(productId);

            // Unknown or unavailable products are ignored without any feedback.
            if (product != null && product.availableToPurchase)
            {

                m_StoreController.InitiatePurchase(product);
            } else
            {
            }
        }
        else
        {

        }
    }

    public void RestorePurchases()
    {

        if (!IsInitialized())
        {
            return;

        }

        //Apple only
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {

            // Apple stores require an explicit restore request. Restored purchases are then
            // delivered through ProcessPurchase.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions((result) =>
           {

               });
        }
        else { //Android auto

           }
    }


    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Once these are set, IsInitialized turns true and the purchase methods become usable.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        bool validPurchase = true;

        // The validator checks receipt signatures against the bundled Google and Apple data and
        // the app identifier. Validate throws IAPSecurityException for a receipt that fails.
        var validator = new UnityEngine.Purchasing.Security.CrossPlatformValidator(UnityEngine.Purchasing.Security.GooglePlayTangle.Data(), UnityEngine.Purchasing.Security.AppleTangle.Data(), Application.identifier);




        // On Google Play, result has a single product ID.
        // On Apple stores, receipts contain multiple products.
        try
        {

            var result = validator.Validate(args.purchasedProduct.receipt);

            bool productFound = false;
            foreach (UnityEngine.Purchasing.Security.IPurchaseReceipt productReceipt in result)
            {
                // The purchase counts as valid only if some receipt entry matches this product's
                // store-specific ID. An empty receipt list leaves it invalid.
                if (productReceipt.productID == args.purchasedProduct.definition.storeSpecificId)
                {
                    productFound = true;
                    break;
                }
            }
            validPurchase = productFound;

        }
        catch (UnityEngine.Purchasing.Security.IAPSecurityException)
        {
            validPurchase = false;
        }

        if (validPurchase)
        {
            // Credits by product ID, with bonuses built into the amounts. Gems_300 grants 350 and
            // Gems_10000 grants 14500.
            if (args.purchasedProduct.definition.id == PremiumID)
            {
                CurrentPlayer.Premium = true;
            }
            else if (args.purchasedProduct.definition.id == Gems_100)
            {

                CurrentPlayer.AddGems(100);
                StartCoroutine(PlayGemEffect(100));
            }
            else if (args.purchasedProduct.definition.id == Gems_300)
            {

                CurrentPlayer.AddGems(350);
                StartCoroutine(PlayGemEffect(350));
            }
            else if (args.purchasedProduct.definition.id == Gems_500)
            {

                CurrentPlayer.AddGems(625);
                StartCoroutine(PlayGemEffect(625));
            }
            else if (args.purchasedProduct.definition.id == Gems_1000)
            {

                CurrentPlayer.AddGems(1300);
                StartCoroutine(PlayGemEffect(1300));
            }
            else if (args.purchasedProduct.definition.id == Gems_2000)
            {

                CurrentPlayer.AddGems(2700);
                StartCoroutine(PlayGemEffect(2700));
            }
            else if (args.purchasedProduct.definition.id == Gems_5000)
            {

                CurrentPlayer.AddGems(7000);
                StartCoroutine(PlayGemEffect(7000));
            }
            else if (args.purchasedProduct.definition.id == Gems_10000)
            {
                CurrentPlayer.AddGems(14500);
                StartCoroutine(PlayGemEffect(14500));
            }
        }




        // Complete is returned even for an invalid receipt, so the store finishes the transaction
        // and credits nothing.
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {

    }

    /// <summary>
    /// Returns null before initialisation and for unknown IDs.
    /// </summary>
    public Product GetProductData(string productId)
    {
        if (IsInitialized())
        {
            return m_StoreController.products.WithID(productId);
        }
        return null;
    }


    private IEnumerator PlayGemEffect(int amount)
    {

        // One burst for every 50 gems: 350 gems gives 7 bursts of 5, about 1/60 s apart. Amounts
        // under 50 give none.
        int finalCount = amount / 50;
        CameraUtilities utility = Camera.main.GetComponent<CameraUtilities>();

        for (int i = 0; i < finalCount; i++)
        {

            // Without a CameraUtilities component the loop runs without yielding, so the coroutine
            // ends at once.
            if (utility != null)
            {
                utility.PlayGemEffect(5);
                yield return new WaitForSeconds(0.016666668f);
            }
        }
    }


}
