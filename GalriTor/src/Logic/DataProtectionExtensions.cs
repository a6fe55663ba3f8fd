/*
 * Wraps ProtectedData as string-to-string extension methods. Text is UTF-8 encoded, protected and
 * returned as Base64, and Unprotect reverses each step in the opposite order.
 */
using System.Security.Cryptography;
using System.Text;
using System;

namespace GalriTor.Logic
{
    public static class DataProtectionExtensions
    {
        public static string Protect(this string clearText, string optionalEntropy = null, DataProtectionScope scope = DataProtectionScope.CurrentUser)
        {
            if (clearText == null) throw new ArgumentNullException("clearText");
            byte[] clearBytes = Encoding.UTF8.GetBytes(clearText);
            // A null and an empty entropy string both mean no entropy, so Protect and Unprotect
            // agree when callers pass the same optional value.
            byte[] entropyBytes = string.IsNullOrEmpty(optionalEntropy) ? null : Encoding.UTF8.GetBytes(optionalEntropy);
            return Convert.ToBase64String(ProtectedData.Protect(clearBytes, entropyBytes, scope));
        }

        public static string Unprotect(this string encryptedText, string optionalEntropy = null, DataProtectionScope scope = DataProtectionScope.CurrentUser)
        {
            if (encryptedText == null) throw new ArgumentNullException("encryptedText");
            // Throws FormatException for non-Base64 text before any decryption is tried.
            byte[] bytes = Convert.FromBase64String(encryptedText);
            byte[] entropyBytes = string.IsNullOrEmpty(optionalEntropy) ? null : Encoding.UTF8.GetBytes(optionalEntropy);

            byte[] clearBytes = ProtectedData.Unprotect(bytes, entropyBytes, scope);
            return Encoding.UTF8.GetString(clearBytes);
        }
    }
}
