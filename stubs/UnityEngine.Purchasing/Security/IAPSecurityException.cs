// Stand-in for Unity IAP's IAPSecurityException: thrown when a receipt fails validation.
using System;

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException()
        {
        }
    }
}
