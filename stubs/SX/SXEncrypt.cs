// Stands in for the maker's framework (SolsaVia): no decoder, since the encrypted SDK configs do not ship.
namespace SolsaVia
{
    public class SXEncrypt
    {
        public static string DecryptToString(byte[] data, byte[] key)
        {
            throw new System.NotSupportedException("SXEncrypt decodes nothing: the encrypted SDK configs do not ship.");
        }
    }
}
