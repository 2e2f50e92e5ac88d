// Stand-in for Unity IAP's result and reason enums: purchase processing result, purchase failure and initialization failure reasons.
namespace UnityEngine.Purchasing
{
    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum InitializationFailureReason
    {
    }
}
