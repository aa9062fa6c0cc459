namespace Dorsaren.Domain.Search
{
    using HtmlAgilityPack;
    using log4net;
    using Outlook = Microsoft.Office.Interop.Outlook;
    using Search = Microsoft.Search.Interop;

    /// <summary>
    /// Where to search for messages.
    /// </summary>
    public enum LocationCode
    {
        ///<summary>
        /// Everywhere
        ///</summary>
        Everywhere,

        ///<summary>
        /// All Local Folders
        ///</summary>
        AllLocal,

        ///<summary>
        /// A specific local folder
        ///</summary>
        LocalFolder,

        ///<summary>
        /// One work group
        ///</summary>
        Group,

        ///<summary>
        /// All the groups
        ///</summary>
        AllGroups
    }

    /// <summary>
    /// Status of a repository operation, such as Insert, Update, or Delete.
    /// </summary>
    public enum SubscriptionRepositoryStatus
    {
        ///<summary>
        /// Operation was successful.
        ///</summary>
        success = 0,

        ///<summary>
        /// Data being updated was not the most recent.
        ///</summary>
        conflict = 1, 

        ///<summary>
        /// Server side error:  Out of space-- internal exception.
        ///</summary>
        serverError = 2,

        ///<summary>
        /// the Client made a mistake-- user error possibly.
        ///</summary>
        applicationError = 3
    }

    ///<summary>
    /// Builds the SQL used for desktop search queries.
    ///</summary>
    public interface WdsSqlBuilder
    {
        ///<summary>
        /// Formats a folder path as a search location.
        ///</summary>
        string FormatSearchLocation(string folderPath);
    }
}
