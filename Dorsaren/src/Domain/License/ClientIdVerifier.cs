/*
 * Derives a per-user client id from the Windows user's security identifier and checks a given id
 * against it. GetClientId falls back to a fixed string when there is no identity or SID.
 * GenerateClientId appends a fixed suffix, hashes the UTF-16 bytes with MD5 and returns the hash
 * as Base64.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Principal;
using System.Security.Cryptography;

namespace Dorsaren.Domain.License
{
    public class ClientIdVerifier : IClientIdVerifier
    {
        private const string fallbackClientId = "*&##*#838373dh(a)dalkehd3#*6%";
        private const string hashKeyStuff = "73jd#0*7DJ773hlJjjd!@";
        public bool Verify(string clientId)
        {
            string clientIdFromMachine = GetClientId();

            // The comparison is ordinal and case-sensitive, and a null clientId gives false.
            return clientIdFromMachine.Equals(clientId);
        }

        public string GetClientId()
        {
            string securityId = "";
            WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent();

            if (currentIdentity != null)
            {
                try
                {
                    securityId = currentIdentity.User.ToString();
                }
                catch (NotImplementedException)
                {
                    // Mono keeps no SID for the user: as with no identity.
                    securityId = fallbackClientId;
                }
            }
            else
            {
                securityId = fallbackClientId;
            }

            return GenerateClientId(securityId);
        }

        private static string GenerateClientId(string securityId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(securityId).Append(hashKeyStuff);

            byte[] toBeHashed = System.Text.Encoding.Unicode.GetBytes(sb.ToString());

            MD5CryptoServiceProvider cryptoProvider = new MD5CryptoServiceProvider();
            byte[] hashedBytes = cryptoProvider.ComputeHash(toBeHashed);
            // MD5 yields 16 bytes, so every id is a 24-character Base64 string ending in "==".
            return Convert.ToBase64String(hashedBytes);
        }
    }
}
