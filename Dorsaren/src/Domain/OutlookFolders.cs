/*
 * Creates two folders, "Dorsaren Search" and "TeamFeed", under the parent of the default Inbox. It
 * then turns on TeamFeed's web view, pointing it at the add-in's server address, or at the default
 * server address when that is empty. Returns true on success; any exception is logged and gives
 * false. The COM objects it holds are passed to Utils.ReleaseCOMIfNotNull in the finally block
 * whether or not the call succeeded.
 */
using System;
using System.Reflection;

using Microsoft.Office.Interop.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;
using log4net;

using AddinExpress.MSO;

namespace Dorsaren.Domain
{
    /// <summary>
    /// This modules handles the basic Outlook interface for Dorsaren.
    /// </summary>
    public static class OutlookFolders
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Creates the Dorsaren top level folders
        /// AKA user visible part of the Dorsaren search store
        /// </summary>
        public static bool CreateSearchAndGroupOutlookFolders()
        {
            log.Info("CreateSearchAndGroupOutlookFolders entered");
            Outlook.MAPIFolder dorsarenSearchFolder = null;
            Outlook.MAPIFolder teamFeedFolder = null;
            Outlook.NameSpace controlPanelRoot = null;
            Outlook.MAPIFolder MAPIInboxFolder = null;

            try
            {
                AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;
                controlPanelRoot = addin.OutlookApp.Session;

                MAPIInboxFolder = controlPanelRoot.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
                // Missing.Value leaves the optional folder type argument unspecified.
                Object missing = Missing.Value;

                // Despite its name, dorsarenSearchFolder is the Inbox's parent, so both new
                // folders become siblings of the Inbox. "TeamFeed" is not nested inside "Dorsaren
                // Search".
                dorsarenSearchFolder = MAPIInboxFolder.Parent as Outlook.MAPIFolder;
                dorsarenSearchFolder.Folders.Add("Dorsaren Search", missing);
                teamFeedFolder = dorsarenSearchFolder.Folders.Add("TeamFeed", missing);

                // The string form of ServerAddr is checked; when it is empty,
                // ServerConnection.DefaultServerAddr is used instead.
                if (string.IsNullOrEmpty(addin.ServerConnection.ServerAddr.ToString()))
                    teamFeedFolder.WebViewURL = ServerConnection.DefaultServerAddr;
                else
                    teamFeedFolder.WebViewURL = addin.ServerConnection.ServerAddr.ToString();
                teamFeedFolder.WebViewOn = true;

                return true;
            }
            catch (Exception ex)
            {
                log.Error("Error in CreateSearchAndGroupOutlookFolders", ex);
                return false;
            }
            finally
            {
                // Each variable starts as null, so objects never obtained because an earlier step
                // threw are passed here as null.
                Utils.ReleaseCOMIfNotNull(MAPIInboxFolder);
                Utils.ReleaseCOMIfNotNull(dorsarenSearchFolder);
                Utils.ReleaseCOMIfNotNull(teamFeedFolder);
                Utils.ReleaseCOMIfNotNull(controlPanelRoot);
            }
             
        }
    }
}
