// Stands in for Redemption's RDOAttachments (the Outlook/MAPI library): the attachments of a message.
using System.Collections;
using System.Linq;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class RDOAttachments : IEnumerable
    {
        private readonly Outlook.OutlookItem item;

        internal RDOAttachments(Outlook.OutlookItem item)
        {
            this.item = item;
        }

        public int Count
        {
            get { return item.AttachmentList.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return item.AttachmentList.Select(a => new RDOAttachment(a)).ToList().GetEnumerator();
        }
    }
}
