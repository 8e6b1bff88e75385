using System;
using System.Text;
using System.Security.Cryptography;

namespace SybeVan.ImageManager.Client.Support
{
    // This class helps to compute a hashed password, which consequently
    // requires a UTF-8 encoding conversion followed by conversion to
    // Base64 format.
    public class PasswordHash
    {
        public PasswordHash()
            : this(new MD5CryptoServiceProvider())
        {
        }

        public PasswordHash(HashAlgorithm hash)
        {
            m_hash = hash;
        }

        public string Compute(string password)
        {
            return Convert.ToBase64String(
                    m_hash.ComputeHash(Encoding.UTF8.GetBytes(
                    password != null ? password : String.Empty)));
        }

        private HashAlgorithm m_hash;
    }
}
