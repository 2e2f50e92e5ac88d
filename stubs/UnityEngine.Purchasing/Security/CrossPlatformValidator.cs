// Stand-in for Unity IAP's CrossPlatformValidator (local receipt validation): unpaid it always refuses (IAPSecurityException);
// when a test set StoreStandIn.Paid it accepts the stand-in store's receipts.
using System.Text.Json;

namespace UnityEngine.Purchasing.Security
{
    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
        }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            if (!StoreStandIn.Paid || string.IsNullOrEmpty(unityIAPReceipt))
            {
                throw new IAPSecurityException();
            }
            StoreReceipt receipt;
            try
            {
                receipt = JsonSerializer.Deserialize<StoreReceipt>(unityIAPReceipt);
            }
            catch (JsonException)
            {
                throw new IAPSecurityException();
            }
            if (receipt == null || receipt.Store != StoreStandIn.StoreName || string.IsNullOrEmpty(receipt.Payload))
            {
                throw new IAPSecurityException();
            }
            return new IPurchaseReceipt[] { new PurchaseReceipt(receipt.Payload) };
        }

        private class PurchaseReceipt : IPurchaseReceipt
        {
            public PurchaseReceipt(string productID)
            {
                this.productID = productID;
            }

            public string productID { get; private set; }
        }
    }
}
