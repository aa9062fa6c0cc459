// Stands in for Redemption's SafeDistList (the Outlook/MAPI library): an Outlook distribution list. The add-in only names the type (Inf/MAPIFactory).
using System.Runtime.InteropServices;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MySafeDistList")]
    public class SafeDistList
    {
    }
}
