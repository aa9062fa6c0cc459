/*
 * Supplies the user's groups and each group's tags by combining a web service, a local XML file of
 * groups and a per-group tag cache keyed by group email address. Loads prefer the server when
 * signed in, then fall back to the file, then to an empty UserGroups. SyncUserGroups walks the
 * remote group list and downloads, uploads or keeps local tags for each group according to its
 * SyncType. Conflicts and server failures are recorded on the CachedTags instead of being thrown.
 * Create, update and delete calls run one group at a time and report a status per group through a
 * callback once all have run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using log4net;
using Dorsaren.Domain.Config;
using Dorsaren.Inf;

namespace Dorsaren.Domain.Group
{
    public class GroupRepository : IGroupRepository
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static readonly string CachedUserGroupsFileName = "UserGroups.xml";

        private CreateOrUpdateGroupCallbackHandler createOrUpdateGroupCallback;
        private DeleteGroupCallbackHandler deleteGroupCallback;

        private IWebServiceProxy webServiceProxy;
        private IGroupTagsLocalCache localCache;

        public IWebServiceProxy WebServiceProxy
        {
            get { return webServiceProxy; }
            set { webServiceProxy = value; }
        }

        public IGroupTagsLocalCache LocalCache
        {
            get { return localCache; }
            set { localCache = value; }
        }

        public CreateOrUpdateGroupCallbackHandler CreateOrUpdateGroupCallback
        {
            get { return createOrUpdateGroupCallback; }
            set { createOrUpdateGroupCallback = value; }
        }

        /// <summary>
        /// With loadGroupTags set, each group's tags are replaced by the local cache's entry for
        /// its email address; no tags are fetched from the server here.
        /// </summary>
        public UserGroups GetCachedUserGroups(bool cacheOnly, bool loadGroupTags)
        {
            var groups = GetUserGroupsFromServerOrCache(cacheOnly);
            if (!loadGroupTags)
            {
                return groups;
            }

            CachedTags cachedTags;
            foreach (var group in groups.Children)
            {
                cachedTags = LocalCache.GetCachedTags(group.Group.EmailLink.Address);
                group.Group.GroupTags.CachedTags = cachedTags;
            }

            return groups;
        }

        private UserGroups GetUserGroupsFromServerOrCache(bool cacheOnly)
        {
            UserGroups groups = null;
            if (!cacheOnly)
            {
                // Any server error is logged and treated like no result, so the file cache is used
                // instead.
                try
                {
                    if (WebServiceProxy != null && WebServiceProxy.SignedIn)
                    {
                        groups = WebServiceProxy.LoadUserGroups();
                    }
                } catch (Exception ex)
                {
                    log.Error("Error loading user groups from server - defaulting to cached user groups", ex);
                }
            }

            // Reached when cacheOnly is set, when not signed in, or when the server call failed or
            // returned null.
            if (groups == null)
            {
                groups = GetCachedUserGroups();
            }

            if (groups == null)
            {
                groups = new UserGroups();
            }

            return groups;
        }

        /// <summary>
        /// Returns null when no file exists, which lets the caller fall back to an empty
        /// UserGroups. A malformed file is not caught here.
        /// </summary>
        private UserGroups GetCachedUserGroups()
        {
            var filePath = CachedUserGroupsFilePath;
            if (!File.Exists(filePath))
            {
                return null;
            }

            UserGroups groups;
            using (var input = File.OpenText(filePath))
            {
                var serializer = new UserGroupsXmlSerializer();
                groups = serializer.ReadXml(input);
            }

            return groups;
        }

        private string CachedUserGroupsFilePath
        {
            get
            {
                var filePath = ApplicationConfiguration.GetInstance().UserDataLocation ;
                return Path.Combine(filePath, CachedUserGroupsFileName);
            }
        }

        public DeleteGroupCallbackHandler DeleteGroupCallback
        {
            get { return deleteGroupCallback; }
            set { deleteGroupCallback = value; }
        }

        public void CacheUserGroups(UserGroups userGroups, bool cacheTags)
        {
            // File.CreateText overwrites any earlier cache file.
            using (TextWriter writer = File.CreateText(CachedUserGroupsFilePath))
            {
                var serializer = new UserGroupsXmlSerializer();
                serializer.WriteXml(writer, userGroups);
            }

            if (cacheTags)
            {
                CacheGroupTags(userGroups);
            }
        }

        public void CacheGroupTags(UserGroups userGroups)
        {
            CachedTags cachedTags;
            foreach (var child in userGroups.Children)
            {
                var group = child.Group;
                cachedTags = group.GroupTags.CachedTags;
                // Stores each group's tags, entity tag and modified flag in the tag cache under
                // the group's email address.
                LocalCache.CacheTags(group.EmailLink.Address, cachedTags.ETag, cachedTags.Tags, cachedTags.LocallyModified);
            }
        }
        
        public UserGroups SyncUserGroups(SyncTypes syncTypes, UserGroups localUserGroups)
        {
            // This shortcut uses only the default groups' sync type; the per-group types are
            // consulted further down.
            var noLocalGroupUpdates = !HaveGroupTagModifications(localUserGroups);
            if ((syncTypes.defaultGroupsType & SyncType.uploadOnly) != 0 && noLocalGroupUpdates)
            {
                // Skip sync if there are no local group changes
                return localUserGroups;
            }

            // The groups returned here, not localUserGroups, form the result. A local group
            // missing from this list is dropped, and a remote group with no local entry gets an
            // empty CachedTags.
            var remoteUserGroups = GetUserGroupsFromServerOrCache(false);
            foreach (var child in remoteUserGroups.Children)
            {
                var group = child.Group;
                var local = GetLocalGroupTags(group.EmailLink.Address, localUserGroups);
                var syncType = syncTypes.GetGroupSyncType(group.EmailLink.Address);
                var synced = SyncGroupTags(syncType, group.EmailLink.Address, local);
                group.GroupTags.CachedTags = synced;
            }

            return remoteUserGroups;
        }

        private static bool HaveGroupTagModifications(UserGroups groups)
        {
            foreach (var child in groups.Children)
            {
                if (child.Group.GroupTags.CachedTags.LocallyModified)
                {
                    return true;
                }
            }

            return false;
        }

        private static CachedTags GetLocalGroupTags(String groupEmail, UserGroups groups)
        {
            foreach (var child in groups.Children)
            {
                if (child.Group.EmailLink.Address.Equals(groupEmail))
                {
                    return child.Group.GroupTags.CachedTags;
                }
            }

            // If we get to here, no matching group was found
            return new CachedTags();
        }

        private CachedTags SyncGroupTags(SyncType syncType, string groupEmail, CachedTags local)
        {
            // Without a signed-in proxy, or with SyncType.none, local tags come back unchanged,
            // keeping any earlier Conflict and RemoteException flags.
            var signedIn = WebServiceProxy != null && WebServiceProxy.SignedIn;
            if (!signedIn || syncType == SyncType.none)
            {
                return local;
            }

            // The flags are reset before each attempt so that they describe only this sync.
            local.Conflict = false;
            local.RemoteException = false;

            // Unmodified tags are downloaded, and so are any tags when remote wins. The download
            // is unconditional only when local changes are being overwritten.
            if (!local.LocallyModified || syncType == SyncType.useRemote)
            {
                if ((syncType & SyncType.uploadOnly) != 0)
                {
                    // upload only, don't need to download
                    return local;
                }

                return LoadGroupTagsFromServer(groupEmail, local, local.LocallyModified);
            }

            // Locally modified tags are uploaded unless the type is download-only. With useLocal,
            // the save ignores the stored entity tag.
            if ((syncType & SyncType.downloadOnly) != 0)
            {
                // download only, don't need to upload
                return local;
            }

            return SaveGroupTagsToServer(groupEmail, local, syncType == SyncType.useLocal);
        }

        private CachedTags LoadGroupTagsFromServer(string groupEmail, CachedTags local, bool unconditional)
        {
            var failed = false;
            CachedTags remote = null;
            try
            {
                // Passing EntityTag.Empty asks for the tags regardless of version. Otherwise the
                // local entity tag is sent, so the server can report that nothing changed.
                remote = WebServiceProxy.LoadGroupTags(groupEmail, unconditional ? EntityTag.Empty : local.ETag);
            }
            catch (Exception ex)
            {
                log.Error("Error loading group tags from server - defaulting to cached tags: " + groupEmail, ex);
                failed = true;
            }

            if (remote != null)
            {
                // An unchanged entity tag means the local copy is current, so local is kept along
                // with its modified state.
                if (unconditional || !remote.ETag.Equals(local.ETag))
                {
                    return remote;
                }
            }

            // Either server load generated an exception (remote == null)
            // or remote tags are the same as local tags (not modified)
            if (failed)
            {
                local.RemoteException = true;
            }
            return local;
        }

        private CachedTags SaveGroupTagsToServer(string groupEmail, CachedTags local, bool unconditional)
        {
            // sanity check
            if (!local.LocallyModified)
            {
                return local;
            }

            var failed = false;
            EntityTag entityTag = null;
            try
            {
                // A null entity tag asks for an unconditional save; otherwise the save is tied to
                // the version last seen.
                entityTag = WebServiceProxy.SaveGroupTags(groupEmail, unconditional ? null : local.ETag, local.Tags);
            } catch (Exception ex)
            {
                log.Error("Error saving group tags to server: " + groupEmail, ex);
                failed = true;
            }
            
            // A null result without an exception is treated like a failure.
            if (entityTag == null || failed)
            {
                local.RemoteException = true;
                return local;
            }

            // An empty entity tag is taken as the server refusing the save because the version
            // differed. The tags are marked Conflict and left unchanged.
            if (entityTag.Equals(EntityTag.Empty))
            {
                local.Conflict = true;
                return local;
            }

            // Only the entity tag is updated; LocallyModified keeps its value here.
            local.ETag = entityTag;
            return local;
        }

        public delegate void CreateOrUpdateGroupCallbackHandler(Dictionary<Group, GroupRepositoryStatus> responses);
        
        public void CreateOrUpdateGroups(List<Group> groups, bool createMode)
        {
            var results = new Dictionary<Group, GroupRepositoryStatus>();
            HttpStatusCode statusCode;

            foreach (Group nextGroup in groups)
            {
                try
                {
                    // An exception counts as InternalServerError and so reports serverError.
                    statusCode = webServiceProxy.CreateOrUpdateGroup(nextGroup, createMode);                    
                } catch (Exception e)
                {
                    log.Error("Error creating group", e);
                    statusCode = HttpStatusCode.InternalServerError;
                }

                // Statuses are collected only when a callback is set; otherwise the calls still
                // run but nothing is reported.
                if (createOrUpdateGroupCallback != null)
                {
                    GroupRepositoryStatus status;
                    switch (statusCode)
                    {
                        case HttpStatusCode.OK:
                        case HttpStatusCode.Created:
                        case HttpStatusCode.NoContent:
                            status = GroupRepositoryStatus.success;
                            break;
                        case HttpStatusCode.NotFound:
                            status = GroupRepositoryStatus.groupNotFound; // not really applicable to create
                            break;
                        case HttpStatusCode.Forbidden:
                            status = GroupRepositoryStatus.authError;
                            break;
                        case HttpStatusCode.Conflict:
                        case HttpStatusCode.PreconditionFailed:
                            status = GroupRepositoryStatus.groupNameNotUnique;
                            break;
                        default:
                            status = GroupRepositoryStatus.serverError;
                            break;
                    }

                    // A group listed twice keeps the status of its last call.
                    if (results.ContainsKey(nextGroup))
                    {
                        results[nextGroup] = status;
                    }
                    else
                    {
                        results.Add(nextGroup, status);
                    }
                }
            }

            if (createOrUpdateGroupCallback != null)
            {
                createOrUpdateGroupCallback(results);
            }
        }

        public delegate void DeleteGroupCallbackHandler(Dictionary<Group, GroupRepositoryStatus> responses);
        
        public void DeleteGroups(List<Group> groups)
        {
            var results = new Dictionary<Group, GroupRepositoryStatus>();
            HttpStatusCode statusCode;
            foreach (var nextGroup in groups)
            {
                try
                {
                    statusCode = webServiceProxy.DeleteGroup(nextGroup);
                } catch (Exception e)
                {
                    log.Error("Error deleting group", e);
                    statusCode = HttpStatusCode.InternalServerError;
                }

                // Only NoContent counts as success and only Forbidden as authError. Every other
                // code, including OK, reports serverError.
                GroupRepositoryStatus status = GroupRepositoryStatus.serverError;
                switch (statusCode)
                {
                    case HttpStatusCode.NoContent:
                        status = GroupRepositoryStatus.success;
                        break;
                    case HttpStatusCode.Forbidden:
                        status = GroupRepositoryStatus.authError;
                        break;
                }

                // A group listed twice keeps the status of its first call.
                if (!results.ContainsKey(nextGroup))
                {
                    results.Add(nextGroup, status);
                }
            }

            // Called once with all statuses after the loop has finished.
            if (DeleteGroupCallback != null)
            {
                DeleteGroupCallback(results);
            }
        }
    }
}
