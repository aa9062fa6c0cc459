/*
 * Mutes or unmutes an Outlook conversation. Run starts a conversation search and subscribes one
 * handler, chosen by the unMute flag. When results arrive, ProcessResults tags or untags each
 * qualifying local item, collects their entry IDs and moves them to the mute folder or the Inbox.
 * The mute folder comes from configuration if it can be opened; otherwise a muted child folder is
 * found or created under an Archive folder, else under the Inbox, else the Junk folder is used,
 * and the choice is saved to configuration. MuteThis tags and moves a single item without a
 * search.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using log4net;
using Dorsaren.Domain.Search;
using Dorsaren.Forms;
using Dorsaren.Inf;
using Dorsaren.Model.Search;
using Dorsaren.Properties;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Domain.ConversationTagging
{
    public class MuteConversationRunner
    {
        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // Tag applied to items moved to the muted messages folder.
        private static readonly Tag muteTag = new Tag("Muted");
        /// <summary>
        /// Set by Run; ProcessResults reads it for cancellation, progress text and the final
        /// Finished call.
        /// </summary>
        private IProgressCallback progressCallback;
        private readonly string conversationID;
        private readonly bool unMute;
        /// <summary>
        /// Entry ID of the item the user acted on; it is tagged and moved even if the search does
        /// not return it.
        /// </summary>
        private readonly string selectedItemID;

        /// <summary>
        /// Name of the child folder looked up or created under the Archive folder or Inbox. It is
        /// public, static and writable, so it can be changed at run time.
        /// </summary>
        public static string DefaultMuteMessageFolderName = Resources.DefaultMutedMessagesFolderName;

        public MuteConversationRunner(string conversationID, bool unMute, string selectedItemID)
        {
            this.conversationID = conversationID;
            this.unMute = unMute;
            this.selectedItemID = selectedItemID;
        }

        /// <summary>
        /// Exactly one of the two result handlers is attached, so each refresh either mutes or
        /// unmutes, never both.
        /// </summary>
        public void Run(IProgressCallback callback)
        {
            var conversationMomento = new SearchConversationMomento(conversationID);
            if (unMute)
            {
                conversationMomento.RefreshResults += ResultsRefresh_UnMute;
            }
            else
            {
                conversationMomento.RefreshResults += ResultsRefresh_Mute;
            }
            conversationMomento.Run();
            progressCallback = callback;
        }

        private void ResultsRefresh_Mute(SearchModelResultsRefreshEventArgs e)
        {
            ProcessResults(e, false);
        }

        private void ResultsRefresh_UnMute(SearchModelResultsRefreshEventArgs e)
        {
            ProcessResults(e, true);
        }

        /// <summary>
        /// The UnMute parameter, not the field, drives this pass. Each result is skipped if its
        /// location contains the Sent Items name or if it is not local. When unmuting, a result is
        /// also skipped if it is not in the mute folder. Every remaining item is retagged and
        /// saved, and its entry ID is collected for one bulk move at the end.
        /// </summary>
        private void ProcessResults(
            SearchModelResultsRefreshEventArgs e,
            bool UnMute)
        {
            progressCallback.Message = string.Format(
                    "Found {0} items. Processing..",
                    e.Results.Count);

            object item = null;
            List<string> entryIDs = new List<string>();
            // The test below is a substring match on the location, so any location that contains
            // this name is skipped.
            string sentItemsFolderName = Utils.GetDefaultFolderName(
                AddinExpress.MSO.ADXOlDefaultFolders.olFolderSentMail);
            // This goes through GetOrCreateMuteFolder, so even an unmute pass can create the mute
            // folder and write it to configuration.
            string muteFolderName = GetMuteFolderName();
            bool selectedItemWasSearchResult = false;

            foreach (SearchItem searchItem in e.Results)
            {
                // Checked before each item. Returning here skips the move and the Finished call
                // below, so items already retagged stay where they are.
                if (progressCallback.IsCancelled)
                {
                    log.Info("Mute conversation cancelled");
                    return;
                }
                try
                {
                    if (searchItem.Location.Contains(sentItemsFolderName))
                    {
                        continue; // skip Sent Items
                    }
                    if (searchItem.IsLocal)
                    {
                        item = SearchHandler.LoadLocalItemFromUrl(searchItem.ItemURL);

                        // Only the folder name is compared. An item in any other folder with the
                        // same name as the mute folder also passes.
                        if (UnMute && GetCurrentFolderName(item) != muteFolderName)
                        {
                            continue; // for unmute, we can only unmute stuff from the mute folder
                        }
                    }
                    else
                    {
                        continue; // for now, skip non-local emails.
                    }
                    // Read late-bound and may be null or empty; such IDs are stripped out before
                    // the move.
                    string itemID = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryId");
                    if (!string.IsNullOrEmpty(itemID) && itemID == selectedItemID)
                    {
                        selectedItemWasSearchResult = true;
                    }

                    // The tag change is saved on the item before any move, so it persists even if
                    // the move later fails.
                    SetOrRemoveMuteTag(UnMute, item);

                    entryIDs.Add(itemID);
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(item);
                }
            }
            // we need to include the selected message even if it didn't come back from conversation search
            // (muting an uncategorized message in a Conversation.)
            if (!selectedItemWasSearchResult)
            {
                object selectedItem = null;
                try
                {
                    // If the ID does not resolve to an item, nothing is tagged or added for it.
                    selectedItem = Utils.GetItemFromEntryID(selectedItemID);
                    if (selectedItem != null)
                    {
                        SetOrRemoveMuteTag(UnMute, selectedItem);
                        entryIDs.Add(selectedItemID);
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(selectedItem);                    
                }
            }
            // Removes null or empty IDs collected above, so MoveItems gets only usable entry IDs.
            entryIDs.RemoveAll(string.IsNullOrEmpty);
            Outlook.MAPIFolder toFolder = null;
            try
            {
                // Then we open the folder we're moving these messages to - different depending on muting or unmuting
                toFolder = UnMute ? GetUnMuteFolder() : GetOrCreateMuteFolder();
                // Same flags, tag and fresh tag cache as in MuteThis. DoNotCloseItemBeforeMove is
                // passed alongside MoveTo for this bulk move.
                Utils.MoveItems(toFolder, entryIDs, progressCallback,
                    TagActions.Actions.MoveTo | TagActions.Actions.DoNotCloseItemBeforeMove, muteTag,
                    new TagActionTagCache());
            }
            finally
            {
                // this is important; the form won't close otherwise.
                progressCallback.Finished(false);
                // Released after Finished has been called, even when the folder lookup or the move
                // throws.
                Utils.ReleaseCOMIfNotNull(toFolder);
            }
        }

        private void SetOrRemoveMuteTag(bool removeMuteTag, object item)
        {
            if (removeMuteTag)
            {
                RemoveMuteTag(item);
            }
            else
            {
                AssignMuteTag(item);
            }
        }

        /// <summary>
        /// Mutes the given outlook item without doing a search.
        /// </summary>
        /// <param name="item"></param>
        public static void MuteThis(object item)
        {
            // The tag is assigned and saved before the folder is looked up. If no folder is found,
            // the item stays tagged but is not moved.
            AssignMuteTag(item);
            Outlook.MAPIFolder toFolder = GetOrCreateMuteFolder();
            try
            {
                if (toFolder == null)
                {
                    log.Error("Couldn't get destination folder to move muted conversation to");
                    return;
                }
                string itemID = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryId");
                // No progress form is used here, so a headless callback takes the progress
                // updates.
                Utils.MoveItems(toFolder, new List<string> {itemID}, new HeadlessProgressCallback(),
                    TagActions.Actions.MoveTo | TagActions.Actions.DoNotCloseItemBeforeMove, muteTag,
                    new TagActionTagCache());
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(toFolder);
            }
        }

        /// <summary>
        /// Resolves the mute folder only to read its name; the folder object is released before
        /// returning.
        /// </summary>
        private static string GetMuteFolderName()
        {
            Outlook.MAPIFolder toFolder = null;
            try
            {
                toFolder = GetOrCreateMuteFolder();
                return toFolder.Name;
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(toFolder);
            }
        }

        /// <summary>
        /// Fallback order: the configured folder, then a muted child of the first folder named
        /// Archive, then a muted child of the default Inbox, then the Junk folder itself. For
        /// example, with nothing configured and no Archive folder, a muted folder is created under
        /// the Inbox. The caller owns the returned COM object.
        /// </summary>
        private static Outlook.MAPIFolder GetOrCreateMuteFolder()
        {
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            Outlook.MAPIFolder muteFolder = null;
            // If user has already configured a Muted messages folder, we want to attempt to use that first.
            if (!currentInstance.Configuration.MutedMessagesFolder.IsEmpty())
            {
                // A configured folder that can no longer be opened falls through to the defaults
                // below.
                muteFolder = GetMuteFolderFromConfig(currentInstance);
                if (muteFolder != null)
                {
                    return muteFolder;
                }
            }
            // If user hasn't configured a muted messages folder yet
            // Attempt to use/create the default folder
            // First look for archive folder
            muteFolder = GetOrCreateChildMutedFolder(Utils.FindFirstFolder("Archive"));
            if (muteFolder == null)
            {
                muteFolder = GetOrCreateChildMutedFolder((Outlook.MAPIFolder)Utils.GetDefaultFolder(currentInstance.OutlookApp,
                                                                                   AddinExpress.MSO.ADXOlDefaultFolders.olFolderInbox));
                // Junk is used as is, not as a parent for a new child folder.
                if (muteFolder == null)
                    muteFolder = (Outlook.MAPIFolder)Utils.GetDefaultFolder(currentInstance.OutlookApp,
                                                                       AddinExpress.MSO.ADXOlDefaultFolders.olFolderJunk);
            }

            // Save info about the muted folder for future
            OutlookFolderInfo newInfo = new OutlookFolderInfo(muteFolder.StoreID, muteFolder.EntryID, muteFolder.Name);
            // Reached only when the configured folder was unusable or absent; storing it lets
            // later calls take the configured path first.
            currentInstance.Configuration.MutedMessagesFolder = newInfo;
            return muteFolder;
        }

        /// <summary>
        /// Returns null for a null parent. Otherwise it returns the first child named
        /// DefaultMuteMessageFolderName, creating one if none exists. Missing.Value leaves the
        /// optional folder type argument unset.
        /// </summary>
        private static Outlook.MAPIFolder GetOrCreateChildMutedFolder(Outlook.MAPIFolder parent)
        {
            if (parent == null)
                return null;

            Outlook.MAPIFolder mutedFolder = null;
            mutedFolder = Utils.FindFirstChildFolder(parent, DefaultMuteMessageFolderName);
            if (mutedFolder == null)
            {
                mutedFolder = parent.Folders.Add(DefaultMuteMessageFolderName, System.Reflection.Missing.Value);
            }
            return mutedFolder;
        }

        /// <summary>
        /// Retrieves the mute folder using the information in the config -- may still return null
        /// if folder's been deleted, moved to another store, etc.
        /// </summary>
        /// <param name="addinModule"></param>
        /// <returns></returns>
        private static Outlook.MAPIFolder GetMuteFolderFromConfig(AddinModule addinModule)
        {
            // Only the session is released here; the returned folder belongs to the caller.
            Outlook.NameSpace session = null;
            Outlook.MAPIFolder muteFolder = null;
            try
            {
                session = addinModule.OutlookApp.Session;
                OutlookFolderInfo muteFolderInfo = addinModule.Configuration.MutedMessagesFolder;
                try
                {
                    // Try to get the folder by the configured Store ID and Entry ID
                    muteFolder = session.Session.GetFolderFromID(muteFolderInfo.EntryID, muteFolderInfo.StoreID);
                }
                    // if that fails, try to find it by name.....(If the user has moved the folder, or the folder gets
                    // restored from backup, this may be different. We don't want to gloss over this issue, because
                    // things like folder rules etc. now have incorrect entryid info
                catch (COMException)
                {
                    // With no stored name there is no fallback, and null is returned.
                    if (!string.IsNullOrEmpty(muteFolderInfo.Name))
                    {
                        log.Info("Couldn't get Muted messages folder using StoreID and EntryID. Trying to find by name");
                        // Takes the first folder with that name found anywhere, which may not be
                        // the original one.
                        Outlook.MAPIFolder muteFolderByName = Utils.FindFirstFolder(muteFolderInfo.Name);
                        muteFolder = muteFolderByName;
                        if (muteFolderByName != null)
                        {
                            log.Info("Found folder by name. Restoring EntryID and StoreID in Configuration. Folder: " 
                                + muteFolderByName.Name);
                            // Updates the stored IDs in place, so the next lookup by ID can
                            // succeed without the name search.
                            addinModule.Configuration.MutedMessagesFolder.EntryID = muteFolderByName.EntryID;
                            addinModule.Configuration.MutedMessagesFolder.StoreID = muteFolderByName.StoreID;
                            addinModule.Configuration.MutedMessagesFolder.Name = muteFolderByName.Name;
                        }
                    }
                }
                // Null if both the ID and name lookups failed. Exceptions other than COMException
                // are not caught here.
                return muteFolder;
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(session);
            }
        }

        /// <summary>
        /// Gets the inbox. The Inbox is considered the destination folder for un-muting items,
        /// since muted items are still visible and in the Inbox of the user's message store.
        /// </summary>
        /// <returns></returns>
        private static Outlook.MAPIFolder GetUnMuteFolder()
        {
            // Unmuted items always go to the default Inbox, whatever folder they were in before
            // muting.
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            Outlook.MAPIFolder unMuteDestinationFolder = (Outlook.MAPIFolder)Utils.GetDefaultFolder(currentInstance.OutlookApp,
                AddinExpress.MSO.ADXOlDefaultFolders.olFolderInbox);
            return unMuteDestinationFolder;
        }

        /// <summary>
        /// On first use, registers the tag in the personal tag list and marks its settings entry
        /// private. It then adds the tag to the item and saves it.
        /// </summary>
        private static void AssignMuteTag(object item)
        {
            AddinModule currentInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (!currentInstance.PersonalTags.Contains(muteTag))
            {
                currentInstance.PersonalTags.Add(muteTag);
                currentInstance.Configuration.AllTagsSettings[muteTag.Name].IsPrivate = true;
            }
            Tags.AddTagsToItem(item, muteTag.ToString());
            Utils.SaveItem(item, false);
        }

        private static void RemoveMuteTag(object item)
        {
            // Only the item loses the tag; it stays in the personal tag list and configuration.
            Tags.RemoveTagsFromItem(item, muteTag.ToString());
            Utils.SaveItem(item, false);
        }

        /// <summary>
        /// Reads the Parent property late-bound and returns its name, or an empty string when there
        /// is no parent. The parent folder is always released.
        /// </summary>
        private string GetCurrentFolderName(object item)
        {
            string folderName = string.Empty;
            Outlook.MAPIFolder parentFolder = null;
            try
            {
                parentFolder = (Outlook.MAPIFolder)Utils.OLLateBoundPropertyGetHelper(item, "Parent");
                if (parentFolder != null)
                {
                    folderName = parentFolder.Name;
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(parentFolder);
            }
            return folderName;
        }
    }
}
