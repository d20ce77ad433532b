// A small replacement for the outside library Alvotor.Utilities.Cryptography, written from this
// code's calls: the MD5 and SHA-1 digests of a text's UTF-8 bytes, as lowercase hex.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Alvotor.Utilities.Cryptography
{
    /// <summary>
    /// The hash functions a <see cref="Hasher"/> can use.
    /// </summary>
    public enum CryptographicHashFunction
    {
        /// <summary>
        /// SHA-1 (160 bits).
        /// </summary>
        SHA1
    }

    /// <summary>
    /// Hashes texts with one chosen hash function.
    /// </summary>
    public class Hasher
    {
        private CryptographicHashFunction _function;

        /// <summary>
        /// Creates a hasher for the given hash function.
        /// </summary>
        public Hasher(CryptographicHashFunction function)
        {
            _function = function;
        }

        /// <summary>
        /// Returns the hex digest of the UTF-8 bytes of <paramref name="text"/>.
        /// </summary>
        public string Hash(string text)
        {
            switch (_function)
            {
                case CryptographicHashFunction.SHA1:
                    return HashSHA1.Sum(text);
                default:
                    throw new NotSupportedException(_function.ToString());
            }
        }

        /// <summary>
        /// Writes a digest as lowercase hex.
        /// </summary>
        internal static string ToHex(byte[] digest)
        {
            return Convert.ToHexString(digest).ToLowerInvariant();
        }
    }

    /// <summary>
    /// MD5 digests of texts.
    /// </summary>
    public static class HashMD5
    {
        /// <summary>
        /// Returns the hex MD5 digest of the UTF-8 bytes of <paramref name="text"/>.
        /// </summary>
        public static string Sum(string text)
        {
            return Hasher.ToHex(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        }
    }

    /// <summary>
    /// SHA-1 digests of texts.
    /// </summary>
    public static class HashSHA1
    {
        /// <summary>
        /// Returns the hex SHA-1 digest of the UTF-8 bytes of <paramref name="text"/>.
        /// </summary>
        public static string Sum(string text)
        {
            return Hasher.ToHex(SHA1.HashData(Encoding.UTF8.GetBytes(text)));
        }
    }
}
