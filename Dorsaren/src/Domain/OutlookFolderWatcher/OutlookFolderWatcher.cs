/*
 * Connects Outlook item-event handlers to the folders listed in the add-in configuration, so that
 * item changes in those folders reach the add-in. SetupFoldersToWatch first disconnects and
 * forgets any earlier handlers. It then makes one pass over the ordinary watched folders and one
 * over the sent watched folders, each with its own handler factory. Folders that cannot be
 * resolved on this machine are logged and skipped, and the folder and session references are
 * released as it goes.
 */
using System.Collections.Generic;
using AddinExpress.MSO;
using Dorsaren.Domain.OutlookFolderWatcher;
using log4net;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Reflection;
using System;

namespace Dorsaren.Domain.OutlookFolderWatcher
{
    public class OutlookFolderWatcher
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds every connected handler so that ClearWatchedFolders can disconnect each one before
        /// emptying the list.
        /// </summary>
        private readonly List<ADXOutlookItemsEvents> watchedFolders = new List<ADXOutlookItemsEvents>();

        public void ClearWatchedFolders()
        {
            foreach (var item in watchedFolders)
            {
                item.RemoveConnection();
            }
            watchedFolders.Clear();
        }

        public void SetupFoldersToWatch()
        {
            // Clearing first makes a repeated setup replace the existing connections instead of
            // adding duplicates.
            ClearWatchedFolders();

            var module = ADXAddinModule.CurrentInstance as AddinModule;
            SetupFoldersToWatch(module.Configuration.WatchedFoldersConfig, new ADXOutlookItemsEventsFactory(module1 => new WatchedFolderEvents(module1)));
            SetupFoldersToWatch(module.Configuration.WatchedSentFoldersConfig, new ADXOutlookItemsEventsFactory(module1 => new WatchedSentFolderEvents(module1)));
        }

        private void SetupFoldersToWatch(WatchedFoldersConfig foldersConfig, ADXOutlookItemsEventsFactory factory)
        {
            log.Info("SetupFoldersToWatch");

            Outlook.NameSpace session = null;
            Outlook.MAPIFolder folder = null;

            try
            {
                var module = ADXAddinModule.CurrentInstance as AddinModule;
                session = module.OutlookApp.Session;

                foreach (WatchedFolder item in foldersConfig.WatchedFolder)
                {
                    try
                    {
                        // Get the corresponding folder
                        folder = session.Session.GetFolderFromID(item.EntryId, item.StoreId);

                        if (folder != null)
                        {
                            // Connect to a new folder object
                            var newItem = factory(module);
                            // The handler is listed before ConnectTo runs, so if connecting throws
                            // it is still tracked and disconnected by the next clear.
                            watchedFolders.Add(newItem);
                            newItem.ConnectTo(folder, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Folder not found on this PC
                        log.Info("Folder not found on this PC: " + item.FullPath, ex);
                    }
                    finally
                    {
                        // Runs each pass, so every folder COM reference is released even when the
                        // lookup throws; folder is cleared so a later pass never releases it
                        // again.
                        Utils.ReleaseCOMIfNotNull(folder);
                        folder = null;
                    }
                }
            }
            finally
            {
                // The session is released once after all folders, and also when the loop throws.
                Utils.ReleaseCOMIfNotNull(session);
            }
        }

       
    }
}
