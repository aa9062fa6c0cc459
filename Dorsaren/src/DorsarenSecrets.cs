using System;
using System.Security.Cryptography;
using System.Text;

namespace Dorsaren
{
    /// <summary>
    /// Wraps DPAPI with CurrentUser scope, so a value encrypted here can only be decrypted under
    /// the same Windows user account.
    /// </summary>
    public class DorsarenSecrets
    {
        private const string defaultEntropy = "Dorsaren From Zaltefen";

        /// <summary>
        /// Encrypt the given string using the Data Protection API (DPAPI).
        /// </summary>
        /// <param name="entropy">Optional additional entropy. If null or empty, a constant default value will be used.</param>
        /// <param name="data">The string value to be encrypted.</param>
        /// <returns>The encrypted, base64-encoded string.</returns>
        public static string Encrypt(string entropy, string data)
        {
            // Null or empty input returns an empty string, and Decrypt maps that back to empty
            // without calling DPAPI.
            if (string.IsNullOrEmpty(data))
            {
                return String.Empty;
            }

            byte[] entropyBytes = GetEntropyBytes(entropy);
            // Encrypt and Decrypt must both use UTF-16 (Encoding.Unicode), or stored values no
            // longer decode.
            byte[] dataBytes = Encoding.Unicode.GetBytes(data);
            byte[] encryptedBytes = ProtectedData.Protect(dataBytes, entropyBytes, DataProtectionScope.CurrentUser);

            return Convert.ToBase64String(encryptedBytes);
        }

        /// <summary>
        /// Decrypt the given string using the Data Protection API (DPAPI).
        /// </summary>
        /// <param name="entropy">Optional additional entropy. If null or empty, a constant default value will be used.</param>
        /// <param name="encryptedDataBase64">The base64-encoded, encrypted string value to be decrypted.</param>
        /// <returns>The decrypted string.</returns>
        public static string Decrypt(string entropy, string encryptedDataBase64)
        {
            if (string.IsNullOrEmpty(encryptedDataBase64))
            {
                return String.Empty;
            }

            byte[] entropyBytes = GetEntropyBytes(entropy);
            byte[] encryptedBytes = Convert.FromBase64String(encryptedDataBase64);
            byte[] decryptedBytes = ProtectedData.Unprotect(encryptedBytes, entropyBytes, DataProtectionScope.CurrentUser);

            return Encoding.Unicode.GetString(decryptedBytes);
        }


        private static byte[] GetEntropyBytes(string userEntropy)
        {
            // Empty entropy counts as null. Decrypt must get the same entropy as Encrypt, or
            // Unprotect throws.
            string entropy = !string.IsNullOrEmpty(userEntropy) ? userEntropy : defaultEntropy;

            return Encoding.Unicode.GetBytes(entropy);
        }
    }
}
