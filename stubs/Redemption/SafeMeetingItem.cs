// Stands in for Redemption's SafeMeetingItem (the Outlook/MAPI library): an Outlook meeting request.
using System.Runtime.InteropServices;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MySafeMeetingItem")]
    public class SafeMeetingItem : SafeItem
    {
        public string SenderName
        {
            get { return OutlookItem.SenderName; }
        }
    }
}
