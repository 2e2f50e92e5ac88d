// Stand-in for Unity IAP's UnityPurchasing: initializes the stand-in store with the builder's catalogue and tells the listener at once.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var products = new List<Product>();
            foreach (ProductDefinition definition in builder.products)
            {
                products.Add(new Product(definition, new ProductMetadata(StoreStandIn.PriceOf(definition.id))));
            }
            var controller = new StoreController(listener, new ProductCollection(products));
            listener.OnInitialized(controller, new ExtensionProvider(controller));
        }
    }
}
