namespace Dorsaren
{
    /// <summary>
    /// The (localized) names of the default folders whose items are left out of tagging and
    /// searches; filled from the current profile by Utils.GetOutlookFolderNames.
    /// </summary>
    public class OutlookFolderNames
    {
        public string deletedItems = string.Empty;
        public string junk = string.Empty;
        public string syncIssues = string.Empty;
        public string outbox = string.Empty;
    }
}
