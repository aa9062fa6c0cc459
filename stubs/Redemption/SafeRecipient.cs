// Stands in for Redemption's SafeRecipient (the Outlook/MAPI library): one recipient of an item.
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class SafeRecipient
    {
        private const int PropIdSmtpAddress = 0x39FE;

        private readonly Outlook.MailRecipient recipient;

        internal SafeRecipient(Outlook.MailRecipient recipient)
        {
            this.recipient = recipient;
        }

        public string Name
        {
            get { return recipient.Name; }
        }

        public string Address
        {
            get { return recipient.Address; }
        }

        /// <summary>The kind of recipient, an OlMailRecipientType number (1 To, 2 CC, 3 BCC).</summary>
        public int Type
        {
            get { return recipient.Type; }
        }

        public RDOAddressEntry AddressEntry
        {
            get { return new RDOAddressEntry(Name, Address, RDOAddressEntry.AddressType(Address)); }
        }

        /// <summary>A MAPI property of the recipient: its SMTP address (PR_SMTP_ADDRESS); no other is kept.</summary>
        public object this[int PropTag]
        {
            get { return ((PropTag >> 16) & 0xFFFF) == PropIdSmtpAddress ? AddressEntry.SMTPAddress : null; }
        }
    }
}
