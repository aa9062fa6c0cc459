// Stands in for Redemption's SafeMailItem (the Outlook/MAPI library): an Outlook mail item read and written without
// Outlook's security prompts.
using System.Runtime.InteropServices;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MySafeMailItem")]
    public class SafeMailItem : SafeItem
    {
        public string To
        {
            get { return OutlookItem.To; }
        }

        public string SentOnBehalfOfName
        {
            get { return RDOMail.Of(OutlookItem).SentOnBehalfOfName; }
        }

        public string Body
        {
            get { return OutlookItem.Body; }
        }

        public string HTMLBody
        {
            get { return OutlookItem.HTMLBody; }
        }

        public void Send()
        {
            OutlookItem.Send();
        }
    }
}
