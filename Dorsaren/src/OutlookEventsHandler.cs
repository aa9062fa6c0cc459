/*
 * Routes Outlook application events from the Add-in Express event source into the add-in: explorer
 * activation, folder switches and selection changes, inspector open and close, item send, context
 * menus, advanced search completion, startup and quit. Most handlers fetch the singleton
 * AddinModule.CurrentInstance and act on its configuration, command bar handler, forms manager and
 * sync model. Per-explorer state lives in the explorerData dictionary keyed by window handle, and
 * the one OutlookItemEvents instance is reconnected to whichever item is selected, right-clicked
 * or open in an inspector. Selection changes are debounced by a 200 ms WinForms timer before
 * HandleExplorerSelectionChangeEvent reloads the tagger model and fires the explorer's selection
 * event. Startup runs a chain of guarded blocks and defers slower work onto WinForms timers
 * (post-startup tasks after 7 s, sync after 1 s), and COM objects fetched along the way are
 * released in finally blocks through Utils.ReleaseCOMIfNotNull.
 */
using System;
using System.Collections.Generic;

using Outlook = Microsoft.Office.Interop.Outlook;
using Redemption;
using AddinExpress.MSO;
using AddinExpress;
using Dorsaren.Domain;
using Dorsaren.Domain.OutlookSearch;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Tagging;
using Dorsaren.Domain.Filter;
using Dorsaren.Inf;
using Dorsaren.Forms.TagSuggestions;
using Dorsaren.Forms;
using Dorsaren.Model.Filter;
using System.Configuration;
using System.Linq;
using Dorsaren.Model.Tagger;
using Dorsaren.Domain.Group;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dorsaren.Domain.Activation;
using Dorsaren.Domain.User;
using System.Text.RegularExpressions;
using log4net;
using System.Collections;
using Dorsaren.Domain.OutlookFolderWatcher;
using Dorsaren.Forms.Search;
using Dorsaren.Model.Config.Sync;
using System.IO;
using System.Timers;

namespace Dorsaren
{
    /// <summary>
    /// Subscribes to application events once, from the constructor, and keeps selection and
    /// per-explorer state between event calls; the two static selection fields are shared by every
    /// instance of the class.
    /// </summary>
    public class OutlookEventsHandler
    {
        /// <summary>
        /// The logger is named after the declaring type, found through reflection on the current
        /// method.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Event source kept so that Setup can attach every handler to it.
        /// </summary>
        private readonly AddinExpress.MSO.ADXOutlookAppEvents _olEvents;
        /// <summary>
        /// Single item-event listener that handlers point at the current item with ConnectTo or
        /// detach with RemoveConnection; several handlers check it for null before use.
        /// </summary>
        private readonly OutlookItemEvents itemEvents;
        /// <summary>
        /// When this is set, AdvancedSearchComplete hands the whole event to it and skips the tag
        /// add/remove processing.
        /// </summary>
        private AdvancedSearchRunner advancedSearch;
        /// <summary>
        /// Set to false by ExplorerClose when no explorers remain; after that InspectorActivate no
        /// longer connects itemEvents to the inspector's item.
        /// </summary>
        private bool canConnect = true;
        /// <summary>
        /// Shared Categories instance used at startup to reconcile tags with Outlook categories and
        /// push tag colours.
        /// </summary>
        private static readonly Categories categories = new Categories();
        /// <summary>
        /// One timer reused for every selection change, so a burst of changes restarts one
        /// countdown instead of queuing many.
        /// </summary>
        private System.Windows.Forms.Timer selectionChangeTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// EntryID of the last single selected item; IsSameItemSelected compares against it and
        /// empties it whenever the selection is not exactly one item.
        /// </summary>
        private string previousEntryId = string.Empty;
        /// <summary>
        /// True when the last handled selection held more than Forms.Tagger.MaxSelectedItems items.
        /// </summary>
        private static bool prevSelectionOverflow = false;
        /// <summary>
        /// Item count of the last handled selection; paired with prevSelectionOverflow to skip
        /// repeat work on large selections.
        /// </summary>
        private static int prevSelectionCount = 0;

        /// <summary>
        /// Any exception from Setup is logged and swallowed, so the object is still constructed
        /// even if only some handlers got attached.
        /// </summary>
        public OutlookEventsHandler(AddinExpress.MSO.ADXOutlookAppEvents olEvents, OutlookItemEvents itemEvents)
        {
            log.Info("OutlookEventsHandler constructor called");

            try
            {
                // Both fields are stored before Setup so that handlers firing afterwards can use
                // them.
                this._olEvents = olEvents;
                this.itemEvents = itemEvents;
                Setup();
            }
            catch (Exception ex)
            {
                log.Error("Error Caught", ex);
            }
        }

        #region Properties



        /// <summary>
        /// AdvancedSearchRunner that, when assigned, takes over AdvancedSearchComplete events from
        /// this class.
        /// </summary>
        public AdvancedSearchRunner AdvancedSearch
        {
            get { return advancedSearch; }
            set { advancedSearch = value; }
        }

        #endregion

        /// <summary>
        /// Attaches each handler to the event source; all subscriptions share one try block, so an
        /// exception stops the remaining ones and is only logged.
        /// </summary>
        private void Setup()
        {
            log.Info("Setup entered");

            try
            {
                _olEvents.ExplorerActivate += _olEvents_ExplorerActivate;
                _olEvents.ExplorerFolderSwitch += _olEvents_ExplorerFolderSwitch;
                _olEvents.ExplorerBeforeFolderSwitch += _olEvents_ExplorerBeforeFolderSwitch;
                _olEvents.ExplorerDeactivate += _olEvents_ExplorerDeactivate;
                _olEvents.ExplorerSelectionChange += _olEvents_ExplorerSelectionChange;
                _olEvents.NewInspector += _olEvents_NewInspector;
                _olEvents.InspectorClose += _olEvents_InspectorClose;
                _olEvents.InspectorActivate += _olEvents_InspectorActivate;
                _olEvents.InspectorDeactivate += _olEvents_InspectorDeactivate;
                _olEvents.ItemSend += _olEvents_ItemSend;
                _olEvents.Startup += _olEvents_Startup;
                _olEvents.Quit += _olEvents_Quit;
                _olEvents.ExplorerClose += _olEvents_ExplorerClose;
                _olEvents.ExplorerBeforeSize += _olEvents_ExplorerBeforeSize;
                _olEvents.ExplorerBeforeMaximize += _olEvents_ExplorerBeforeMaximize;
                _olEvents.AdvancedSearchComplete += _olEvents_AdvancedSearchComplete;
                _olEvents.ItemContextMenuDisplay += _olEvents_ItemContextMenuDisplay;
                _olEvents.ContextMenuClose += _olEvents_ContextMenuClose;
            }
            catch (Exception ex)
            {
                log.Error("Error Caught", ex);
            }
        }

        /// <summary>
        /// Points the item-event listener at the right-clicked target, so item events reflect the
        /// item the context menu was opened on.
        /// </summary>
        private void _olEvents_ItemContextMenuDisplay(object sender, object commandBar, object target)
        {
            log.Info("_olEvents_ItemContextMenuDisplay Entered");
            if (itemEvents != null)
            {
                itemEvents.ConnectTo(target, true);
            }
        }

        /// <summary>
        /// Only the normal item context menu is handled; on close the listener goes back to the
        /// explorer's single selected item, or is detached when there is none.
        /// </summary>
        private void _olEvents_ContextMenuClose(object sender, AddinExpress.MSO.ADXOlContextMenu contextMenu)
        {
            log.Info("_olEvents_ContextMenuClose Entered");

            if (contextMenu == ADXOlContextMenu.ADX_olContextMenuNormal)
            {
                // The active explorer is used rather than the event sender, since the event
                // carries only the menu kind.
                AddinModule addin = (AddinModule)AddinModule.CurrentInstance;
                Outlook.Explorer selectedExplorer = addin.OutlookApp.ActiveExplorer();
                try
                {
                    // Outbox items are left alone, and the finally block still releases the
                    // explorer on this early return.
                    if (InOutbox(selectedExplorer))
                    {
                        log.Info("Outbox, running away");
                        return;
                    }

                    ConnectItemEventsForSelectedExplorerItem(selectedExplorer, true);
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(selectedExplorer);
                }
            }
        }

        /// <summary>
        /// Detaches the item listener, then deletes the closing inspector's item when it carries a
        /// non-empty group message id property.
        /// </summary>
        private void _olEvents_InspectorClose(object sender, object inspector, string folderName)
        {
            if (log.IsInfoEnabled)
            {
                log.Info("_olEvents_InspectorClose entered: ");
            }

            if (itemEvents != null)
            {
                // Detached first so the listener no longer points at an item that may be deleted
                // or already sent.
                itemEvents.RemoveConnection();
            }

            //cleanup
            Outlook._Inspector inspectorItem = inspector as Outlook._Inspector;

            // The as cast yields null for anything that is not an inspector, which ends the
            // handler here.
            if(inspectorItem == null)
            {
                return;
            }

            object item = inspectorItem.CurrentItem;
            
            try
            {
                if (item != null)
                {
                    try
                    {
                        // A non-empty group message id marks the item for deletion through
                        // Utils.OLLateBoundHardDeleteMailItem; items without it are kept.
                        string groupID = (string)MAPIProperty.OLGetDorsarenProperty(item, MAPIProperty.DorsarenMapiPropertiesId.GroupMessageId, MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);
                        if (!string.IsNullOrEmpty(groupID))
                        {
                            Utils.OLLateBoundHardDeleteMailItem(item);
                        }
                    }
                    catch (Exception ex)
                    {
                        //There are no error conditions that should cause this to fail. This may just be because the item has just been
                        //sent, and this event is being called on an item that no longer exists
                        log.Debug("Error processing InspectorClose - this may be because the event is called for an item that has just been sent. If so this exception is expected", ex);
                    }
                }
            }
            finally
            {
                // Released in the finally block, whether or not the property read or the delete
                // threw.
                Utils.ReleaseCOMIfNotNull(item);
            }

        }

        /// <summary>
        /// Queues a deferred conversation-tagging entry for the item, keyed by
        /// DeferredTaggedMessages.GenerateCacheKey. With the conversation flag "true" and tags
        /// "a;b" the entry carries "a;b"; with any other flag value it carries an empty string,
        /// which replaces an earlier entry under the same key. Both helper properties are removed
        /// afterwards.
        /// </summary>
        void DoTagConversationIfNeeded(object item, string tags)
        {
            AddinModule addin = (AddinModule)AddinModule.CurrentInstance;
            string conversationFlag = (string)MAPIProperty.OLGetDorsarenProperty(item, MAPIProperty.DorsarenMapiPropertiesId.TagConversationFlag, MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);

            try
            {
                // Entries go into the configuration's deferred conversation tagging collection,
                // timestamped with DateTime.Now.
                DeferredTaggedMessages taggedMessages = addin.Configuration.DeferredConversationTagging;
                string cacheKey = DeferredTaggedMessages.GenerateCacheKey(item);
                // Marks the configuration as changed locally before the entry is added.
                addin.Configuration.LocallyModified = true;

                // Only the exact string "true" keeps the tags; null or any other value clears
                // them.
                if (conversationFlag != "true")
                {
                    // if the flag isn't set then we just need to deactivate the old one with the same key
                    tags = string.Empty;
                }

                taggedMessages.Add(new DeferredTaggedMessage(cacheKey, tags, DateTime.Now));
            }
            finally
            {
                // Both helper properties are removed even when adding the entry throws, so they do
                // not remain on the item.
                MAPIProperty.OLRemoveDorsarenProperty(item, MAPIProperty.DorsarenMapiPropertiesId.TagConversationFlag, MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);
                MAPIProperty.OLRemoveDorsarenProperty(item, MAPIProperty.DorsarenMapiPropertiesId.ReplyConversationId, MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);
            }
        }

        /// <summary>
        /// Without a runner, the search's Tag string is read as a command "add:tags" or
        /// "remove:tags"; every result item then gets the tags added or removed and is saved, and
        /// on add the tag actions run for it.
        /// </summary>
        private void _olEvents_AdvancedSearchComplete(object sender, object hostObj)
        {
            log.Info("_olEvents_AdvancedSearchComplete Entered");
            if (AdvancedSearch != null)
            {
                AdvancedSearch.AdvancedSearchComplete(sender, hostObj);
                return;
            }

            // Kept outside the try so the outer finally can release the Results collection on
            // every path.
            object results = null;
            try
            {
                // Empty argument array reused for every late-bound method call below.
                object[] args = new object[0];

                // A null Results collection ends the handler with nothing to do.
                results = Utils.OLLateBoundMethodHelper(hostObj, "Results", args);
                if (results == null)
                {
                    return;
                }

                // Searches without a Tag string were not started with a tag command, so they are
                // ignored.
                string tagger = (string)Utils.OLLateBoundPropertyGetHelper(hostObj, "Tag");
                if (string.IsNullOrEmpty(tagger))
                {
                    return;
                }

                // Exactly two parts are required; "remove:a;b" gives remove = true and tagsText
                // "a;b", while a Tag containing a second ':' splits into three parts and is
                // skipped.
                string[] taggerBits = tagger.Split(new char[] { ':' });
                if (taggerBits.Length == 2)
                {
                    // Any first part other than "remove" is treated as an add.
                    bool remove = taggerBits[0] == "remove";
                    // The count is read once and the loop runs from 1 to that value, matching
                    // Outlook's 1-based collections.
                    int resultCount = (int)Utils.OLLateBoundPropertyGetHelper(results, "Count");
                    string tagsText = taggerBits[1];

                    // Parsed Tag objects are needed only for ExecuteActions after each add.
                    List<Tag> tagsList = GetTagsListFromString(taggerBits);

                    for (int i = 1; i <= resultCount; i++)
                    {
                        object item = null;
                        try
                        {
                            // Count is read and logged before and after each item is changed;
                            // these values only go to the log and do not steer the loop.
                            int resultCountA = (int)Utils.OLLateBoundPropertyGetHelper(results, "Count");
                            log.Info("resultCountA: " + resultCountA);
                            // GetFirst for the first pass and GetNext afterwards walks the results
                            // with their own cursor, so the calls must stay in this order.
                            string method = i == 1 ? "GetFirst" : "GetNext";
                            item = Utils.OLLateBoundMethodHelper(results, method, args);

                            int countB = (int)Utils.OLLateBoundPropertyGetHelper(results, "Count");
                            log.Info("resultCountB: " + countB);

                            if (!remove)
                            {
                                Tags.AddTagsToItem(item, tagsText);
                            }
                            else
                            {
                                Tags.RemoveTagsFromItem(item, tagsText);
                            }
                            // Each item is saved right after its tags change, before the actions
                            // run on it.
                            Utils.SaveItem(item, true);

                            int resultCountC = (int)Utils.OLLateBoundPropertyGetHelper(results, "Count");
                            log.Info("resultCountC: " + resultCountC);

                            if (!remove)
                            {
                                // Actions run only when adding tags, with ExcludeCreateActions
                                // passed to TagActions.
                                ExecuteActions(tagsList, item, TagActions.Actions.ExcludeCreateActions);
                            }
                        }
                        finally
                        {
                            // Each result item is released at the end of its own iteration.
                            Utils.ReleaseCOMIfNotNull(item);
                        }
                    }
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(results);
            }
        }

        /// <summary>
        /// Splits the second part on any character of Forms.Tagger.TagSeparators and trims
        /// separators and spaces from each piece; two separators in a row give an empty piece,
        /// which still becomes a Tag with empty text. A missing or empty second part gives an empty
        /// list.
        /// </summary>
        private List<Tag> GetTagsListFromString(string[] taggerBits)
        {
            List<Tag> tagsList = new List<Tag>();
            if (taggerBits.Length > 1 && !string.IsNullOrEmpty(taggerBits[1]))
            {
                string[] tags = taggerBits[1].Split(Forms.Tagger.TagSeparators.ToCharArray());
                foreach (string rawTag in tags)
                {
                    string tagText = rawTag.Trim((Forms.Tagger.TagSeparators + " ").ToCharArray());
                    tagsList.Add(new Tag(tagText));
                }
            }
            return tagsList;
        }

        /// <summary>
        /// Wraps the item's EntryId in a one-element list, since TagActions.ExecuteActions works on
        /// a list of entry IDs.
        /// </summary>
        private static void ExecuteActions(IEnumerable<Tag> tagsList, object item, TagActions.Actions actions)
        {
            List<string> entryIds = new List<string>();
            string entryId = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryId");
            entryIds.Add(entryId);

            TagActions.ExecuteActions(tagsList, entryIds, actions);
        }


        /// <summary>
        /// Before the explorer is maximised, the tagger control width on the command bar is
        /// recalculated.
        /// </summary>
        private void _olEvents_ExplorerBeforeMaximize(object sender, AddinExpress.MSO.ADXHostActionEventArgs e)
        {
            //resize our controls
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            addin.ExplorerCommandBarHandler.ResizeTaggerWidth();
        }

        /// <summary>
        /// Same width recalculation as before maximise, for ordinary resizes.
        /// </summary>
        private void _olEvents_ExplorerBeforeSize(object sender, AddinExpress.MSO.ADXHostActionEventArgs e)
        {
            //resize our controls
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            addin.ExplorerCommandBarHandler.ResizeTaggerWidth();
        }

        /// <summary>
        /// Counts the explorers still open and drops the closed explorer's instance data from
        /// explorerData using its window handle.
        /// </summary>
        private void _olEvents_ExplorerClose(object sender, object explorer)
        {
            log.Info("_olEvents_ExplorerClose entered");
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;

            // If reading Explorers fails, the count stays 0 and canConnect is cleared as if no
            // explorers remained.
            int explorerCount = 0;
            Outlook._Explorers explorers = null;
            try
            {
                explorers = addin.OutlookApp.Explorers;
                explorerCount = explorers.Count;
            }
            catch
            {
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(explorers);
            }

            // With no explorer left, InspectorActivate stops connecting the item listener.
            if (explorerCount == 0)
            {
                canConnect = false;
            }

            // Dictionary.Remove on a handle that was never added just returns false.
            IntPtr explorerId = addin.GetOutlookWindowHandle(explorer);
            explorerData.Remove(explorerId);
        }

        /// <summary>
        /// Only logs; item connection for inspectors happens in InspectorActivate.
        /// </summary>
        private static void _olEvents_NewInspector(object sender, object inspector, string folderName)
        {
            log.Info("_olEvents_NewInspector entered");
        }

        /// <summary>
        /// Saves the configuration synchronously so it finishes before the Quit handler returns.
        /// </summary>
        void _olEvents_Quit(object sender, EventArgs e)
        {
            log.Info("_olEvents_Quit entered");
            SaveConfigurationOnShutdown();

            log.Info("_olEvents_Quit completed");
        }

        /// <summary>
        /// Builds a ConfigurationSynchronizer over the web services and master configuration and
        /// runs it on the calling thread.
        /// </summary>
        private static void SaveConfigurationOnShutdown()
        {
            AddinModule addinModule = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;

            // A new synchronizer is created per call, not taken from the addin's sync model.
            ConfigurationSynchronizer sync = new ConfigurationSynchronizer(addinModule.WebServices, addinModule.MasterConfiguration);
            sync.RunSynchronizationSynchronous(new SyncTypes(SyncType.none, SyncType.none, true));
        }

        /// <summary>
        /// Each startup step is wrapped in a StartupCodeBlock and run through addin.ErrorHandler,
        /// in the order written; ErrorHandler.StartupComplete runs in the finally block even when
        /// an exception escapes outside a block.
        /// </summary>
        private void _olEvents_Startup(object sender, EventArgs e)
        {
            try
            {
                log.Info("_olEvents_Startup entered");
                AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;

                // Subscribed before the later steps so that syncs they start end up in
                // syncConfig_SyncComplete.
                addin.SyncConfigModel.SyncConfigComplete += syncConfig_SyncComplete;

                // Raises the configuration-changed notification before tags are reconciled with
                // categories.
                addin.ErrorHandler.Execute(new StartupCodeBlock(() => { addin.MasterConfiguration.OnConfigurationChanged(); }));
                // Tags from the master configuration are reconciled with local Outlook categories
                // first, then tag colours are pushed to Outlook when needed.
                addin.ErrorHandler.Execute(new StartupCodeBlock(() => 
                {
                    log.Info("Reconciling Tags with local Outlook categories");
                    categories.ReconcileTagsToCategories(addin.MasterConfiguration.AllTags.DataSource);
                    categories.SyncTagColorsToOutlookIfNeeded(); 
                }));
                // Trial prompt shown during startup, before the delayed tasks.
                addin.ErrorHandler.Execute(new StartupCodeBlock(ShowStartupForms));

                // Sign-in, connection check and update check are only scheduled here; they run
                // later on a timer.
                addin.ErrorHandler.Execute(new StartupCodeBlock(PostStartupTasksSchedule));
                // Keyboard shortcut texts are copied from user configuration once at startup.
                addin.ErrorHandler.Execute(new StartupCodeBlock(() => UpdateKeyboardShortcuts(addin)));

                // The folder watcher is created and its folders set up once, then stored on the
                // addin.
                addin.ErrorHandler.Execute(new StartupCodeBlock(() =>
                {
                    addin.OutlookFolderWatcher = new OutlookFolderWatcher();
                    addin.OutlookFolderWatcher.SetupFoldersToWatch();
                }));

                // Seeds the filter tag cloud with the folder open at startup, since
                // ExplorerBeforeFolderSwitch only fires on later switches.
                addin.ErrorHandler.Execute(new StartupCodeBlock(() =>
                {
                    Outlook._Explorer explorer = addin.OutlookApp.ActiveExplorer();
                    Outlook.MAPIFolder folder = null;
                    try
                    {
                        if (explorer != null)
                        {
                            folder = explorer.CurrentFolder;
                            string folderPath = (string)Utils.OLLateBoundPropertyGetHelper(folder, "FolderPath");
                            string folderName = (string)Utils.OLLateBoundPropertyGetHelper(folder, "Name");
                            bool isSearchFolder = IsSearchFolder(folder);
                            // Folder name, path and search-folder flag go into FolderNameDetails
                            // for the filter tag cloud model.
                            addin.FilterByTagCloudModel.CurrentFolderInfo = new FolderNameDetails(folderName, folderPath, isSearchFolder);
                        }
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(folder);
                        Utils.ReleaseCOMIfNotNull(explorer);
                    }
                }));
            }
            finally
            {
                // Reached on every path, so the error handler always learns that startup has
                // ended.
                AddinModule addin = (AddinModule)AddinModule.CurrentInstance;
                addin.ErrorHandler.StartupComplete();
            }
            log.Info("_olEvents_Startup finished");
        }

        /// <summary>
        /// Copies the tagger, quick search, filter and conversation shortcut strings from user
        /// configuration into the matching keyboard shortcut objects.
        /// </summary>
        private static void UpdateKeyboardShortcuts(AddinModule addin)
        {
            addin.KeyboardShortcuts.AdxKeyTagger.ShortcutText = addin.MasterConfiguration.UserConfiguration.TaggerKeyboardShortcut;
            addin.KeyboardShortcuts.AdxKeyQuickSearch.ShortcutText = addin.MasterConfiguration.UserConfiguration.QuickSearchKeyboardShortcut;
            addin.KeyboardShortcuts.AdxKeyFilter.ShortcutText = addin.MasterConfiguration.UserConfiguration.FilterKeyboardShortcut;
            addin.KeyboardShortcuts.AdxKeyConversation.ShortcutText = addin.MasterConfiguration.UserConfiguration.ConversationKeyboardShortcut;
        }

        /// <summary>
        /// Shows the trial information form only when the addin exists, the mail manager wants the
        /// demo-over form, the demo is over and the application configuration allows the prompt.
        /// </summary>
        private static void ShowStartupForms()
        {
            ApplicationConfiguration appConfig = ApplicationConfiguration.GetInstance();
            AddinModule addin = (AddinModule)AddinModule.CurrentInstance;
            if (addin != null && addin.MailManager.ShowDemoOverForm && addin.MailManager.DemoIsOver && appConfig.ShowDemoOverPrompt)
            {
                // Shown with Show, not ShowDialog, so startup is not blocked waiting for the user.
                TrialInfoForm form = new TrialInfoForm();
                form.Show();
            }
        }

        private static void PrimeSearch()
        {
            // don't do this immediately because anything we do a
            // query when Outlook is still loading, causes Outlook
            // to send 5 times as many (at least) query requests to
            // the Dorsaren server. Under certain circumstances this
            // could grind the server to a halt
            System.Timers.Timer timer = new System.Timers.Timer();
            // Delay of 3000 ms before priming search.
            timer.Interval = 3000;
            // AutoReset false makes the timer fire once; Elapsed of a System.Timers.Timer without
            // a SynchronizingObject runs on a thread-pool thread.
            timer.AutoReset = false;
            timer.Elapsed += PrimeSearchTimerElapsed;
            timer.Start();
        }

        /// <summary>
        /// Primes the search form, then stops and closes the timer that raised the event, even if
        /// priming throws.
        /// </summary>
        private static void PrimeSearchTimerElapsed(object sender, ElapsedEventArgs e)
        {
            log.Info("PrimeSearchTimerElapsed entered");
            try
            {
                Dorsaren.Forms.Search.SearchForm.Prime();
            }
            finally
            {
                // The sender is the timer created in PrimeSearch, recovered here so it can be
                // closed.
                System.Timers.Timer timer = sender as System.Timers.Timer;
                timer.Stop();
                timer.Close();
            }
        }

        /// <summary>
        /// Refreshes the explorer command bar, skipping it while no command bar handler exists yet.
        /// </summary>
        private static void RefreshExplorerStatus()
        {
            log.Info("RefreshExplorerStatus entered");
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            // The handler can be null early in startup, so the refresh is guarded.
            if (addin.ExplorerCommandBarHandler != null)
            {
                addin.ExplorerCommandBarHandler.RefreshExplorerCommandBar();
            }
        }

        /// <summary>
        /// Only logs; nothing else happens here.
        /// </summary>
        private static void RefreshExplorerControls()
        {
            log.Info("RefreshExplorerControls entered");
        }


        /// <summary>
        /// Enables or disables the forms manager to match whether the user has the add-in enabled.
        /// </summary>
        private static void RefreshInspectorStatus()
        {
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            addin.formsManagerHandler.Enabled = addin.UserEnabled;
        }

        /// <summary>
        /// This function gets called once each time a message is sent
        /// </summary>
        private void _olEvents_ItemSend(object sender, AddinExpress.MSO.ADXOlItemSendEventArgs e)
        {
            // Steps run in this order: detach the listener, add group CC recipients, let an open
            // form region handle unrecognised tags, read tags, check attachments, offer tag
            // suggestions, queue conversation tagging, run deferred actions and add the team feed
            // name. A cancel returns at once, and the SuppressTagline property is removed in the
            // finally block on every path.
            try
            {
                AddinModule addin = ((AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule);
                if (log.IsInfoEnabled)
                {
                    log.Info("_olEvents_ItemSend entered: " + Utils.OLLateBoundPropertyGetHelper(e.Item, "Subject"));
                }
                // The item is leaving, so the listener is detached from it first.
                if (itemEvents != null)
                {
                    itemEvents.RemoveConnection();
                }

                // Group recipients are added before any cancel check, so a send cancelled further
                // down keeps the added CC recipients.
                AddPublishToGroupAddresses(e);
                // FindCurrentForm looks the open form region up by its type name and returns null
                // when none is found.
                ADXInspectorFormRegion adxInspectorFormRegion = KeyboardShortcuts.FindCurrentForm(typeof(ADXInspectorFormRegion).FullName) as ADXInspectorFormRegion;
                // The form region returning false cancels the send.
                if (adxInspectorFormRegion != null && !adxInspectorFormRegion.HandleUnrecognizedTags())
                {
                    e.Cancel = true;
                    return;
                }

                // Tags are read before the checks; CheckForTags receives them by ref so the
                // suggestions dialog can replace an empty value.
                string tagger = Tags.GetTagsFromItem(e.Item);

                // The attachment check runs only in the Pro edition and when the user has the
                // prompt turned on.
                if (addin.MailManager.ProEdition && addin.MasterConfiguration.UserConfiguration.ShowCheckAttachmentsPrompt)
                {
                    // True from the attachment checker cancels the send.
                    if (AttachmentChecker.CheckForAttachment(e.Item))
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // Can set e.Cancel, which is checked next before any tagging work.
                CheckForTags(e, ref tagger);
                
                if (e.Cancel)
                {
                    return;
                }

                // Only reached for sends that will go ahead.
                DoTagConversationIfNeeded(e.Item, tagger);

                // Returns tag text for deferred set/unset actions; when non-empty it is attached
                // to the message as a traveling tag.
                string actionsTag = TagActions.ExecuteDeferredSetUnsetActions(e.Item, tagger);
                if (!string.IsNullOrEmpty(actionsTag))
                {
                    TravelingTag.AddTravelingTag(e, actionsTag);
                }
                ApplicationConfiguration appConfig = ApplicationConfiguration.GetInstance();
                // A cached team feed username is attached to the outgoing item when one exists.
                if (!string.IsNullOrEmpty(appConfig.CachedTeamFeedUsername))
                {
                    TravelingTeamFeedUsername.Add(e.Item, appConfig.CachedTeamFeedUsername);
                }
            }
            finally
            {
                // Removed on every path, including cancelled sends, so the property does not stay
                // on the item.
                MAPIProperty.OLRemoveDorsarenProperty(e.Item, MAPIProperty.DorsarenMapiPropertiesId.SuppressTagline, MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);
            }
            log.Info("_olEvents_ItemSend finished");
        }

        /// <summary>
        /// Acts only when the item has no tags and ShowSuggestedTagsOnSend is on. Yes or
        /// YesAndAction applies the dialog's tags when non-empty, Cancel cancels the send, and any
        /// other result lets it go ahead untagged.
        /// </summary>
        private static void CheckForTags(AddinExpress.MSO.ADXOlItemSendEventArgs e, ref string rawTags)
        {
            if (string.IsNullOrEmpty(rawTags))
            {
                AddinModule addin = ((AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule);
                // The dialog is shown modally with the outgoing item and blocks the send until
                // closed.
                if (addin.Configuration.ShowSuggestedTagsOnSend)
                {
                    TagSuggestionsDialog TagSuggestionsDialog = new TagSuggestionsDialog();
                    DialogResultEx suggestionsResult = TagSuggestionsDialog.ShowDialog(e.Item);

                    if (suggestionsResult == DialogResultEx.Yes || suggestionsResult == DialogResultEx.YesAndAction)
                    {

                        // An empty tag string from the dialog leaves both the item and rawTags
                        // unchanged.
                        if (!string.IsNullOrEmpty(TagSuggestionsDialog.TaggerTags))
                        {
                            Tags.SetTagsToItem(e.Item, TagSuggestionsDialog.TaggerTags);
                            rawTags = TagSuggestionsDialog.TaggerTags;
                        }

                        // YesAndAction also sets the Outlook DeleteAfterSubmit property to true,
                        // so no copy is kept in Sent Items.
                        if (suggestionsResult == DialogResultEx.YesAndAction)
                        {
                            Utils.OLLateBoundPropertySetHelper(e.Item, "DeleteAfterSubmit", true);
                        }
                    }
                    else if (suggestionsResult == DialogResultEx.Cancel)
                    {
                        // Only Cancel stops the send; e.Cancel is read by the caller after this
                        // returns.
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the group addresses property, parses it into groups and adds each group as a CC
        /// recipient through Redemption's SafeRecipients; the property is removed on every path,
        /// including the early return for items that are not MailItems.
        /// </summary>
        private static void AddPublishToGroupAddresses(AddinExpress.MSO.ADXOlItemSendEventArgs e)
        {
            log.Info("AddPublishToGroupAddresses entered");
            try
            {
                // A null value means the message has no groups to publish to.
                string groupAddressesString = (string)MAPIProperty.OLGetDorsarenProperty(e.Item, MAPIProperty.DorsarenMapiPropertiesId.GroupAddresses, MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);

                // An empty string is not null and still reaches the parser.
                if (groupAddressesString != null)
                {
                    // A null result from Utils.ParseGroups skips recipient work.
                    List<Domain.Group.Group> groups = Utils.ParseGroups(groupAddressesString);
                    if (groups != null)
                    {
                        // Declared outside the try so the finally can release both objects after
                        // the early return too.
                        SafeMailItem safeMailItem = null;
                        SafeRecipients rec = null;

                        try
                        {
                            //only works for Outlook.MailItem
                            if (!(e.Item is Outlook.MailItem))
                            {
                                //WARNING: early exit
                                return;
                            }

                            // The Redemption wrapper takes the Outlook item, and recipients are
                            // added through it.
                            safeMailItem = (SafeMailItem)MAPIFactory.CreateNewObject(typeof(SafeMailItem));
                            safeMailItem.Item = e.Item;
                            rec = safeMailItem.Recipients;

                            // Each group becomes a CC recipient of type SMTP.
                            foreach (Domain.Group.Group group in groups)
                            {
                                string recipientName = group.Name == null || group.Name == "" ? group.EmailLink.Address : group.Name; //take display name. If no name use the email address  

                                SafeRecipient recip = null;
                                try
                                {
                                    // AddEx takes display name, address, address type and
                                    // recipient type.
                                    recip = rec.AddEx(recipientName, group.EmailLink.Address, "SMTP", Outlook.OlMailRecipientType.olCC);
                                    log.Info("Publish to Group added to CC: " + group.EmailLink.Address);
                                }
                                finally
                                {
                                    // Each recipient is released right after it is added.
                                    Utils.ReleaseCOMIfNotNull(recip);
                                }
                            }
                        }
                        finally
                        {
                            Utils.ReleaseCOMIfNotNull(rec);
                            Utils.ReleaseCOMIfNotNull(safeMailItem);
                        }
                    }
                }
            }
            finally
            {
                // Removed so the group list is not sent with the item.
                MAPIProperty.OLRemoveDorsarenProperty(e.Item, MAPIProperty.DorsarenMapiPropertiesId.GroupAddresses, MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);
            }
        }

        /// <summary>
        /// Only logs.
        /// </summary>
        private static void _olEvents_InspectorDeactivate(object sender, object inspector, string folderName)
        {
            log.Info("_olEvents_InspectorDeactivate entered");
        }

        /// <summary>
        /// Connects the listener to the inspector's current item while canConnect is true, then
        /// syncs the forms manager's enabled state whether or not it connected.
        /// </summary>
        private void _olEvents_InspectorActivate(object sender, object inspector, string folderName)
        {
            //item has been selected in inspector. connect to update buttons
            Outlook._Inspector inspectorObject = inspector as Outlook._Inspector;
            // canConnect turns false once ExplorerClose sees no explorers left.
            if (canConnect)
            {
                object item = inspectorObject.CurrentItem;
                itemEvents.ConnectTo(item, true);
            }

            // Runs on every activation, even when the item was not connected.
            RefreshInspectorStatus();
        }

        /// <summary>
        /// Handles a selection change right away, without the debounce timer; force = true skips
        /// the same-item check so the tagger reloads even for the same item.
        /// </summary>
        public void OnExplorerSelectionChange(bool force)
        {
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            Outlook.Explorer selectedExplorer = addin.OutlookApp.ActiveExplorer();
            try
            {
                // The active explorer can be null, in which case the error is logged and nothing
                // updates.
                if (selectedExplorer != null)
                {
                    HandleExplorerSelectionChangeEvent(selectedExplorer, force);
                }
                else
                {
                    //we do this here because Outlook tends not to have an explorer to work with, which causes us not to update
                    log.Error("Couldn't get Active Explorer. Can not trigger event");
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(selectedExplorer);
            }
        }

        /// <summary>
        /// Outlook selection events are not handled directly but scheduled through the debounce
        /// timer.
        /// </summary>
        void _olEvents_ExplorerSelectionChange(object sender, object explorer)
        {
            ScheduleExplorerSelectionChange();
        }

        /// <summary>
        /// Stopping and restarting resets the 200 ms countdown, so a quick series of selection
        /// changes gives one handling call 200 ms after the last one.
        /// </summary>
        private void ScheduleExplorerSelectionChange()
        {
            // Stop before changing the interval so the countdown starts over.
            selectionChangeTimer.Stop();
            selectionChangeTimer.Interval = 200;
            // Removing before adding keeps exactly one Tick subscription however often this runs.
            selectionChangeTimer.Tick -= OnTimedExplorerSelectionChange;
            selectionChangeTimer.Tick += OnTimedExplorerSelectionChange;
            selectionChangeTimer.Start();
        }

        /// <summary>
        /// Runs once per scheduled change: the timer is stopped and the handler unhooked before any
        /// work, then the active explorer's selection is handled without force.
        /// </summary>
        private void OnTimedExplorerSelectionChange(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer timer = sender as System.Windows.Forms.Timer;
            // Stopped at once so the tick does not repeat while the handler runs.
            timer.Stop();
            timer.Tick -= OnTimedExplorerSelectionChange;

            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            Outlook.Explorer selectedExplorer = addin.OutlookApp.ActiveExplorer();
            try
            {
                if (selectedExplorer != null)
                {
                    HandleExplorerSelectionChangeEvent(selectedExplorer, false);
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(selectedExplorer);
            }
        }

        //This changes and updates the tagger results
        private void HandleExplorerSelectionChangeEvent(object explorer, bool force)
        {
            // Skips null explorers and the Outbox, reconnects the listener, then reloads the
            // tagger model unless the selection is a repeat, fires the explorer's selection event
            // when an info or reader pane is in use, and updates the mute button.
            log.Info("HandleExplorerSelectionChangeEvent entered");

            AddinModule addin = ((AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule);
            // The explicit cast expects an Outlook.Explorer from every caller.
            Outlook.Explorer exp = (Outlook.Explorer)explorer;

            // Callers pass a checked explorer, so this return guards only direct calls with null.
            if (exp == null)
            {
                return;
            }

            // Outbox selections are ignored entirely, including the item listener.
            if (InOutbox(exp))
            {
                return;
            }
            
            //Connect itemEvents so formsManager updates properly when user selects item with mouse
            ConnectItemEventsForSelectedExplorerItem(explorer, false);

            // Stays 0 when the selection count cannot be read.
            int selectCount = 0;

            // Released in the finally below on every path.
            Outlook.Selection selection = exp.Selection;
            try
            {
                // A COMException while reading Count ends the handling quietly.
                try {
                    selectCount = selection.Count;
                } catch (System.Runtime.InteropServices.COMException ex) {
                    log.Debug("Coudn't get explorer selection?", ex);
                    return;
                }

                // With N = MaxSelectedItems, two selections in a row of the same size above N
                // return here the second time; a change of size, or a selection of N or fewer,
                // goes on.
                if (selectCount > Forms.Tagger.MaxSelectedItems && prevSelectionOverflow && prevSelectionCount == selectCount)
                {
                    //already overflowed and count is the same, no need to do anything
                    return;
                }

                // Both values are updated before the same-item check, so they always describe the
                // latest selection.
                prevSelectionCount = selectCount;
                // True only when the count is strictly greater than MaxSelectedItems.
                prevSelectionOverflow = selectCount > Forms.Tagger.MaxSelectedItems;

                // exp is non-null here, so GetExplorerInstanceData creates instance data if needed
                // and the tagger model comes from it.
                TaggerModel taggerModel = GetTaggerModel(exp);

                // The window handle selects which explorer the item provider reads from.
                IntPtr explorerWindowHandle = addin.GetOutlookWindowHandle(exp);

                // Built for the current explorer's selection and passed to the same-item check and
                // to the tagger load.
                ExplorerItemProvider provider = new ExplorerItemProvider(explorerWindowHandle);
                // BigSelection is set when the selection is over the limit.
                if (selectCount > Forms.Tagger.MaxSelectedItems)
                {
                    provider.BigSelection = true;
                }

                // Without force, reselecting the same single item stops here before the tagger
                // reloads.
                if (!force && IsSameItemSelected(provider))
                {
                    log.Info("Same item selected - returning");
                    return;
                }

                // Reloads the tagger model from the provider with the current selection.
                taggerModel.Load(provider);

                // Selection event arguments are built only when the explorer info pane, explorer
                // reader or floating reader is in use.
                if (addin.formsManagerHandler.adxExplorerInfo.Enabled || 
                    addin.formsManagerHandler.adxExplorerReader.Enabled ||
                    addin.formsManagerHandler.FloatingReaderIsOpen )
                {
                    // Instance data for the explorer; the event is fired only when it is present.
                    ExplorerInstanceData data = GetExplorerInstanceData(exp);
                    if (data != null)
                    {
                        OutlookExplorerSelectionChangeEventArgs explorerEventArgs = null;
                        // Arguments come from the first selected item only; an empty selection
                        // fires the event with null.
                        if (selectCount > 0)
                        {
                            // Outlook selections are 1-based, so Item(1) is the first item.
                            object firstItem = selection.Item(1);
                            try
                            {
                                explorerEventArgs = GatherInfoNameAndEmail(firstItem);
                            }
                            finally
                            {
                                Utils.ReleaseCOMIfNotNull(firstItem);
                            }
                        }

                        // Subscribers receive null for empty or unsupported selections.
                        data.FireSelectionChangeEvent(explorerEventArgs);
                    }
                }
                // Runs after the tagger load for every selection that got this far.
                SetMutedConversationButtonState(exp);
            }
            finally
            {
                // The selection is released on every return path after it was fetched.
                Utils.ReleaseCOMIfNotNull(selection);
            }
        }

        /// <summary>
        /// True only when exactly one item is selected and its EntryId matches a non-empty previous
        /// one. Selecting A gives false and remembers A, selecting A again gives true, and a
        /// multi-item selection clears the memory so the next A gives false.
        /// </summary>
        private bool IsSameItemSelected(ExplorerItemProvider provider)
        {
            // Anything but a single item clears the remembered EntryID.
            if (provider.Count != 1)
            {
                previousEntryId = string.Empty;
                return false;
            }

            object item = null;
            string entryId = string.Empty;
            try
            {
                // The provider's top item is the only item when Count is 1.
                item = provider.GetTopOne();
                entryId = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryId");
                // Both IDs must be non-empty to count as a match.
                if (!string.IsNullOrEmpty(entryId) && !string.IsNullOrEmpty(previousEntryId) && previousEntryId.Equals(entryId))
                {
                    return true;
                }
            }
            finally
            {
                // Runs in finally, so the remembered ID is always the current one, or empty if
                // reading it failed.
                previousEntryId = entryId;
                Utils.ReleaseCOMIfNotNull(item);
            }
            return false;
        }

        /// <summary>
        /// Gives the command bar handler the tagger model of the given explorer; a null explorer
        /// passes a null model.
        /// </summary>
        public void SetToolbarTaggerModelIfNeeded(Outlook.Explorer explorer)
        {
            TaggerModel taggerModel = GetTaggerModel(explorer);
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            addin.ExplorerCommandBarHandler.SetExplorerTaggerModel(taggerModel);
        }

        /// <summary>
        /// Returns null only for a null explorer; otherwise instance data is created if missing, so
        /// a model is returned.
        /// </summary>
        public TaggerModel GetTaggerModel(Outlook.Explorer explorer)
        {
            ExplorerInstanceData data = GetExplorerInstanceData(explorer);
            if (data == null)
            {
                return null;
            }

            return data.GetTaggerModel();
        }

        /// <summary>
        /// Same as GetTaggerModel for the active explorer, which is released after use.
        /// </summary>
        public TaggerModel GetActiveExplorerTaggerModel()
        {
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            Outlook.Explorer explorer = addin.OutlookApp.ActiveExplorer();
            try
            {
                ExplorerInstanceData data = GetExplorerInstanceData(explorer);
                if (data == null)
                {
                    return null;
                }

                return data.GetTaggerModel();
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(explorer);
            }
        }

        /// <summary>
        /// Single IPM.Note: the mute button is enabled and shows whether its conversation is muted.
        /// Single item of any other class: the button is disabled and its state left as is. No
        /// selection or several items: shown as not muted and disabled.
        /// </summary>
        private void SetMutedConversationButtonState(Outlook.Explorer exp)
        {
            AddinModule addin = (AddinModule)AddinModule.CurrentInstance;
            Outlook.Selection selection = exp.Selection;
            try
            {
                // Only a one-item selection can have a conversation mute state.
                if (selection.Count == 1)
                {
                    object item = null;
                    try
                    {
                        item = selection.Item(1);
                        string messageClass = (string)Utils.OLLateBoundPropertyGetHelper(item, "MessageClass");
                        // Exact comparison, so derived classes such as "IPM.Note.X" count as other
                        // items.
                        if (messageClass == "IPM.Note")
                        {
                            addin.ExplorerCommandBarHandler.ToggleMuteConversationEnabled(true);
                            // Mute state is looked up by conversation ID in the configuration's
                            // watched conversations.
                            string conversationID = OutlookConversationIdHelper.GetConversationID(item);
                            bool isMuted = addin.Configuration.WatchedConversations.IsMutedConversation(conversationID);
                            addin.ExplorerCommandBarHandler.SetMutedConversationState(isMuted);
                        }
                        else
                        {
                            addin.ExplorerCommandBarHandler.ToggleMuteConversationEnabled(false);
                        }
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(item);
                    }
                }
                else
                {
                    // State is cleared before the button is disabled.
                    addin.ExplorerCommandBarHandler.SetMutedConversationState(false);
                    addin.ExplorerCommandBarHandler.ToggleMuteConversationEnabled(false);
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(selection);
            }
        }

        /// <summary>
        /// Returns null for a null item or an item that is not a mail, meeting, appointment,
        /// contact or post item; otherwise fills name, conversation index, email address, entry ID
        /// and conversation ID from the item.
        /// </summary>
        public OutlookExplorerSelectionChangeEventArgs GatherInfoNameAndEmail(object item)
        {
            OutlookExplorerSelectionChangeEventArgs explorerEventArgs = new OutlookExplorerSelectionChangeEventArgs();

            // The arguments object is created first but discarded on this null return.
            if (item == null)
            {
                return null;
            }

            // Only these five item types are read; any other type returns null.
            if (!(item is Outlook.MailItem) && !(item is Outlook.MeetingItem) && !(item is Outlook.AppointmentItem) &&
                 !(item is Outlook.ContactItem) && !(item is Outlook.PostItem))
            {
                return null;
            }

            // Sender or recipient name and address come from OutlookItemGetPropertiesHelper.
            explorerEventArgs.Name = OutlookItemGetPropertiesHelper.GetSenderOrRecipientName(item);
            explorerEventArgs.ConversationIndex = (string)Utils.OLLateBoundPropertyGetHelper(item, "ConversationIndex");
            EmailAddress fromEmailAddress = OutlookItemGetPropertiesHelper.GetSenderOrRecipientEmailAddress(item, false);
            explorerEventArgs.EmailAddress = fromEmailAddress;
            explorerEventArgs.SelectedEntryId = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryID");
            explorerEventArgs.ConversationID = OutlookConversationIdHelper.GetConversationID(item);
            return explorerEventArgs;
        }

        /// <summary>
        /// True when the explorer's current folder EntryID is in the addin's OutboxEntryIds set; a
        /// null explorer or any exception counts as not in the Outbox, and the folder is released
        /// on every path.
        /// </summary>
        private static bool InOutbox(Outlook._Explorer explorer)
        {
            Outlook.MAPIFolder folder = null;
            try
            {
                AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
                // Outbox folders are held as a C5 hash set of entry IDs.
                C5.HashSet<String> outboxEntryIds = addin.OutboxEntryIds;

                if (explorer != null)
                {
                    folder = explorer.CurrentFolder;
                }

                // A null folder counts as not being the Outbox.
                if (folder != null && outboxEntryIds.Contains(folder.EntryID))
                {
                    log.Info("Selected Outbox, returning");
                    return true;
                }

                return false;
            }
            catch (System.Exception e)
            {
                // Errors are logged as warnings and treated as not in the Outbox.
                log.Warn("Error checking whether InOutbox - ignoring", e);
                return false;
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(folder);
            }
        }

        /// <summary>
        /// Connects the listener to the single selected item; with zero or several items it
        /// detaches the listener only when removeIfNoSelection is true, otherwise the old
        /// connection stays.
        /// </summary>
        private void ConnectItemEventsForSelectedExplorerItem(object explorer, bool removeIfNoSelection)
        {
            // A non-Explorer argument gives null here, and the Selection read below then throws
            // into the catch.
            Outlook.Explorer currentExplorer = explorer as Outlook.Explorer;

            Outlook.Selection selection = null;
            try
            {
                // Any exception reading Selection makes the method return without changing the
                // connection.
                selection = ((Outlook._Explorer)currentExplorer).Selection;
            }
            catch
            {
                //spot checks have seen this throw exceptions that drive Outlook crazy (thus the try/catch)
                return;
            }
            try
            {
                // Only a one-item selection connects; Item(1) is the first item.
                if (selection != null && selection.Count == 1)
                {
                    itemEvents.ConnectTo(selection.Item(1), true);
                }
                else
                {
                    // Selection handling passes false, so a multi-item selection keeps the
                    // previous connection; activation and context-menu close pass true.
                    if (removeIfNoSelection)
                    {
                        log.Info("ConnectItemEventsForSelectedExplorerItem: RemoveConnection");
                        itemEvents.RemoveConnection();
                    }
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(selection);
            }
        }

        /// <summary>
        /// Only logs.
        /// </summary>
        private static void _olEvents_ExplorerDeactivate(object sender, object explorer)
        {
            log.Info("_olEvents_ExplorerDeactivate entered");
        }

        /// <summary>
        /// Gives the filter tag cloud the folder being switched to before the switch completes;
        /// Outbox explorers are skipped.
        /// </summary>
        void _olEvents_ExplorerBeforeFolderSwitch(object sender, AddinExpress.MSO.ADXOlExplorerBeforeFolderSwitchEventArgs e)
        {
            log.Info("_olEvents_ExplorerBeforeFolderSwitch");
            // The check uses the explorer's current folder, which is still the folder being left.
            if (InOutbox(e.Explorer as Outlook._Explorer))
            {
                log.Info("Outbox, running away");
                return;
            }
            // Path and name are read late-bound from the new folder.
            string folderPath = (string)Utils.OLLateBoundPropertyGetHelper(e.NewFolder, "FolderPath");
            string folderName = (string)Utils.OLLateBoundPropertyGetHelper(e.NewFolder, "Name");
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            // The as cast gives null for a non-MAPIFolder, and IsSearchFolder then returns false.
            bool isSearchFolder = IsSearchFolder(e.NewFolder as Outlook.MAPIFolder);
            addin.FilterByTagCloudModel.CurrentFolderInfo = new FolderNameDetails(folderName, folderPath, isSearchFolder);
            log.Info("_olEvents_ExplorerBeforeFolderSwitch finished");
        }

        /// <summary>
        /// Opens a Redemption RDOSession on Outlook's own MAPIOBJECT, looks the folder up by entry
        /// and store ID, and reports whether its FolderKind is fkSearch; a null folder or failed
        /// lookup returns false.
        /// </summary>
        private bool IsSearchFolder(Outlook.MAPIFolder mapiFolder)
        {
            if (mapiFolder == null)
            {
                return false;
            }

            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            RDOSession session = null;
            RDOFolder rdoFolder = null;
            try
            {
                // A new session is created per call and released in finally.
                session = (RDOSession)MAPIFactory.CreateNewObject(typeof(RDOSession));
                // Sharing Outlook's MAPIOBJECT lets the Redemption session use the existing
                // Outlook logon.
                session.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(addin.OutlookApp.Session, "MAPIOBJECT");
                // Looked up by both EntryID and StoreID.
                rdoFolder = session.GetFolderFromID(mapiFolder.EntryID, mapiFolder.StoreID, 16);
                if (rdoFolder == null)
                {
                    return false;
                }
                // Only fkSearch counts as a search folder.
                return rdoFolder.FolderKind == rdoFolderKind.fkSearch;
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(rdoFolder);
                Utils.ReleaseCOMIfNotNull(session);
            }
        }

        /// <summary>
        /// After a switch outside the Outbox, the filter button is shown down when the new view has
        /// a filter and up otherwise, then the reader pane view state is updated.
        /// </summary>
        private static void _olEvents_ExplorerFolderSwitch(object sender, object explorer)
        {
            log.Info("_olEvents_ExplorerFolderSwitch entered");
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;

            // The Outbox check returns before the filter and reader pane updates.
            if (InOutbox(explorer as Outlook._Explorer))
            {
                log.Info("Outbox, running away");
                return;
            }
            // FilterHandler.HasFilterView inspects the explorer's current view.
            if (FilterHandler.HasFilterView(explorer))
            {
                log.Info("There is a filter");
                addin.ExplorerCommandBarHandler.SetFilterButtonDown();
            }
            else
            {
                log.Info("There is no filter");
                addin.ExplorerCommandBarHandler.SetFilterButtonUp();
            }

            // Runs after the filter button is set.
            addin.formsManagerHandler.UpdateReaderPaneViewState(explorer);
        }

        /// <summary>
        /// Outside the Outbox, activation reconnects the listener, starts a pending sync, refreshes
        /// the toolbar and hands the tagger model to it.
        /// </summary>
        private void _olEvents_ExplorerActivate(object sender, object explorer)
        {
            log.Info("_olEvents_ExplorerActivate entered");

            if (InOutbox(explorer as Outlook._Explorer))
            {
                log.Info("Outbox, running away");
                return;
            }

            Outlook.Explorer exp = explorer as Outlook.Explorer;
            // Passes true, so activating an explorer with no single selection detaches the
            // listener.
            ConnectItemEventsForSelectedExplorerItem(explorer, true);

            // Schedules a sync only if a sync-required flag was left set earlier.
            PerformSyncIfRequired();
            RefreshExplorerStatus();
            RefreshTaggerModel(exp);
        }

        /// <summary>
        /// Turns the explorer into its window handle and looks up, or creates, its instance data;
        /// null for a null explorer.
        /// </summary>
        private ExplorerInstanceData GetExplorerInstanceData(Outlook.Explorer explorer)
        {
            if (explorer == null)
            {
                return null;
            }

            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            // The window handle is the key that ExplorerClose also uses to remove the entry.
            IntPtr explorerId = addin.GetOutlookWindowHandle(explorer);

            return GetExplorerInstanceData(explorerId);
        }
        
        /// <summary>
        /// Get-or-create: each window handle gets one ExplorerInstanceData, kept until
        /// ExplorerClose removes it.
        /// </summary>
        public ExplorerInstanceData GetExplorerInstanceData(IntPtr explorerId)
        {
            ExplorerInstanceData data;

            // A missing entry is created and stored here, so the lookup never returns null.
            if (!explorerData.TryGetValue(explorerId, out data))
            {
                data = new ExplorerInstanceData();
                explorerData[explorerId] = data;
            }

            return data;
        }

        /// <summary>
        /// Per-explorer instance data keyed by the handle from GetOutlookWindowHandle.
        /// </summary>
        private Dictionary<IntPtr, ExplorerInstanceData> explorerData = new Dictionary<IntPtr, ExplorerInstanceData>();

        /// <summary>
        /// Runs only when the server connection should sign in automatically; installs a
        /// WindowsFormsSynchronizationContext on the current thread, then starts an asynchronous
        /// verify whose result reaches AsyncVerifyConnectionCallback.
        /// </summary>
        static void VerifyConnection()
        {
            log.Info("VerifyConnection");
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;

            // Without auto sign-in nothing is checked and the sign-in status is left unchanged.
            if (!addin.ServerConnection.ShouldAutoSignIn)
            {
                return;
            }

            // Installed before the service starts.
            SynchronizationContext context = new WindowsFormsSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(context);
            VerifyConnectionService verifyConnectionService = new VerifyConnectionService();
            verifyConnectionService.WebServices = addin.WebServices;
            verifyConnectionService.AsyncCallback = AsyncVerifyConnectionCallback;
            // Returns before the result arrives; the outcome is delivered only through the
            // callback.
            verifyConnectionService.VerifyConnection();
        }

        /// <summary>
        /// Sets sign-in status to SignedIn or Failed; on success it requires a sync, marks the
        /// account verified, schedules the sync and refreshes the invite model, and in both cases
        /// refreshes the toolbar.
        /// </summary>
        private static void AsyncVerifyConnectionCallback(bool verified)
        {
            log.Info("AsyncVerifyConnectionCallback: " + verified);
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;

            // A failed verification sets Failed rather than leaving the status unchanged,
            // so the toolbar refresh below can show it.
            addin.ServerConnection.SignInStatus = verified ? ServerConnection.SignedInFlag.SignedIn : ServerConnection.SignedInFlag.Failed;

            // Only a verified connection requests a sync.
            if (verified)
            {
                MasterConfiguration masterConfiguration = addin.MasterConfiguration; 
                masterConfiguration.SyncRequired = true;
                addin.ServerConnection.UserAccountVerified = true;
                PerformSyncIfRequired();

                if (addin.InviteOrTagCloudInfo != null)
                {
                    addin.InviteOrTagCloudInfo.RefreshModel();
                }
            }
            RefreshExplorerStatus();
        }

        /// <summary>
        /// Clears SyncRequired before starting a 1 s WinForms timer, so further calls before the
        /// tick schedule no second sync.
        /// </summary>
        private static void PerformSyncIfRequired()
        {
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            MasterConfiguration masterConfiguration = addin.MasterConfiguration;
            // A false flag leaves nothing to do.
            if (masterConfiguration.SyncRequired)
            {
                log.Info("SyncIsRequired");
                // Cleared at once, before the timer fires.
                masterConfiguration.SyncRequired = false;

                // A WinForms timer ticks on the thread that runs the message loop.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 1000;
                timer.Tick += PerformSync;
                timer.Start();
            }
        }

        /// <summary>
        /// Stops and unhooks the timer so the sync starts once; signed-in users get a full sync,
        /// others a SyncType.none run with true as the second argument.
        /// </summary>
        private static void PerformSync(object sender, EventArgs e)
        {
            log.Info("PerformSync");
            System.Windows.Forms.Timer timer = sender as System.Windows.Forms.Timer;
            // Stopped first so a slow sync cannot be started again by a later tick.
            timer.Stop();
            timer.Tick -= PerformSync;
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            // Sign-in state decides which sync type is requested.
            if (addin.SignedIn)
            {
                addin.SyncConfigModel.RunSync(SyncType.sync, false);
            }
            else
            {
                addin.SyncConfigModel.RunSync(SyncType.none, true);
            }
        }

        /// <summary>
        /// After a sync: refreshes explorer controls and status, the active explorer's tagger model
        /// and inspector status, and starts a pending category import; for a sync that did not fail
        /// and has types with CacheLocally false, tag colours are pushed and another SyncType.none
        /// run is started.
        /// </summary>
        void syncConfig_SyncComplete(object sender, SyncEventArgs e)
        {
            log.Info("syncConfig_SyncComplete entered");
            RefreshExplorerControls();
            RefreshExplorerStatus();
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            Outlook.Explorer explorer = addin.OutlookApp.ActiveExplorer();
            try
            {
                // The active explorer is released after the tagger model is refreshed.
                RefreshTaggerModel(explorer);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(explorer);
            }
            RefreshInspectorStatus();
            // Starts the category import only if the request file exists.
            CreateTagsFromUserCategoriesIfRequired();

            // Skipped when the sync failed, when types is null, or when CacheLocally is true.
            if (e.Status != Dorsaren.Domain.Config.SyncEventArgs.SyncCompletionStatus.error && e.types != null && !e.types.CacheLocally)
            {
                // A fresh Categories instance is used here rather than the shared static one.
                Categories c = new Categories();
                c.SyncTagColorsToDorsarenIfNeeded();
                // This run is started from the completion handler itself, so its completion enters
                // this handler again.
                addin.SyncConfigModel.RunSync(SyncType.none, true);
            }
        }

        /// <summary>
        /// Passes the explorer's tagger model to the toolbar.
        /// </summary>
        private void RefreshTaggerModel(Outlook.Explorer explorer)
        {
            SetToolbarTaggerModelIfNeeded(explorer);
        }

        /// <summary>
        /// Schedules the post-startup tasks once on a WinForms timer.
        /// </summary>
        private static void PostStartupTasksSchedule()
        {
            /* This displays the login form - needed as it takes some time for everything to complete */
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            // First tick after 7000 ms.
            timer.Interval = 7000; 
            timer.Tick += PostStartupTasksExecute;
            timer.Start();
        }

        /// <summary>
        /// Installs a WindowsFormsSynchronizationContext, stops and disposes the timer so the tasks
        /// run once, then runs client activation, connection check and update check in that order.
        /// </summary>
        private static void PostStartupTasksExecute(object sender, EventArgs e)
        {
            // Installed before the asynchronous services below are started.
            SynchronizationContext context = new WindowsFormsSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(context);
            log.Info("PostStartupTasksExecute");

            System.Windows.Forms.Timer timer = sender as System.Windows.Forms.Timer;
            // Stopped, unhooked and disposed before any task, so an exception in a task cannot
            // make it run again.
            timer.Stop();
            timer.Tick -= PostStartupTasksExecute;
            timer.Dispose();
            // Account activation runs before the connection check and update check.
            ActivateClient();
            VerifyConnection();
            CheckForSoftwareUpdate();

        }

        /// <summary>
        /// Starts an asynchronous update check; the result arrives in
        /// CheckForSoftwareUpdateCallback.
        /// </summary>
        private static void CheckForSoftwareUpdate()
        {
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;

            CheckForSoftwareUpdateService service = new CheckForSoftwareUpdateService();
            service.WebServices = addin.WebServices;
            service.AsyncCallback = CheckForSoftwareUpdateCallback;
            // Returns before the result arrives.
            service.CheckForUpdate();
        }

        /// <summary>
        /// Stores the result on the addin and updates the version status on the command bar.
        /// </summary>
        private static void CheckForSoftwareUpdateCallback(UpdateCheck updateCheck)
        {
            log.Info("CheckForSoftwareUpdateCallback: " + updateCheck.Verified);
            AddinModule addin = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            addin.UpdateCheck = updateCheck;
            addin.ExplorerCommandBarHandler.UpdateVersionStatus(updateCheck);
        }

        /// <summary>
        /// Delegates the account check at startup to TeamFeedAccountController.
        /// </summary>
        private static void ActivateClient()
        {
            TeamFeedAccountController client = new TeamFeedAccountController();
            // Runs from PostStartupTasksExecute, once per startup.
            client.CheckForAccountOnStartup();
        }

        private static void CreateTagsFromUserCategoriesIfRequired()
        {
             //one file per user is created presented the very first time they install after supporting upgrade to tags from category.
            //we need to detect this file and handle it.
            
            /**
             *  Experience has taught us that it doesn't matter how many checks we have to ensure the user
             * already import their categories or that the file used to store this status has indeed been 
             * created correctly; the user will end up reporting not being able to see the categories 
             * imported as Tags which is super important to them.
             * The following code works around that by polling for a file that is created by the installer
             * to trigger the import. If the file is there it means the import hasn't been done yet, the file
             * is deleted at the end of the import (regardless of success or failure) and a new file is 
             * created to statisfy other sporadic checks done on the product.
             * 
             */
            ApplicationConfiguration appConfiguration = ApplicationConfiguration.GetInstance();
            // The request file in the user data folder triggers the import; without it nothing
            // happens.
            if (File.Exists(Path.Combine(appConfiguration.UserDataLocation, "CategoriesImportRequest")))
            {

                // Errors while starting the import are logged, and the finally block still swaps
                // the marker files.
                try
                {
                    AddinModule addinModule = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
                    TagImporter importer = new TagImporter(addinModule.MasterConfiguration);
                    importer.ImportUserCategoriesAsTagsAsyncCompleted += importer_Completed;
                    // The import runs asynchronously; importer_Completed runs once it finishes.
                    importer.ImportUserCategoriesAsTagsAsync();
                }
                catch (Exception ex)
                {
                    log.Error("Categories import error", ex);
                }
                finally
                {
                    // The request file is deleted as soon as the import is started, not when it
                    // completes, so the import is requested only once.
                    File.Delete(Path.Combine(appConfiguration.UserDataLocation, "CategoriesImportRequest"));
                    //created this file to satisfy global condition that takes it into account if ever need it in the future.
                    File.Create(Path.Combine(appConfiguration.UserDataLocation, "CategoriesImported"));

                }
            }
        }
        /// <summary>
        /// After the import, resets the master configuration with its own user configuration and
        /// groups, then marks a sync as required and schedules it.
        /// </summary>
        private static void importer_Completed(object sender, EventArgs e)
        {
            AddinModule addinModule = (AddinExpress.MSO.ADXAddinModule.CurrentInstance) as AddinModule;
            // The current UserConfiguration and UserGroups are passed back in, so the reset keeps
            // them.
            addinModule.MasterConfiguration.Reset(addinModule.MasterConfiguration.UserConfiguration,
                                                  addinModule.MasterConfiguration.UserGroups);
            // require a sync to pick up the new categories
            addinModule.MasterConfiguration.SyncRequired = true;
            // Schedules the sync through the 1 s timer, which also clears the flag.
            PerformSyncIfRequired();
        }
    }
}
