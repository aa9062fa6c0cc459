// Stands in for Redemption's SafeJournalItem (the Outlook/MAPI library): an Outlook journal entry.
using System.Runtime.InteropServices;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MySafeJournalItem")]
    public class SafeJournalItem : SafeItem
    {
    }
}
