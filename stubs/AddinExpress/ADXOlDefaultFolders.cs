// Stand-in for Add-in Express's ADXOlDefaultFolders enumeration (AddinExpress.MSO): Outlook's default folders, with Outlook's numbers (OlDefaultFolders).
namespace AddinExpress.MSO
{
    public enum ADXOlDefaultFolders
    {
        olFolderDeletedItems = 3,
        olFolderOutbox = 4,
        olFolderSentMail = 5,
        olDefaultSentMail = 5,
        olFolderInbox = 6,
        olDefaultInbox = 6,
        olFolderJournal = 11,
        olFolderDrafts = 16,
        olFolderPublicFoldersAllPublicFolders = 18,
        olDefaultPublicFoldersAllPublicFolders = 18,
        olFolderSyncIssues = 20,
        olDefaultSyncIssues = 20,
        olFolderJunk = 23
    }
}
