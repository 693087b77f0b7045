// Stand-in for Z.ExtensionMethods (not served): the string extensions this program calls.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Z.ExtensionMethods
{
    public static class StringExtensions
    {
        /// <summary>RSA with a key kept in the machine's key store under a container named from
        /// key, so what one run encrypts the next run on the same machine decrypts.</summary>
        public static string EncryptRSA(this string @this, string key)
        {
            using (var rsa = Rsa(key))
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(@this), true));
        }

        public static string DecryptRSA(this string @this, string key)
        {
            using (var rsa = Rsa(key))
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(@this), true));
        }

        private static RSACryptoServiceProvider Rsa(string key)
        {
            return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = "Obsalin.RSA." + key }) { PersistKeyInCsp = true };
        }

        public static string[] Split(this string @this, string separator, StringSplitOptions option)
        {
            return @this.Split(new[] { separator }, option);
        }

        /// <summary>The text between the first before and the next after; "" when either is missing.</summary>
        public static string GetBetween(this string @this, string before, string after)
        {
            int start = @this.IndexOf(before, StringComparison.Ordinal);
            int end = start < 0 ? -1 : @this.IndexOf(after, start + before.Length, StringComparison.Ordinal);
            return end < 0 ? "" : @this.Substring(start + before.Length, end - start - before.Length);
        }
    }
}
