// Stand-in for Unity IAP's IDs: a product's id in each store, written as { id, store name } pairs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class IDs : IEnumerable
    {
        // store name -> the product's id in that store
        private readonly Dictionary<string, string> _ids = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
            {
                _ids[store] = id;
            }
        }

        internal string SpecificIDForStore(string store, string defaultValue)
        {
            string id;
            return _ids.TryGetValue(store, out id) ? id : defaultValue;
        }

        // A collection initializer needs the type to be enumerable.
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _ids.GetEnumerator();
        }
    }
}
