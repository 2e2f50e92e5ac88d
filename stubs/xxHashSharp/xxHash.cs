// Stand-in for xxHashSharp's xxHash (32-bit xxHash), handing on to the K4os.Hash.xxHash package (XXH32, seed 0).
using K4os.Hash.xxHash;

namespace xxHashSharp
{
    public class xxHash
    {
        public static uint CalculateHash(byte[] buf)
        {
            return XXH32.DigestOf(buf, 0, buf.Length);
        }
    }
}
