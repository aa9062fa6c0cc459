using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.User;

namespace Dorsaren.Domain.Config
{
    /// <summary>
    /// Runs the user configuration and group tag sync either on a BackgroundWorker or inline, then
    /// merges the result into the master configuration and raises SyncCompleted.
    /// </summary>
    public class ConfigurationSynchronizer
    {
        public static int SERVER_VERSION = -1;

        #region Logging helper
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        public delegate void SyncCompletedHandler(object sender, SyncEventArgs e);

        public event SyncCompletedHandler SyncCompleted;

        private BackgroundWorker backgroundSync;
        private readonly MasterConfiguration masterConfiguration;

        private IGroupRepository groupRepository = new GroupRepository();
        private readonly IGroupTagsLocalCache groupTagsLocalCache = new GroupTagsLocalCache();
        private IUserConfigurationRepository userConfigurationRepository = new UserConfigurationRepository();

        /// <summary>
        /// Both repositories share the given web service proxy, and the group repository is wired
        /// to the local group tag cache before any sync can run.
        /// </summary>
        public ConfigurationSynchronizer(IWebServiceProxy webServices, MasterConfiguration masterConfiguration)
        {
            this.masterConfiguration = masterConfiguration;
            groupRepository.LocalCache = groupTagsLocalCache;
            groupRepository.WebServiceProxy = webServices;
            userConfigurationRepository.WebServiceProxy = webServices;
        }

        public IGroupRepository GroupRepository
        {
            get
            {
                return groupRepository;
            }
            set
            {
                groupRepository = value;
            }
        }

        public IUserConfigurationRepository UserConfigurationRepository
        {
            get
            {
                return userConfigurationRepository;
            }
            set
            {
                userConfigurationRepository = value;
            }
        }

        /// <summary>
        /// Run Synchronization in backgroundand send notification to OnSyncCompleted when done
        /// </summary>
        /// <param name="types"></param>
        public void RunSynchronizationAsynchronous(SyncTypes types)
        {
            log.Info("RunSynchronizationAsynchronous entered");

            // A running worker is only asked to cancel; its completion is then dropped by the
            // sender check in backgroundSync_DoSyncCompleted, because backgroundSync is replaced
            // below.
            if ((backgroundSync != null) && backgroundSync.IsBusy)
            {
                backgroundSync.CancelAsync();
            }

            // Installing a forms context on the calling thread makes RunWorkerCompleted, and so
            // the merge and SyncCompleted, run back on this thread rather than on a pool thread.
            WindowsFormsSynchronizationContext formsSynchronizationContext = new WindowsFormsSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(formsSynchronizationContext);

            backgroundSync = new BackgroundWorker();
            backgroundSync.WorkerReportsProgress = false;
            backgroundSync.WorkerSupportsCancellation = true;
            backgroundSync.DoWork += new DoWorkEventHandler(backgroundSync_DoSync);
            backgroundSync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundSync_DoSyncCompleted);
            backgroundSync.RunWorkerAsync(CreateSyncArguments(types, masterConfiguration));
        }

        /// <summary>
        /// Run Synchronization and return as and when done
        /// </summary>
        /// <param name="types"></param>
        public void RunSynchronizationSynchronous(SyncTypes types)
        {
            log.Info("RunSynchronizationSynchronous entered");
            if ((backgroundSync != null) && backgroundSync.IsBusy)
            {
                // The old worker's completion handler is detached before the field is cleared, so
                // its late completion is never merged or reported.
                var swap = backgroundSync;
                backgroundSync = null;
                swap.CancelAsync();
                swap.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(backgroundSync_DoSyncCompleted);
            }
            ConfigurationSynchronizationResult result = null;
            Exception occurredError = null;
            try
            {
                result = DoSync(CreateSyncArguments(types, masterConfiguration));
            }
            catch (Exception ex)
            {
                occurredError = ex;
            }
            // Errors from the inline sync go through the same completion path as the background
            // sync, so callers always get SyncCompleted rather than an exception.
            DoSyncCompleted(occurredError, result);
        }

        /// <summary>
        /// The worker gets serializer clones, so the sync never touches the live master objects;
        /// the live ETags are recorded here to tell later whether the server returned anything new.
        /// </summary>
        private static SyncArguments CreateSyncArguments(SyncTypes types, MasterConfiguration masterConfiguration)
        {
            masterConfiguration.PrepareForSync();
            UserGroups userGroups = masterConfiguration.UserGroups.CloneUsingSerializer();
            Configuration userConfiguration = masterConfiguration.UserConfiguration.CloneUsingSerializer();

            SyncArguments arguments
                = new SyncArguments(types, masterConfiguration, userConfiguration, userGroups);

            arguments.UserConfigurationEtag = masterConfiguration.UserConfiguration.ETag;
            foreach (UserGroup userGroup in masterConfiguration.UserGroups.Children)
            {
                // Keyed by group email address; the merge looks these up by EmailLink.Address, so
                // both must give the same string for each group.
                arguments.GroupETags[userGroup.Group.Email.Address] = userGroup.Group.GroupTags.CachedTags.ETag;
            }

            return arguments;
        }

        /// <summary>
        /// Event generator method called on even of background worker as part of "DoSyncAsynch"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundSync_DoSync(object sender, DoWorkEventArgs e)
        {
            log.Info("backgroundSync_DoSync entered: Start up thread");
            SyncArguments arguments = e.Argument as SyncArguments;
            ConfigurationSynchronizationResult result = DoSync(arguments);
            e.Result = result;
            // Do not do work with e.Result
            // This needs to be done by the owner thread (e.g. singleton instance's sync method) on which 
            // this call was made
            // Otherwise a BG thread is attempted to be written by the main thread which is undesirable
        }

        /// <summary>
        /// User configuration is synced before groups, and caching runs last so that it stores what
        /// both steps returned.
        /// </summary>
        private ConfigurationSynchronizationResult DoSync(SyncArguments arguments)
        {
            log.InfoFormat("DoSync: {0}; UserVersion:{1}", arguments.SyncTypes,
                arguments.UserConfiguration.LocalVersion);
            ConfigurationSynchronizationResult result
                = new ConfigurationSynchronizationResult(arguments);

            // if required get changes from the server and update the in memory (arguments) data
            // which will then be updated to the cache
            if (arguments.SyncTypes.SyncUserConfiguration)
            {
                SyncUserConfig(arguments, result);
            }
            if (arguments.SyncTypes.SyncGroups)
            {
                SyncUserGroups(arguments, result);
            }

            // and finally save the data to the cache
            if (arguments.SyncTypes.CacheLocally)
            {
                CacheSynchronizedData(result);

            }
            return result;
        }

        private void CacheSynchronizedData(ConfigurationSynchronizationResult result)
        {

            GroupRepository.CacheUserGroups(result.UserGroups, true);

            UserConfigurationRepository.CacheUserConfiguration(result.UserConfiguration);
        }

        private void SyncUserGroups(SyncArguments arguments, ConfigurationSynchronizationResult result)
        {
            result.UserGroups = GroupRepository.SyncUserGroups(arguments.SyncTypes, arguments.UserGroups);
            
            result.GroupsConflict = CheckForGroupSyncConflict(result.UserGroups);
        }

        private void SyncUserConfig(SyncArguments arguments, ConfigurationSynchronizationResult result)
        {
            result.UserConfiguration = UserConfigurationRepository.SyncUserConfiguration(
                                                    arguments.SyncTypes.userConfiguration,
                                                    arguments.UserConfiguration);
        }

        /// <summary>
        /// Event handler when worker has completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundSync_DoSyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Ignores completions from a worker that has since been replaced. A null field, as
                // after the inline path, lets the event through.
                if (backgroundSync != null && !object.ReferenceEquals(sender, backgroundSync))
                {
                    log.Info("DoSyncCompleted - Not current sync - Ignoring Event");
                    return;
                }
            }
            catch (Exception ex)
            {
                log.Error("Error marshalling DoSyncCompleted", ex);
                OnSyncCompleted(new SyncEventArgs(SyncEventArgs.SyncCompletionStatus.error));
                return;
            }

            log.Info("backgroundSync_DoSyncCompleted");
            // Cancelled runs raise no SyncCompleted at all.
            if (e.Cancelled)
            {
                return;
            }
            var error = e.Error;
            ConfigurationSynchronizationResult result = null;
            if (error == null)
            {
                result = e.Result as ConfigurationSynchronizationResult;
            }
            DoSyncCompleted(error, result);
        }

        /// <summary>
        /// Every path ends in exactly one OnSyncCompleted call, even when merging throws.
        /// </summary>
        private void DoSyncCompleted(Exception error, ConfigurationSynchronizationResult result)
        {
            try
            {
                // check system level problems
                log.Info("DoSyncCompleted entered");
                if (error != null)
                {
                    log.Error("DoSyncCompleted error", error);
                }
                if (error == null)
                {
                    // Success -- even if there is a conflict!
                    SyncEventArgs.SyncCompletionStatus status = SyncEventArgs.SyncCompletionStatus.success;
                    // These lines assume result holds both UserConfiguration and UserGroups. If a
                    // sync type is off, either can be null, and the exception ends in the error
                    // status below.
                    if (result.GroupsConflict)
                    {
                        status |= SyncEventArgs.SyncCompletionStatus.groupConflict;
                    }
                    if (result.UserConfiguration.Conflict)
                    {
                        status |= SyncEventArgs.SyncCompletionStatus.userConfigConflict;
                    }
                    if (SyncHadErrors(result))
                    {
                        // An error replaces the success and conflict bits instead of being
                        // combined with them.
                        status = SyncEventArgs.SyncCompletionStatus.error;
                    }

                    // save data we need for later update
                    SyncEventArgs e = new SyncEventArgs(status, result.Arguments.SyncTypes);
                    UpdateMasterConfiguration(result, e);

                    // log a decent log message
                    log.InfoFormat("DoSyncCompleted: {0}; Status:{1}; UserVersion:{2}", result.Arguments.SyncTypes, status, result.Arguments.UserConfiguration.LocalVersion);

                    // now update master tags tree using resultant in memory tag data    
                    OnSyncCompleted(e);
                }
                else
                {
                    OnSyncCompleted(new SyncEventArgs(SyncEventArgs.SyncCompletionStatus.error));
                }
            }
            catch (Exception x)     // defensive programming
            {
                log.Error("DoSyncCompleted - Unhandled error", x);
                OnSyncCompleted(new SyncEventArgs(SyncEventArgs.SyncCompletionStatus.error));
            }
        }

        /// <summary>
        /// A remote exception on the user configuration or on any one group marks the whole sync as
        /// failed.
        /// </summary>
        private static bool SyncHadErrors(ConfigurationSynchronizationResult result)
        {
            if (result.UserConfiguration.RemoteException)
            {
                return true;
            }
            foreach (UserGroup userGroup in result.UserGroups.Children)
            {
                if (userGroup.Group.GroupTags.CachedTags.RemoteException)
                {
                    return true;
                }
            }
            return false;
        }

        private static void UpdateMasterConfiguration(ConfigurationSynchronizationResult result, SyncEventArgs e)
        {
            // NOTE: There is potential data loss here!
            // However, since this is an infrequent and unlikely race condition we will not deal with it here 
            // e.g. user changes settings just as we are doing a "Save"
            // a more robust solution is to use the async background worker running on a thread that handles the owner events
            // e.g. the loop in OL07 that does the polling!
            if (!e.types.SyncGroups && !e.types.SyncUserConfiguration)
            {
                return;
            }
            result.MasterConfiguration.PrepareForSync();
            bool changed = false;
            // Merge with current user Configuration and Group
            Configuration currentUserConfiguration = result.MasterConfiguration.UserConfiguration;
            Configuration updatedUserConfiguration = currentUserConfiguration;
            // Both merges compare local versions against the clones taken at sync start. Only data
            // the user has not changed since then is replaced by the server result.
            bool userConfigurationUpdated = MergeWithLocalUserConfiguration(result, currentUserConfiguration, e);
            if (userConfigurationUpdated)
            {
                updatedUserConfiguration = result.UserConfiguration;
                changed = true;
            }

            UserGroups currentUserGroups = result.MasterConfiguration.UserGroups;
            UserGroups updatedGroups = currentUserGroups;
            bool groupsUpdated = MergeWithLocalGroups(result, currentUserGroups, e);
            if (groupsUpdated)
            {
                updatedGroups = result.UserGroups;
                changed = true;
            }

            if (changed)
            {
                // A single Reset replaces both parts together; any part that did not change is
                // passed back as its current object.
                result.MasterConfiguration.Reset(updatedUserConfiguration, updatedGroups);
            }
        }

        private static bool MergeWithLocalUserConfiguration(
            ConfigurationSynchronizationResult result, Configuration currentUserConfiguration, SyncEventArgs e)
        {
            bool userConfigurationUpdated = false;
            // The same reference means the repository returned the input clone, so the server sent
            // no new data; only flags and the ETag are carried over onto the live object.
            if (result.UserConfiguration == result.Arguments.UserConfiguration)
            {
                // Merging of only etags ...
                if (CurrentConfigurationSameAsAtSyncStart(result, currentUserConfiguration) &&
                    !result.UserConfiguration.Conflict &&
                    !result.UserConfiguration.RemoteException &&
                    !result.UserConfiguration.ETag.Equals(result.Arguments.UserConfigurationEtag))
                {
                    // reset flags indicating local modification only if this user configuration did not conflict
                    // and there is no exception and the etag has changed i.e. a server refresh did happen
                    currentUserConfiguration.LocallyModified = false;
                    currentUserConfiguration.AllTagsSettings.LocallyModified = false;
                    currentUserConfiguration.Tags.LocallyModified = false;
                    currentUserConfiguration.OtherPeoplesTags.LocallyModified = false;
                }

                currentUserConfiguration.Conflict = result.UserConfiguration.Conflict;
                currentUserConfiguration.RemoteException = result.UserConfiguration.RemoteException;


                // An ETag that did not change is not copied, and e carries only the ETags that did
                // change.
                if (!(result.UserConfiguration.ETag.Equals(result.Arguments.UserConfigurationEtag)))
                {
                    currentUserConfiguration.ETag = result.UserConfiguration.ETag;
                    e.UserConfigurationETag = result.UserConfiguration.ETag;
                }
            }
            else
            {
                // Merging of current with new cached user Configuration
                if (CurrentConfigurationSameAsAtSyncStart(result, currentUserConfiguration))
                {
                    userConfigurationUpdated = true;
                }
            }
            return userConfigurationUpdated;
        }

        /// <summary>
        /// All four local versions must match. A change to any one section keeps the local
        /// configuration.
        /// </summary>
        private static bool CurrentConfigurationSameAsAtSyncStart(ConfigurationSynchronizationResult result, Configuration currentUserConfiguration)
        {
            return
                    currentUserConfiguration.LocalVersion == result.Arguments.UserConfiguration.LocalVersion &&
                    currentUserConfiguration.AllTagsSettings.LocalVersion == result.Arguments.UserConfiguration.AllTagsSettings.LocalVersion &&
                    currentUserConfiguration.Tags.LocalVersion == result.Arguments.UserConfiguration.Tags.LocalVersion &&
                    currentUserConfiguration.OtherPeoplesTags.LocalVersion == result.Arguments.UserConfiguration.OtherPeoplesTags.LocalVersion;
        }
        private static bool MergeWithLocalGroups(ConfigurationSynchronizationResult result, UserGroups currentUserGroups, SyncEventArgs e)
        {
            bool groupsUpdated = false;
            // add or modify cached groups with those of the sync result
            if (!currentUserGroups.Children.Count.Equals(result.UserGroups.Children.Count))
            {
                groupsUpdated = true;
            }

            foreach (UserGroup newCachedUserGroup in result.UserGroups.Children)
            {
                // using the result email address search for the local user group info 
                CachedTags currentGroupTags = GetGroupTags(newCachedUserGroup.Group.EmailLink.Address, currentUserGroups);
                // the array in the original sync request
                CachedTags originalGroupTags = GetGroupTags(newCachedUserGroup.Group.EmailLink.Address, result.Arguments.UserGroups);
                // and the new result
                CachedTags newCachedTags = newCachedUserGroup.Group.GroupTags.CachedTags;
                // check if nothing got updated with the sync call
                if (originalGroupTags == newCachedTags)
                {
                    if (currentGroupTags.Tags.LocalVersion == originalGroupTags.Tags.LocalVersion &&
                        !newCachedTags.RemoteException && !newCachedTags.Conflict &&
                        !newCachedTags.ETag.Equals(result.Arguments.GroupETags[newCachedUserGroup.Group.EmailLink.Address]))
                    {
                        // update localy modified flag only if tags did not change -- it is a unsaved local change
                        // and there is no exception and/or conflict and 
                        // and the ETag changed -- it was a refresh
                        currentGroupTags.LocallyModified = false;
                    }
                    currentGroupTags.RemoteException = newCachedTags.RemoteException;
                    // but update the conflict flag regardless -- can set 'localyModified' to false above and still have a conflict perhaps
                    currentGroupTags.Conflict = newCachedTags.Conflict;
                    // only update the etag if it changes and does not indicate an exception
                    if (!newCachedTags.ETag.Equals(result.Arguments.GroupETags[newCachedUserGroup.Group.EmailLink.Address]))
                    {
                        currentGroupTags.ETag = newCachedTags.ETag;
                        e.GroupETags[newCachedUserGroup.Group.EmailLink.Address] = newCachedTags.ETag;
                    }
                    // The result group then points at the live tags object, so a later Reset with
                    // result.UserGroups keeps the local edits.
                    newCachedUserGroup.Group.GroupTags.CachedTags = currentGroupTags;
                }
                else if (currentGroupTags == null || currentGroupTags.Tags.LocalVersion == originalGroupTags.Tags.LocalVersion)
                {
                    // one of the conditions is true
                    // list of groups has changed, or tag version has changed and sync request got an update
                    // force a full refresh of the group tags
                    groupsUpdated = true;
                }
                else
                {
                    // The user edited these tags during the sync, so the local tags replace the
                    // server copy.
                    newCachedUserGroup.Group.GroupTags.CachedTags = currentGroupTags;
                }
            }
            return groupsUpdated;
        }

        /// <summary>
        /// The comparison is exact and case sensitive; returns null when no group has this address.
        /// </summary>
        private static CachedTags GetGroupTags(string groupEmail, UserGroups groups)
        {
            foreach (UserGroup userGroup in groups.Children)
            {
                if (userGroup.Group.EmailLink.Address.Equals(groupEmail))
                {
                    return userGroup.Group.GroupTags.CachedTags;
                }
            }
            return null;
        }

        /// <summary>
        /// Compute sync conflicts and notify main thread
        /// </summary>
        /// <param name="userGroups"></param>
        private static bool CheckForGroupSyncConflict(UserGroups userGroups)
        {
            bool groupsConflict = false;
            foreach (UserGroup userGroup in userGroups.Children)
            {
                if (userGroup.Group.GroupTags.CachedTags.Conflict)
                {
                    groupsConflict = true;
                    break;
                }
            }
            return groupsConflict;
        }

        private void OnSyncCompleted(SyncEventArgs e)
        {
            try
            {
                if (SyncCompleted != null)
                {
                    SyncCompleted(this, e);
                }
            }
            catch (Exception ex)
            {
                log.Error("Error notifying sync completion", ex);
            }
        }

        /// <summary>
        /// Detaches the completion handler, so a cancelled background run never raises
        /// SyncCompleted.
        /// </summary>
        public void Cancel()
        {
            if (backgroundSync != null)
            {
                backgroundSync.CancelAsync();
                backgroundSync.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(backgroundSync_DoSyncCompleted);
                backgroundSync = null;
            }
        }
    }
}
