/*
 * Hashes passwords or raw bytes with a chosen HashAlgorithm, MD5 by default, and converts digests
 * to and from lowercase hex or Base64 text. String input is encoded as UTF-8 before hashing.
 */
using System.Security.Cryptography;
using System.Text;
using System;
using System.Diagnostics;

namespace SybeVan.ImageManager.Interface
{
    public class PasswordHash
    {
        private HashAlgorithm m_hash;

        public PasswordHash()
            : this(new MD5CryptoServiceProvider())
        {
        }

        public PasswordHash(HashAlgorithm hash)
        {
            m_hash = hash;
        }

        /// <summary>
        /// Size of the digest in bits, as reported by the algorithm; 128 for the MD5 default.
        /// </summary>
        public System.Int32 HashSize
        {
            get { return m_hash.HashSize; }
        }

        public string ComputeAsBase64(string password)
        {
            // A null password hashes the same as an empty one.
            return ComputeAsBase64(Encoding.UTF8.GetBytes(password == null ? "" : password));
        }

        public string ComputeAsHex(string password)
        {
            return ComputeAsHex(Encoding.UTF8.GetBytes(password == null ? "" : password));
        }

        public byte[] ComputeHash(byte[] bytes)
        {
            return m_hash.ComputeHash(bytes);
        }

        public string ComputeAsBase64(byte[] bytes)
        {
            return ToBase64String(ComputeHash(bytes));
        }

        public string ComputeAsHex(byte[] bytes)
        {
            return ToHexString(ComputeHash(bytes));
        }

        static public string ToHexString(byte[] bytes)
        {
            // Each byte becomes two lowercase hex digits, so a 16-byte digest gives 32 characters.
            StringBuilder sb = new StringBuilder(bytes.Length * 2);

            Array.ForEach(bytes, b => sb.Append(b.ToString("x2")));

            return sb.ToString();
        }

        static public byte[] FromHexString(string hexStr)
        {
            // An odd length only raises the assertion; if execution continues, integer division
            // drops the last character.
            Trace.Assert((hexStr.Length % 2) == 0, "String length must be even");

            Int32 len = hexStr.Length / 2;
            byte[] bytes = new byte[len];

            for (Int32 i = 0; i < len; ++i)
            {
                // Parses each pair of characters as base 16, so "0aff" gives the bytes 0x0A and
                // 0xFF.
                bytes[i] = Convert.ToByte(hexStr.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        static public string ToBase64String(byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }

        static public byte[] FromBase64String(string base64Str)
        {
            return Convert.FromBase64String(base64Str);
        }
    }
}
