// Stand-in for the store behind Unity IAP (the app store's billing service). It answers unpaid: a purchase is declined, nothing is
// owned, and the receipt validator refuses. Only tests may set Paid, to have purchases go through with a receipt the validator accepts.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public static class StoreStandIn
    {
        /// <summary>Only tests may set this. False (unpaid): purchases fail with PaymentDeclined and receipts are refused.</summary>
        public static bool Paid;

        // The stand-in store acts as Google Play: products carry their Google Play ids.
        internal const string StoreName = GooglePlay.Name;

        // Made-up local prices, by product id.
        private static readonly Dictionary<string, string> _prices = new Dictionary<string, string>
        {
            { "PremiumAccess", "$4.99" },
            { "Gems100", "$0.99" },
            { "Gems300", "$2.99" },
            { "Gems500", "$4.99" },
            { "Gems1000", "$9.99" },
            { "Gems2000", "$19.99" },
            { "Gems5000", "$49.99" },
            { "Gems10000", "$99.99" }
        };

        internal static string PriceOf(string productId)
        {
            string price;
            return _prices.TryGetValue(productId, out price) ? price : "$0.99";
        }
    }
}
