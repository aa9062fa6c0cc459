// Stands in for Redemption (the Outlook/MAPI library): the session interface.
namespace Redemption
{
    public interface IRDOSession
    {
        RDOAddressEntry GetAddressEntryFromID(string EntryID, object Flags = null);
    }
}
