// Stands in for Redemption's SafeInspector (the Outlook/MAPI library): an Outlook item window. The add-in only names the type (Inf/MAPIFactory).
using System.Runtime.InteropServices;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MySafeInspector")]
    public class SafeInspector
    {
    }
}
