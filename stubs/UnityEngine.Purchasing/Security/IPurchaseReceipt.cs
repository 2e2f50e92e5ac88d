// Stand-in for Unity IAP's IPurchaseReceipt: one product in a validated receipt.
namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
        string productID { get; }
    }
}
