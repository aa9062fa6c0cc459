/*
 * Supplies the tag-cloud filter with the current Outlook folder and with the most-used tags for
 * that folder. When no folder is set, it is read lazily from the active explorer, and setting a
 * different folder raises FolderChanged. Tag loading is asynchronous: GetTagsAsync starts the
 * lookup on MostUsedTagsInFolder, and its completion is relayed through GetTagsAsyncCompleted.
 * Expiry checks and forced expiry go to the same lookup, keyed by folder path.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using log4net;
using AddinExpress.MSO;
using AddinExpress.OL;
using Microsoft.Office.Interop.Outlook;
using log4net.Config;
using Dorsaren.Domain;
using Dorsaren.Domain.Suggestions;
using AddinExpress;

namespace Dorsaren.Model.Filter {
    public class FilterByTagCloudModel {
        private static readonly log4net.ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region CurrentFolderInfo Property
        private FolderNameDetails currentFolderInfo;
        public FolderNameDetails CurrentFolderInfo {
            set {
                var oldFolder = currentFolderInfo;
                currentFolderInfo = value;
                // A null value is stored without notice. Because Equals returns false for a null
                // argument, the first non-null folder always raises the event when a handler is
                // attached.
                if (value != null && !currentFolderInfo.Equals(oldFolder) && FolderChanged != null) {
                    FolderChanged(this, null);
                }
            }
            get {
                // A folder that is unset or has an empty path is refreshed from the explorer's
                // current folder on every read until a path is found.
                if(currentFolderInfo == null || String.IsNullOrEmpty(currentFolderInfo.Path)) {
                    AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;
                    Explorer currentView = module.OutlookApp.ActiveExplorer();
                    MAPIFolder activeFolder = null;

                    try
                    {
                        activeFolder = currentView.CurrentFolder;
                        string folderPath = (string)Utils.OLLateBoundPropertyGetHelper(activeFolder, "FolderPath");
                        string folderName = (string)Utils.OLLateBoundPropertyGetHelper(activeFolder, "Name");
                        log.InfoFormat("Setting FolderPath on GET : FolderPath: {0} FolderName: {1}", folderPath, folderName);
                        currentFolderInfo = new FolderNameDetails(folderName, folderPath);
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(activeFolder);
                        Utils.ReleaseCOMIfNotNull(currentView);
                    }
                }
                return currentFolderInfo;
            }
        }

        public event EventHandler FolderChanged;
        #endregion

        public event RunWorkerCompletedEventHandler GetTagsAsyncCompleted;

        public void GetTagsAsync() {
            var model = Dorsaren.Domain.Suggestions.MostUsedTagsInFolder.GetInstance();
            // The handler is attached before the request starts, so the completion cannot be
            // missed.
            model.GetAsyncCompleted += new RunWorkerCompletedEventHandler(mostUsedTagsInFolder_GetAsyncCompleted);
            model.GetAsync(CurrentFolderInfo);
        }
        private void mostUsedTagsInFolder_GetAsyncCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            var model = Dorsaren.Domain.Suggestions.MostUsedTagsInFolder.GetInstance();
            // Detaching here means each subscription made in GetTagsAsync forwards at most one
            // completion.
            model.GetAsyncCompleted -= mostUsedTagsInFolder_GetAsyncCompleted;

            if (GetTagsAsyncCompleted != null) {
                GetTagsAsyncCompleted(sender, e);
            }
        }

        public void ForceExpire(FolderNameDetails folderPath){
            var model = MostUsedTagsInFolder.GetInstance();
            model.ForceExpire(folderPath.Path);
        }
        public bool IsExpired(FolderNameDetails folderPath) {
            if (folderPath == null) {
                // A null folder reports not expired instead of reaching folderPath.Path.
                return false;
            }
            var model = MostUsedTagsInFolder.GetInstance();
            return model.IsExpired(folderPath.Path);
        }
    }
}
