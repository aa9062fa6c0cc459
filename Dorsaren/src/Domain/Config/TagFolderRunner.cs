/*
 * Runs a batch tagging job over a list of chosen Outlook folders. It first checks that there is at
 * least one folder and at least one action. It then walks every row of each folder's MAPI table
 * and reopens each item by EntryID. For each item it adds and removes tags, optionally adds the
 * folder's own name or its chain of folder names as tags, saves, and optionally moves it.
 * Folder-name tags are registered as personal tags once per folder, before its items are touched.
 * The progress callback's cancel flag is polled before each folder and each item, and the callback
 * is marked finished in every case.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using log4net;
using Outlook = Microsoft.Office.Interop.Outlook;
using Dorsaren.Forms;
using Dorsaren.Inf;
using Redemption;
using Dorsaren.Domain.Search;
using Dorsaren.Properties;

namespace Dorsaren.Domain.Config
{
    /// <summary>
    /// All settings are plain properties set before Run; nothing is copied, so each item reads
    /// their current values.
    /// </summary>
    public class TagFolderRunner
    {
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #region Fields and Constructors
        /// <summary>
        /// Tag strings handed as-is to Tags.AddTagsToItem and Tags.RemoveTagsFromItem; null or
        /// empty means that step is skipped for every item.
        /// </summary>
        public string AssignTags { get; set; }
        public string RemoveTags { get; set; }
        /// <summary>
        /// When both flags are true, the parent-chain variant wins, both when registering personal
        /// tags and when tagging items.
        /// </summary>
        public bool AssignFolderNamesAsTags { get; set; }
        public bool AssignParentFolderNamesAsTags { get; set; }
        /// <summary>
        /// Target of the optional move; null disables it. An instance whose IsEmpty() is true still
        /// counts as an action for ArgumentsValid, but TagItem then skips the move.
        /// </summary>
        public OutlookFolderInfo MoveToFolder { get; set; }
        public List<SearchLocation> Folders { get; set; }
        public MasterConfiguration MasterConfiguration { get; set; }

        /// <summary>
        /// Defaults describe a job with no folders and no actions, which ArgumentsValid rejects, so
        /// Run would only report completion.
        /// </summary>
        public TagFolderRunner()
        {
            AssignTags = string.Empty;
            RemoveTags = string.Empty;
            AssignFolderNamesAsTags = false;
            AssignParentFolderNamesAsTags = false;
            MoveToFolder = null;
            Folders = null;
            MasterConfiguration = null;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns once every folder is processed, the callback reports cancellation, or an
        /// exception escapes. In all three cases the finally block marks the callback finished and
        /// shows the completion message box, including when validation fails and nothing was
        /// tagged.
        /// </summary>
        public void Run(IProgressCallback callback)
        {
            try
            {
                if (!ArgumentsValid())
                {
                    return;
                }

                AssignRemoveTags(callback);
            }
            finally
            {
                callback.Finished(false);
                MessageAndProgressForm.Show(Resources.EM_BatchFolderTaggingCompleted, Resources.EM_BatchFolderTaggingCompleted_Caption, MessageBoxButtonsEx.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region Implementation Code
        /// <summary>
        /// False for a null or empty folder list, or when no action at all is set: no tags to add
        /// or remove, neither folder-name option, and no move target.
        /// </summary>
        private bool ArgumentsValid()
        {
            if (Folders == null || Folders.Count == 0)
            {
                return false;
            }

            if (string.IsNullOrEmpty(AssignTags) && string.IsNullOrEmpty(RemoveTags) && 
                !AssignFolderNamesAsTags && !AssignParentFolderNamesAsTags && MoveToFolder == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A fresh MoveToFolderWrapper per source folder means the RDO session and target folder
        /// are looked up lazily, at most once per folder, on the first item that is moved.
        /// </summary>
        private void AssignRemoveTags(IProgressCallback callback)
        {
            foreach (Domain.Search.SearchLocation location in Folders)
            {
                if (callback.IsCancelled)
                {
                    return;
                }
                MoveToFolderWrapper w = new MoveToFolderWrapper(MoveToFolder);
                AssignRemoveTags(location, callback, w);
            }
        }

        /// <summary>
        /// Reads the folder's contents through a Redemption MAPI table limited to EntryID and
        /// Categories and passes each EntryID to TagItem. The table, items collection, RDO folder
        /// and Outlook folder are released in finally, even after cancellation or an exception.
        /// </summary>
        private void AssignRemoveTags(Domain.Search.SearchLocation location, IProgressCallback callback, MoveToFolderWrapper moveToFolderWrapper)
        {
            AddinModule module = AddinModule.CurrentInstance as AddinModule;
            Outlook.MAPIFolder mapiF = null;
            Redemption.MAPIFolder rdoFolder = null;
            Redemption.SafeItems rdoItems = null;
            Redemption.MAPITable rdoTable = null;
            MAPIUtils mapiUtils = MAPIFactory.CreateNewObject(typeof(MAPIUtils)) as MAPIUtils;

            try
            {
                mapiF = module.Session.GetFolderFromID(location.FolderInfo.EntryID, location.FolderInfo.StoreID);
                callback.Message = "Processing folder: " + mapiF.Name;

                rdoFolder = (Redemption.MAPIFolder)MAPIFactory.CreateNewObject(typeof(Redemption.MAPIFolder));
                rdoFolder.Item = mapiF;

                // Called before the item loop so folder-name tags exist in PersonalTags before any
                // item receives them; the returned traverser caches the names for reuse across all
                // items of this folder.
                OutlookFolderTraverser folderTraverser = CreateTagsFromFolderNamesIfNeeded(mapiF);

                rdoItems = rdoFolder.Items;
                rdoTable = rdoItems.MAPITable;
                rdoTable.Columns = "EntryID, Categories";
                rdoTable.GoToFirst();

                // RowCount is read once; the loop calls GetRow exactly that many times, each call
                // advancing the cursor from the first row.
                int totalRows = rdoTable.RowCount;

                Stopwatch sw = new Stopwatch();
                sw.Start();
                for (int i = 1; i <= totalRows; i++)
                {
                    if (callback.IsCancelled)
                    {
                        return;
                    }

                    // Throttles progress text to every fifth row; e.g. with 12 rows the message
                    // changes only at rows 5 and 10.
                    if (i % 5 == 0)
                    {
                        callback.Message = string.Format("Processing folder: {0}. Messages {1} out of {2}", mapiF.Name, i, totalRows);
                    }

                    object[] rw = rdoTable.GetRow() as object[];
                    if (rw != null)
                    {
                        // Only the first column (EntryID) is used. A null value gives an empty id,
                        // and any empty result skips the row.
                        string entryID = rw[0] != null ? MAPIProperty.ConvertMapiNotFound(mapiUtils.HrArrayToString(rw[0])) : string.Empty;

                        if (!string.IsNullOrEmpty(entryID))
                        {
                            TagItem(entryID, mapiF.StoreID, folderTraverser, moveToFolderWrapper);
                        }
                    }
                }

                // Logged only when the loop runs to the end; a cancelled folder returns before
                // this line.
                log.InfoFormat("Tagging folder with {0} items took {1}ms", totalRows, sw.ElapsedMilliseconds);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(rdoTable);
                Utils.ReleaseCOMIfNotNull(rdoItems);
                Utils.ReleaseCOMIfNotNull(rdoFolder);
                Utils.ReleaseCOMIfNotNull(mapiF);
            }
        }

        /// <summary>
        /// Uses the comma-joined parent chain when AssignParentFolderNamesAsTags is set, otherwise
        /// the folder's own name when AssignFolderNamesAsTags is set, otherwise nothing. Each comma
        /// piece is trimmed and added as a personal tag unless it is empty or contains a slash or
        /// backslash; e.g. "Projects, Inbox" adds Projects and Inbox. A folder name that itself
        /// contains a comma becomes several tags.
        /// </summary>
        private OutlookFolderTraverser CreateTagsFromFolderNamesIfNeeded(Outlook.MAPIFolder mapiFolder)
        {
            string folderNameForTag = string.Empty;
            OutlookFolderTraverser folderTraverser = new OutlookFolderTraverser(mapiFolder);

            if (AssignParentFolderNamesAsTags)
            {
                folderNameForTag = folderTraverser.GetNameAndParentNames();
            }
            else if (AssignFolderNamesAsTags)
            {
                folderNameForTag = folderTraverser.GetName();
            }

            if (string.IsNullOrEmpty(folderNameForTag))
            {
                return folderTraverser;
            }

            AddinModule module = AddinModule.CurrentInstance as AddinModule;
            string[] names = folderNameForTag.Split(',');
            foreach (string name in names)
            {
                string tagName = name.Trim();
                if (!string.IsNullOrEmpty(tagName) && tagName.IndexOfAny("/\\".ToCharArray()) == -1)
                {
                    module.PersonalTags.Add(new Tag(tagName));
                }
            }

            return folderTraverser;
        }

        /// <summary>
        /// Wraps one Outlook folder and lazily caches its name and its comma-joined parent chain,
        /// so each is read from COM once per folder rather than once per item. An empty cached
        /// value is treated as not yet computed.
        /// </summary>
        private class OutlookFolderTraverser : IDisposable
        {
            private readonly Outlook.MAPIFolder mapiFolder;
            private string fullPath = string.Empty;
            private string folderName = string.Empty;

            public OutlookFolderTraverser(Outlook.MAPIFolder folder)
            {
                mapiFolder = folder;
            }

            public string GetName()
            {
                if (string.IsNullOrEmpty(folderName))
                {
                    folderName = mapiFolder.Name;
                }

                return folderName;
            }

            /// <summary>
            /// Example: for a folder Projects whose parent is Inbox, and Inbox's Parent is not a
            /// MAPIFolder, the builder holds "Projects, Inbox, " and the two trims yield "Projects,
            /// Inbox".
            /// </summary>
            public string GetNameAndParentNames()
            {
                if (string.IsNullOrEmpty(fullPath))
                {
                    StringBuilder pathBuilder = new StringBuilder();
                    GetParentName(pathBuilder, mapiFolder);
                    fullPath = pathBuilder.ToString().TrimEnd().TrimEnd(',');
                }

                return fullPath;
            }

            #region IDisposable Members

            public void Dispose()
            {
                Utils.ReleaseCOMIfNotNull(mapiFolder);
            }

            #endregion

            #region Implementation Code

            /// <summary>
            /// Recurses upward, appending "Name, " for each folder whose Parent is a MAPIFolder.
            /// The first folder whose Parent is not a MAPIFolder ends the walk, and its own name is
            /// not appended.
            /// </summary>
            private void GetParentName(StringBuilder builder, Outlook.MAPIFolder currentFolder)
            {
                if (currentFolder != null && currentFolder.Parent is Outlook.MAPIFolder)
                {
                    builder.AppendFormat("{0}{1} ", currentFolder.Name, ',');
                    GetParentName(builder, currentFolder.Parent as Outlook.MAPIFolder);
                }
            }

            #endregion
        }

        /// <summary>
        /// Lazily opens, and caches for one source folder, the RDO session and Outlook folder that
        /// Utils.MoveItem needs.
        /// </summary>
        private class MoveToFolderWrapper : IDisposable
        {
            private readonly OutlookFolderInfo moveToFolder;
            private RDOSession session;
            private Outlook.MAPIFolder mapiFolder;

            public MoveToFolderWrapper(OutlookFolderInfo moveToFolder)
            {
                this.moveToFolder = moveToFolder;
            }

            /// <summary>
            /// With no target set, releases any cached session and returns null. Otherwise builds
            /// the RDOSession once by attaching it to the Outlook namespace's MAPIOBJECT. The
            /// namespace reference is released at once while the session is kept.
            /// </summary>
            public RDOSession GetRDOSession()
            {
                if (moveToFolder == null)
                {
                    Utils.ReleaseCOMIfNotNull(session);
                    return null;
                }

                if (session == null)
                {
                    Outlook.NameSpace ns = null;
                    try
                    {
                        AddinModule module = AddinModule.CurrentInstance as AddinModule;
                        ns = module.OutlookApp.Session;

                        session = MAPIFactory.CreateNewObject(typeof(RDOSession)) as RDOSession;
                        session.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(ns, "MAPIOBJECT");
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(ns);
                    }
                }

                return session;
            }

            /// <summary>
            /// Same pattern as GetRDOSession: a null target releases any cached folder and returns
            /// null; otherwise the target is resolved by EntryID and StoreID on the first call and
            /// reused.
            /// </summary>
            public Outlook.MAPIFolder GetMoveToFolder()
            {
                if (moveToFolder == null)
                {
                    Utils.ReleaseCOMIfNotNull(mapiFolder);
                    return null;
                }


                if (mapiFolder == null)
                {
                    AddinModule module = AddinModule.CurrentInstance as AddinModule;
                    mapiFolder = module.Session.GetFolderFromID(moveToFolder.EntryID, moveToFolder.StoreID);
                }

                return mapiFolder;
            }

            #region IDisposable Members

            public void Dispose()
            {
                Utils.ReleaseCOMIfNotNull(session);
                Utils.ReleaseCOMIfNotNull(mapiFolder);
            }

            #endregion
        }

        /// <summary>
        /// Opens the item by EntryID, then applies the steps in a fixed order: add AssignTags,
        /// remove RemoveTags, add folder-name tags, save, and only then move. RemoveTags is
        /// therefore applied after AssignTags, and folder-name tags after both. The item reference
        /// is released in finally whether or not a step throws.
        /// </summary>
        private void TagItem(string entryID, string storeID, OutlookFolderTraverser folderTraverser, MoveToFolderWrapper moveToFolderWrapper)
        {
            AddinModule module = AddinModule.CurrentInstance as AddinModule;
            object itemOutlook = null;

            try
            {
                itemOutlook = module.Session.GetItemFromID(entryID, storeID);
                if (!string.IsNullOrEmpty(AssignTags))
                {
                    Tags.AddTagsToItem(itemOutlook, AssignTags);
                }

                if (!string.IsNullOrEmpty(RemoveTags))
                {
                    Tags.RemoveTagsFromItem(itemOutlook, RemoveTags);
                }

                if (AssignParentFolderNamesAsTags)
                {
                    Tags.AddTagsToItem(itemOutlook, folderTraverser.GetNameAndParentNames());
                }
                else if (AssignFolderNamesAsTags)
                {
                    Tags.AddTagsToItem(itemOutlook, folderTraverser.GetName());
                }

                Utils.SaveItem(itemOutlook, false);

                if (MoveToFolder != null && !MoveToFolder.IsEmpty())
                {
                    Utils.MoveItem(moveToFolderWrapper.GetRDOSession(), itemOutlook, moveToFolderWrapper.GetMoveToFolder(), TagActions.Actions.MoveTo | TagActions.Actions.DoNotCloseItemBeforeMove);
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(itemOutlook);
            }
        }
        #endregion
    }
}
