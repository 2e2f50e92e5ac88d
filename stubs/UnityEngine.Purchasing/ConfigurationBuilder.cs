// Stand-in for Unity IAP's ConfigurationBuilder: the catalogue of products to ask the store for.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class ConfigurationBuilder
    {
        private readonly List<ProductDefinition> _products = new List<ProductDefinition>();

        private ConfigurationBuilder()
        {
        }

        internal List<ProductDefinition> products
        {
            get { return _products; }
        }

        /// <summary>
        /// The module argument is ignored here; Unity IAP builds its store configuration from it.
        /// </summary>
        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string storeSpecificId = storeIDs == null ? id : storeIDs.SpecificIDForStore(StoreStandIn.StoreName, id);
            _products.Add(new ProductDefinition(id, storeSpecificId, type));
            return this;
        }
    }
}
