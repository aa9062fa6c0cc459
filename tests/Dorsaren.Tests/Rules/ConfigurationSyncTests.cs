/*
 * Checks how ConfigurationSynchronizer merges a sync's answer into a MasterConfiguration. Each
 * theory row builds a personal configuration (ETag e1, tag "mine") and one group "Team" whose
 * cached tags have ETag g1 and tag "mine". Fake is plugged in as both repositories, and a
 * synchronous sync of either side is run. The test then checks the status from SyncCompleted,
 * which tag remains, the LocallyModified flag and the new ETag. The fake's callbacks run inside
 * the sync, so setting LocallyModified from them acts as an edit made while the sync was in
 * flight.
 */
using System;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.User;
using Dorsaren.Inf;
using Xunit;
using Status = Dorsaren.Domain.Config.SyncEventArgs.SyncCompletionStatus;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// ConfigurationSynchronizer merging a sync's result into the live configuration, for the personal configuration
    /// and for a group's tags: what the server sent replaces the local copy only where nothing changed locally during
    /// the sync; a save's new ETag clears the local changes unless there were more meanwhile; a conflict or a failure
    /// keeps the local copy and is reported. The repositories are doubles answering as the server's would.
    /// </summary>
    public class ConfigurationSyncTests
    {
        /// <summary>
        /// Newer: the server sends its own copy with a new ETag and the tag "server". Saved: the
        /// local copy comes back with a new ETag, as after an upload. Conflict and Failed: the
        /// local copy comes back with that flag set.
        /// </summary>
        public enum Answer { Newer, Saved, Conflict, Failed }

        /// <summary>
        /// Columns are: group or personal, the answer, edited during the sync, the tag name
        /// expected in the live tags, the expected LocallyModified, and the expected status. For
        /// example (false, Newer, true) keeps "mine" and stays modified: an edit made during the
        /// sync wins over the server's copy. A conflict is success combined with a conflict flag
        /// for its side, while a failure reports error alone.
        /// </summary>
        [Theory]
        [InlineData(false, Answer.Newer, false, "server", false, Status.success)]
        [InlineData(false, Answer.Newer, true, "mine", true, Status.success)]
        [InlineData(false, Answer.Saved, false, "mine", false, Status.success)]
        [InlineData(false, Answer.Saved, true, "mine", true, Status.success)]
        [InlineData(false, Answer.Conflict, false, "mine", true, Status.success | Status.userConfigConflict)]
        [InlineData(false, Answer.Failed, false, "mine", true, Status.error)]
        [InlineData(true, Answer.Newer, false, "server", false, Status.success)]
        [InlineData(true, Answer.Newer, true, "mine", true, Status.success)]
        [InlineData(true, Answer.Saved, false, "mine", false, Status.success)]
        [InlineData(true, Answer.Conflict, false, "mine", true, Status.success | Status.groupConflict)]
        [InlineData(true, Answer.Failed, false, "mine", true, Status.error)]
        public void SyncResultIsMergedIntoTheLiveConfiguration(bool group, Answer answer, bool changedMeanwhile, string kept, bool stillModified, Status status)
        {
            Configuration config = new Configuration { ETag = new EntityTag("e1") };
            config.Tags.Add(new Tag("mine"));
            UserGroups groups = new UserGroups();
            groups.Children.Add(Team(new CachedTags(new EntityTag("g1"), TagsOf("mine"), true)));
            MasterConfiguration master = new MasterConfiguration();
            master.Reset(config, groups);
            // A function rather than a captured object, so each call reads the group the master
            // holds at that moment, after the merge may have replaced it.
            Func<CachedTags> liveTeam = () => master.UserGroups.Children[0].Group.GroupTags.CachedTags;

            Fake fake = new Fake();
            fake.Users = local =>
            {
                // Marks the live configuration as edited while the sync is still running.
                if (changedMeanwhile)
                    master.UserConfiguration.LocallyModified = true;
                if (answer == Answer.Newer)
                    return new Configuration { ETag = new EntityTag("e2"), Tags = TagsOf("server") };
                // For Saved, Conflict and Failed the same object that was passed in is returned,
                // changed only in ETag and flags.
                local.ETag = answer == Answer.Saved ? new EntityTag("e2") : local.ETag;
                local.Conflict = answer == Answer.Conflict;
                local.RemoteException = answer == Answer.Failed;
                return local;
            };
            fake.Groups = local =>
            {
                if (changedMeanwhile)
                    liveTeam().Tags.LocallyModified = true;
                // The group answer starts from the tags passed in but is wrapped in a new
                // UserGroups, so the synchronizer receives group objects other than its live ones.
                CachedTags tags = local.Children[0].Group.GroupTags.CachedTags;
                if (answer == Answer.Newer)
                    tags = new CachedTags(new EntityTag("g2"), TagsOf("server"));
                tags.ETag = answer == Answer.Saved ? new EntityTag("g2") : tags.ETag;
                tags.Conflict = answer == Answer.Conflict;
                tags.RemoteException = answer == Answer.Failed;
                UserGroups server = new UserGroups();
                server.Children.Add(Team(tags));
                return server;
            };
            ConfigurationSynchronizer synchronizer = new ConfigurationSynchronizer(null, master) { UserConfigurationRepository = fake, GroupRepository = fake };
            SyncEventArgs done = null;
            synchronizer.SyncCompleted += (s, e) => done = e;
            // Only one side is synced: the personal configuration when group is false, the groups
            // when it is true.
            synchronizer.RunSynchronizationSynchronous(new SyncTypes(group ? SyncType.none : SyncType.sync, group ? SyncType.sync : SyncType.none, false));

            Assert.Equal(status, done.Status);
            // The tag named in the row must be found by name in the live tags of the synced side.
            Assert.NotNull((group ? liveTeam().Tags : master.UserConfiguration.Tags)[kept]);
            Assert.Equal(stillModified, group ? liveTeam().LocallyModified : master.UserConfiguration.LocallyModified);
            // The new ETag is asserted only for a save with no edit in between; rows with edits do
            // not check the ETag.
            if (answer == Answer.Saved && !changedMeanwhile)
                Assert.Equal(group ? "g2" : "e2", (group ? liveTeam().ETag : master.UserConfiguration.ETag).Data);
        }

        /// <summary>Tags as read from the server (not changed locally).</summary>
        private static Tags TagsOf(string name)
        {
            Tags tags = new Tags();
            tags.Add(new Tag(name));
            // Set after the Add, so the returned tags count as unchanged whatever Add does to the
            // flag.
            tags.LocallyModified = false;
            return tags;
        }

        private static UserGroup Team(CachedTags tags)
        {
            Group team = new Group(new MailLink("team@groups.example")) { Name = "Team", GroupTags = new GroupTags { CachedTags = tags } };
            return new UserGroup { Role = "ADMIN", Group = team };
        }

        /// <summary>Both repositories: the sync answers given by the test.</summary>
        private class Fake : IUserConfigurationRepository, IGroupRepository
        {
            /// <summary>
            /// Set by each test; the sync methods call them directly, so the test must set both
            /// before syncing.
            /// </summary>
            public Func<Configuration, Configuration> Users;
            public Func<UserGroups, UserGroups> Groups;

            public IWebServiceProxy WebServiceProxy { get; set; }
            public IGroupTagsLocalCache LocalCache { get; set; }

            public Configuration SyncUserConfiguration(SyncType syncType, Configuration local)
            {
                return Users(local);
            }

            public UserGroups SyncUserGroups(SyncTypes syncTypes, UserGroups localUserGroups)
            {
                return Groups(localUserGroups);
            }

            /// <summary>
            /// The cache methods do nothing and the cached configuration is null, so only the sync
            /// answers reach the synchronizer.
            /// </summary>
            public void CacheUserConfiguration(Configuration configuration)
            {
            }

            public Configuration GetCachedUserConfiguration()
            {
                return null;
            }

            public void CacheUserGroups(UserGroups userGroups, bool cacheTags)
            {
            }
        }
    }
}
