// Stands in for Redemption's SafeTaskItem (the Outlook/MAPI library): an Outlook task.
using System.Runtime.InteropServices;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MySafeTaskItem")]
    public class SafeTaskItem : SafeItem
    {
    }
}
