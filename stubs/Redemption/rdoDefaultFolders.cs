// Stands in for Redemption (the Outlook/MAPI library): the default folders of a store, numbered as Outlook numbers them.
namespace Redemption
{
    public enum rdoDefaultFolders
    {
        olFolderOutbox = 4,
        olFolderContacts = 10,
        olFolderDrafts = 16
    }
}
