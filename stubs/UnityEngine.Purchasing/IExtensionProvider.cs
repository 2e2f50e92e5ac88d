// Stand-in for Unity IAP's IExtensionProvider, IStoreExtension and IAppleExtensions: store-specific calls (Apple's restore).
using System;

namespace UnityEngine.Purchasing
{
    public interface IStoreExtension
    {
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }
}
