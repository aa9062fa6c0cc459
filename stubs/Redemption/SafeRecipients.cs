// Stands in for Redemption's SafeRecipients (the Outlook/MAPI library): the recipients of an item.
using System;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class SafeRecipients
    {
        private readonly Outlook.OutlookItem item;

        internal SafeRecipients(Outlook.OutlookItem item)
        {
            this.item = item;
        }

        public int Count
        {
            get { return item.Recipients.Count; }
        }

        /// <summary>The recipient at a 1-based index.</summary>
        [System.Runtime.CompilerServices.IndexerName("Recipient")]
        public SafeRecipient this[int index]
        {
            get { return new SafeRecipient(item.Recipients[index - 1]); }
        }

        public SafeRecipient Item(object Index)
        {
            return this[Convert.ToInt32(Index)];
        }

        /// <summary>Adds a recipient by name, address, address type ("SMTP" or "EX") and kind (OlMailRecipientType).</summary>
        public SafeRecipient AddEx(string Name, string Address, string AddrType, object Type)
        {
            Outlook.MailRecipient recipient = new Outlook.MailRecipient(Name, Address, Convert.ToInt32(Type));
            item.Recipients.Add(recipient);
            return new SafeRecipient(recipient);
        }

        /// <summary>True when every recipient has an address to send to.</summary>
        public bool ResolveAll()
        {
            return item.Recipients.TrueForAll(r => !string.IsNullOrEmpty(r.Address));
        }
    }
}
