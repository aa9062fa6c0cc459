// Stands in for Redemption's SafeCurrentUser (the Outlook/MAPI library): the current user's address entry. The add-in only names the type (Inf/MAPIFactory).
using System.Runtime.InteropServices;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MySafeCurrentUser")]
    public class SafeCurrentUser
    {
    }
}
