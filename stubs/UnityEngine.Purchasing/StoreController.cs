// Stand-in for the store controller Unity IAP hands the listener: unpaid, a purchase is declined; when a test set StoreStandIn.Paid,
// the product gets a receipt and the listener processes the purchase.
using System;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    internal class StoreController : IStoreController
    {
        private readonly IStoreListener _listener;

        public StoreController(IStoreListener listener, ProductCollection products)
        {
            _listener = listener;
            this.products = products;
        }

        public ProductCollection products { get; private set; }

        public void InitiatePurchase(Product product)
        {
            if (!StoreStandIn.Paid)
            {
                _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            product.receipt = JsonSerializer.Serialize(new StoreReceipt
            {
                Store = StoreStandIn.StoreName,
                Payload = product.definition.storeSpecificId
            });
            _listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        // Apple's restore hands every owned non-consumable to the listener again.
        internal void Restore()
        {
            foreach (Product product in products.all)
            {
                if (product.definition.type == ProductType.NonConsumable && product.hasReceipt)
                {
                    _listener.ProcessPurchase(new PurchaseEventArgs(product));
                }
            }
        }
    }

    // The stand-in store's receipt: the store and, as payload, the product's store id.
    internal class StoreReceipt
    {
        public string Store { get; set; }
        public string Payload { get; set; }
    }

    internal class ExtensionProvider : IExtensionProvider, IAppleExtensions
    {
        private readonly StoreController _controller;

        public ExtensionProvider(StoreController controller)
        {
            _controller = controller;
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return this is T extension ? extension : default(T);
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            _controller.Restore();
            callback(true);
        }
    }
}
