using System;
using System.Security.Cryptography;
using System.Text;

namespace GalleNia.Utils
{
    public static class Hashing
    {
        public enum HashingTypes
        {
            MD5
        }

        /// <summary>
        /// Base64 of the hash of the text's UTF-8 bytes: MD5 of "abc" gives
        /// "kAFQmDzST7DWlj99KOF/cg==". The result may hold '/', '+' and '=', which the banner
        /// upload replaces before putting it in an address.
        /// </summary>
        public static string Hash(string text, HashingTypes type)
        {
            using (HashAlgorithm h = System.Security.Cryptography.MD5.Create())
            {
                return Convert.ToBase64String(h.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }
    }
}
