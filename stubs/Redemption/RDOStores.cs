// Stands in for Redemption's RDOStores (the Outlook/MAPI library): the message stores of the session's mailbox.
using System.Collections;
using Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class RDOStores : IEnumerable
    {
        private readonly Mailbox mailbox;

        internal RDOStores(Mailbox mailbox)
        {
            this.mailbox = mailbox;
        }

        public IEnumerator GetEnumerator()
        {
            return mailbox.Stores.ConvertAll(s => new RDOStore(s)).GetEnumerator();
        }
    }
}
