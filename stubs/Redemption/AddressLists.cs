// Stands in for Redemption's AddressLists (the Outlook/MAPI library): the address lists of the address book. The add-in only names the type (Inf/MAPIFactory).
using System.Runtime.InteropServices;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MyAddressLists")]
    public class AddressLists
    {
    }
}
