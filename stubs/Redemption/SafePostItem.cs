// Stands in for Redemption's SafePostItem (the Outlook/MAPI library): an Outlook post.
using System.Runtime.InteropServices;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MySafePostItem")]
    public class SafePostItem : SafeItem
    {
        public string SenderName
        {
            get { return OutlookItem.SenderName; }
        }
    }
}
