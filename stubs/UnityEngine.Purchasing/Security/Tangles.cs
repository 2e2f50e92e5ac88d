// Stand-in for Unity IAP's generated GooglePlayTangle and AppleTangle (the store keys kept obfuscated in the app). The keys are not
// here: Data() gives an empty array, and nothing is decoded.
namespace UnityEngine.Purchasing.Security
{
    public class GooglePlayTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }

    public class AppleTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }
}
