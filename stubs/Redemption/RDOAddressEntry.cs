// Stands in for Redemption's RDOAddressEntry (the Outlook/MAPI library): a person's entry in the address book. The
// mailbox has no directory, so an entry is a one-off one: its entry ID carries its type, address and name.
using System;
using System.Linq;
using System.Text;

namespace Redemption
{
    public class RDOAddressEntry
    {
        private const string OneOffPrefix = "0000000001";

        internal RDOAddressEntry(string name, string address, string type)
        {
            Name = string.IsNullOrEmpty(name) ? address : name;
            Address = address;
            Type = type;
        }

        public string Name { get; private set; }

        public string Address { get; private set; }

        /// <summary>"SMTP", or "EX" for an Exchange address.</summary>
        public string Type { get; private set; }

        /// <summary>The SMTP address; empty for an Exchange entry, which no directory here resolves.</summary>
        public string SMTPAddress
        {
            get { return Type == "SMTP" ? Address : string.Empty; }
        }

        public string EntryID
        {
            get
            {
                byte[] bytes = Encoding.UTF8.GetBytes(Type + "\0" + Address + "\0" + Name);
                return OneOffPrefix + MAPIUtils.Hex(bytes);
            }
        }

        /// <summary>The entry a one-off entry ID stands for; null for any other ID.</summary>
        internal static RDOAddressEntry FromEntryID(string entryID)
        {
            if (entryID == null || !entryID.StartsWith(OneOffPrefix) || entryID.Length % 2 != 0)
            {
                return null;
            }
            try
            {
                byte[] bytes = Enumerable.Range(0, (entryID.Length - OneOffPrefix.Length) / 2)
                    .Select(i => Convert.ToByte(entryID.Substring(OneOffPrefix.Length + 2 * i, 2), 16)).ToArray();
                string[] parts = Encoding.UTF8.GetString(bytes).Split('\0');
                return parts.Length == 3 ? new RDOAddressEntry(parts[2], parts[1], parts[0]) : null;
            }
            catch (FormatException)
            {
                return null;
            }
        }

        /// <summary>"SMTP" for a name@domain address, "EX" for another (an Exchange one), empty for none.</summary>
        internal static string AddressType(string address)
        {
            return string.IsNullOrEmpty(address) ? string.Empty : address.Contains("@") ? "SMTP" : "EX";
        }
    }
}
