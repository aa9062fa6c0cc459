/*
 * Applies one TagAutoAssignment rule to every item in a list of Outlook folders, counting the
 * items it tags and recording whether any item failed. Run checks that Folders is set and
 * non-empty, then walks the folders in order. It always reports Finished(false) to the callback,
 * even when the check fails or an exception escapes. Each folder is opened by entry ID and store
 * ID, and its items are read one at a time by 1-based index, each wrapped in a property cache for
 * the rule check. Cancellation is checked before each folder and before each item.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using Dorsaren.Domain.Search;
using Microsoft.Office.Interop.Outlook;
using Dorsaren.Properties;
using Redemption;
using Dorsaren.Forms;
using System.Diagnostics;

namespace Dorsaren.Domain.TagAutoAssignment
{
    public class TagAutoAssignmentFolderRunner
    {
        private readonly TagAutoAssignment autoAssignment;

        /// <summary>
        /// Must be set before Run; if it is null or empty, Run only reports Finished.
        /// </summary>
        public List<SearchLocation> Folders { get; set; }

        public bool ErrorOccurred { get; set; }

        /// <summary>
        /// Counts the items for which CheckConditionAndAssignTags returned true. Run does not reset
        /// it, so reusing a runner adds to the earlier total.
        /// </summary>
        public long ItemsTagged { get; set; }

        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public TagAutoAssignmentFolderRunner(TagAutoAssignment autoAssignment)
        {
            this.autoAssignment = autoAssignment;
            this.ErrorOccurred = false;
            this.ItemsTagged = 0;
        }

        public void Run(IProgressCallback callback)
        {
            try
            {
                if (!ArgumentsValid())
                {
                    return;
                }
                AutoAssignTags(callback);
            }
            finally
            {
                // Finished(false) is sent on every way out, including cancellation and the early
                // return after the check fails.
                callback.Finished(false);
            }
        }

        private bool ArgumentsValid()
        {
            if (Folders == null || Folders.Count == 0)
            {
                return false;
            }
            return true;
        }

        private void AutoAssignTags(IProgressCallback callback)
        {
            foreach (SearchLocation folderInfo in this.Folders)
            {
                if (callback.IsCancelled)
                {
                    return;
                }
                AutoAssignTagsToFolder(folderInfo, callback);
            }
        }

        private void AutoAssignTagsToFolder(SearchLocation location, IProgressCallback callback)
        {
            AddinModule module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            Microsoft.Office.Interop.Outlook.MAPIFolder folder = null;
            Redemption.MAPIFolder rdoFolder = null;
            Microsoft.Office.Interop.Outlook.Items items = null;
            try
            {
                var timer = new Stopwatch();
                timer.Start();
                folder = module.Session.GetFolderFromID(location.FolderInfo.EntryID, location.FolderInfo.StoreID);
                callback.Message = "Processing folder: " + folder.Name;

                items = folder.Items;
                // The item count is read once here and fixes the loop bound for this folder.
                int count = items.Count;
                int errorCount = 0;
                Object item = null;
                for (int j = 1; j <= count; j++)
                {
                    
                    if (callback.IsCancelled)
                    {
                        return;
                    }

                    // Updates the status text only on every fifth item, for example at 5, 10, 15
                    // and 20 of 23; other items keep the previous message.
                    if (j % 5 == 0)
                    {
                        callback.Message = System.String.Format("Processing folder: {0}, message {1} out of {2}", folder.Name, j, count);
                    }

                    try
                    {
                        item = items.Item(j);                        
                        // The cache is disposed after each item, before the item's COM reference
                        // is released in finally.
                        using (var itemCache = new OutlookItemPropertiesCache(item, true, false))
                        {
                           if (this.autoAssignment.CheckConditionAndAssignTags(item, itemCache,
                               TagActions.Actions.ExcludeCreateActions))
                            {
                                this.ItemsTagged++;
                            }
                        }
                    }
                    catch (System.Exception exception)
                    {
                        // One failing item does not stop the folder. The error is logged and the
                        // loop goes on until the 11th error, or stops at once on
                        // OutOfMemoryException. break leaves only this folder, and later folders
                        // are still processed.
                        this.ErrorOccurred = true;
                        log.Error(String.Format("AutoAssignTagsToFolder error in folder {0}" + 
                            " processing item {1} of {2}.", folder.Name, j, count), exception);
                        errorCount++;
                        if (errorCount > 10 || exception is OutOfMemoryException)
                        {
                            log.Info("Exiting AutoAssignTagsToFolder due to errors");
                            break;
                        }
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(item);
                    }
                }
                log.InfoFormat("Tagging folder with {0} items took {1}ms", count, timer.ElapsedMilliseconds);
            }
            finally
            {
                // Releases the COM objects in reverse order of use, the item collection before its
                // folder.
                Utils.ReleaseCOMIfNotNull(items);
                Utils.ReleaseCOMIfNotNull(rdoFolder);
                Utils.ReleaseCOMIfNotNull(folder);
            }
        }
    }
}
