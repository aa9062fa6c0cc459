// Stand-in for Outlook's OlDefaultFolders enumeration (Microsoft.Office.Interop.Outlook), with Outlook's values.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderDeletedItems = 3,
        olFolderSentMail = 5,
        olFolderInbox = 6
    }
}
