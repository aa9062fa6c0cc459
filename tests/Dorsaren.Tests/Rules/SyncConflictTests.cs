/*
 * Follows entity tags from parsing and formatting through conditional saves and loads of the tag
 * configuration to what UserConfigurationRepository and GroupRepository do with each answer. Every
 * fact builds its own signed-in connection against the ServerProcess fixture shared by the class,
 * and most use a user of their own, so each starts with nothing saved for that user. Inside a fact
 * the steps depend on their order: each ETag passed or asserted later was returned by an earlier
 * save, and the server keeps only the latest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.User;
using Dorsaren.Inf;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// ETags in sync, against the server stand-in: a conditional GET of an unchanged resource (304), a stale If-Match
    /// (412), If-None-Match: * on a resource that exists (412), and what the repositories make of each: the local
    /// copy kept, replaced, saved with the new ETag, or flagged as a conflict; group changes reported per group.
    /// </summary>
    [Collection("Addin")]
    public class SyncConflictTests : IClassFixture<ServerProcess>
    {
        /// <summary>
        /// Shared by every fact in the class through IClassFixture; server state is not reset
        /// between facts.
        /// </summary>
        private readonly ServerProcess server;

        public SyncConflictTests(ServerProcess server)
        {
            this.server = server;
        }

        /// <summary>A connection signed in to the root as the user (not the add-in's own connection).</summary>
        internal static ServerConnection Connection(string root, string user, string password = "secret")
        {
            // UserAccountVerified is set directly, so the connection is used without any account
            // check first.
            ServerConnection connection = new ServerConnection { ServerAddr = new Uri(root), UserAccountVerified = true };
            // Credentials are cached for the root address with the Basic scheme, so every request
            // under that root can send them.
            connection.CredentialCache.Add(connection.ServerAddr, "Basic", new NetworkCredential(user, password));
            // Starting from SignedIn lets ServerErrorTests see a call turn it into Failed.
            connection.SignInStatus = ServerConnection.SignedInFlag.SignedIn;
            return connection;
        }

        private static WebServiceProxy Proxy(string root, string user)
        {
            return new WebServiceProxy(Connection(root, user));
        }

        /// <summary>
        /// A configuration with one tag and the given ETag, the local copy each save sends.
        /// </summary>
        private static Configuration Config(string tag, EntityTag etag)
        {
            Configuration config = new Configuration { ETag = etag };
            config.Tags.Add(new Tag(tag));
            return config;
        }

        /// <summary>
        /// Columns are the header, the Data expected from it, and what HttpFormat sends. W/"a1"
        /// loses the weak prefix and quotes, giving a1, and is sent back as the strong "a1"; " * "
        /// is trimmed to a bare * and sent unquoted; an empty header gives empty Data but is sent
        /// as "". Every parsed tag equals one built from its Data alone.
        /// </summary>
        [Theory]
        [InlineData("\"a1\"", "a1", "\"a1\"")]
        [InlineData("W/\"a1\"", "a1", "\"a1\"")]
        [InlineData(" * ", "*", "*")]
        [InlineData("", "", "\"\"")]
        public void EntityTagIsReadWithoutQuotesAndSentWithThem(string header, string data, string sent)
        {
            EntityTag tag = EntityTag.HttpParse(header);
            Assert.Equal(data, tag.Data);
            Assert.Equal(sent, tag.HttpFormat());
            Assert.Equal(new EntityTag(data), tag);
        }

        [Fact]
        public void ConfigurationSavesAreConditionalOnTheETag()
        {
            WebServiceProxy proxy = Proxy(server.Root, "zz-etag@example.com");
            // Nothing has been saved for this user, so a load returns null.
            Assert.Null(proxy.LoadTagsFromServer(EntityTag.Empty));

            // Saving with Empty while nothing exists succeeds and returns the new, non-empty ETag.
            EntityTag first = proxy.SaveTagsToServer(EntityTag.Empty, Config("Alpha", EntityTag.Empty));
            Assert.False(first.IsEmpty);
            // Now that the configuration exists, a save conditioned on Empty is refused and
            // reported as EntityTag.Empty, not as an exception.
            Assert.Equal(EntityTag.Empty, proxy.SaveTagsToServer(EntityTag.Empty, Config("Beta", EntityTag.Empty)));
            EntityTag second = proxy.SaveTagsToServer(first, Config("Beta", first));
            Assert.NotEqual(first, second);
            // first was replaced by second one step earlier, so this save is refused the same way.
            Assert.Equal(EntityTag.Empty, proxy.SaveTagsToServer(first, Config("Gamma", first)));

            // Loading with the current ETag returns a Configuration that carries the ETag but no
            // tags, not the stored content.
            Configuration unchanged = proxy.LoadTagsFromServer(second);
            Assert.Equal(second, unchanged.ETag);
            Assert.Equal(0, unchanged.Tags.Count);
            // Loading with a stale ETag returns the stored tags, from the save made with first.
            Configuration loaded = proxy.LoadTagsFromServer(first);
            Assert.Equal(second, loaded.ETag);
            Assert.Equal(new[] { "Beta" }, loaded.Tags.Select(t => t.Name));
            // A null precondition saves over the existing configuration without any ETag check.
            Assert.False(proxy.SaveTagsToServer(null, Config("Delta", EntityTag.Empty)).IsEmpty);
        }

        [Fact]
        public void UserConfigurationSyncKeepsReplacesSavesOrFlagsTheLocalCopy()
        {
            WebServiceProxy proxy = Proxy(server.Root, "zz-sync@example.com");
            UserConfigurationRepository repository = new UserConfigurationRepository { WebServiceProxy = proxy };
            // The server now holds a configuration the repository's local copies know nothing of.
            EntityTag current = proxy.SaveTagsToServer(EntityTag.Empty, Config("Server", EntityTag.Empty));

            Configuration stale = Config("Mine", new EntityTag("old"));
            // The stale copy comes back as the same object, flagged Conflict and still holding its
            // old ETag; nothing is replaced.
            Assert.Same(stale, repository.SyncUserConfiguration(SyncType.sync, stale));
            Assert.True(stale.Conflict);
            Assert.Equal("old", stale.ETag.Data);

            // useLocal overwrites the server with the conflicting copy, clears the flag and takes
            // the new ETag.
            Configuration forced = repository.SyncUserConfiguration(SyncType.useLocal, stale);
            Assert.False(forced.Conflict);
            Assert.NotEqual(current, forced.ETag);
            current = forced.ETag;

            Configuration upToDate = new Configuration { ETag = current };
            // An up-to-date copy is returned as the same instance.
            Assert.Same(upToDate, repository.SyncUserConfiguration(SyncType.sync, upToDate));
            Configuration behind = new Configuration { ETag = new EntityTag("old") };
            // A copy that is behind is replaced by the server's, which holds the "Mine" tag just
            // forced up by useLocal.
            Configuration remote = repository.SyncUserConfiguration(SyncType.sync, behind);
            Assert.Equal(current, remote.ETag);
            Assert.Equal(new[] { "Mine" }, remote.Tags.Select(t => t.Name));
            // uploadOnly does not download, so the outdated copy is returned unchanged.
            Assert.Same(behind, repository.SyncUserConfiguration(SyncType.uploadOnly, behind));

            Configuration offline = Config("Mine", current);
            // A free port with nothing listening, so every request from here on fails to connect.
            repository.WebServiceProxy = Proxy("http://127.0.0.1:" + AddinHost.FreePort() + "/", "zz-sync@example.com");
            // A failed request leaves the copy in place, marked RemoteException, with its ETag
            // untouched.
            Assert.Same(offline, repository.SyncUserConfiguration(SyncType.sync, offline));
            Assert.True(offline.RemoteException);
            Assert.Equal(current, offline.ETag);
        }

        /// <summary>
        /// Loads the user's groups from the server, gives every group an empty cache, then gives
        /// the team group the ETag and tags passed in; the last argument to CachedTags is whether
        /// any team tags were given.
        /// </summary>
        private static UserGroups Groups(WebServiceProxy proxy, EntityTag teamTag, params string[] teamTags)
        {
            UserGroups groups = proxy.LoadUserGroups();
            foreach (UserGroup group in groups.Children)
            {
                group.Group.GroupTags.CachedTags = new CachedTags();
            }
            Tags tags = new Tags();
            tags.Add(teamTags.Select(t => new Tag(t)).ToList(), false);
            groups.FindGroupForEmailAddress("team@groups.example").GroupTags.CachedTags = new CachedTags(teamTag, tags, teamTags.Length > 0);
            return groups;
        }

        private static CachedTags Team(UserGroups groups)
        {
            return groups.FindGroupForEmailAddress("team@groups.example").GroupTags.CachedTags;
        }

        [Fact]
        public void GroupTagSyncSavesLoadsAndFlagsConflictsPerGroup()
        {
            WebServiceProxy proxy = Proxy(server.Root, "alice@example.com");
            GroupRepository repository = new GroupRepository { WebServiceProxy = proxy };
            // Only the second SyncType changes in this fact, and it alone decides what happens to
            // the group tags below.
            SyncTypes sync = new SyncTypes(SyncType.sync, SyncType.sync, false);

            // The team group's tags are saved with an Empty precondition and come back with a real
            // ETag; the other group, given no tags, stays empty.
            UserGroups saved = repository.SyncUserGroups(sync, Groups(proxy, EntityTag.Empty, "Alpha"));
            EntityTag current = Team(saved).ETag;
            Assert.False(current.IsEmpty);
            Assert.Empty(saved.FindGroupForEmailAddress("projects@groups.example").GroupTags.Tags);

            // Stale ETag with different tags: the cache is flagged Conflict and keeps "old".
            CachedTags conflict = Team(repository.SyncUserGroups(sync, Groups(proxy, new EntityTag("old"), "Beta")));
            Assert.True(conflict.Conflict);
            Assert.Equal("old", conflict.ETag.Data);

            // downloadOnly with a stale ETag and no local tags loads the server's tags, Alpha,
            // with the current ETag.
            CachedTags loaded = Team(repository.SyncUserGroups(new SyncTypes(SyncType.sync, SyncType.downloadOnly, false), Groups(proxy, new EntityTag("old"))));
            Assert.Equal(current, loaded.ETag);
            Assert.Equal(new[] { "Alpha" }, loaded.Tags.Select(t => t.Name));
            UserGroups upToDate = Groups(proxy, current);
            // With the current ETag the team group keeps its own CachedTags instance, and still
            // holds no tags.
            Assert.Same(Team(upToDate), Team(repository.SyncUserGroups(new SyncTypes(SyncType.sync, SyncType.sync, false), upToDate)));
            Assert.Equal(0, Team(upToDate).Tags.Count);

            UserGroups unchanged = Groups(proxy, EntityTag.Empty);
            // uploadOnly with nothing to send returns the very same UserGroups.
            Assert.Same(unchanged, repository.SyncUserGroups(new SyncTypes(SyncType.sync, SyncType.uploadOnly, false), unchanged));
        }

        [Fact]
        public void GroupChangesAreReportedPerGroup()
        {
            // Each callback overwrites this with the per-group results of the latest call, keyed
            // by the Group objects passed in.
            Dictionary<Group, GroupRepositoryStatus> reported = null;
            GroupRepository alice = new GroupRepository { WebServiceProxy = Proxy(server.Root, "alice@example.com") };
            alice.CreateOrUpdateGroupCallback = results => reported = results;
            alice.DeleteGroupCallback = results => reported = results;
            Group team = new Group(new MailLink("team@groups.example")) { Name = "Team" };
            Group copy = new Group(new MailLink("zz-copy@groups.example")) { Name = "Projects" };
            Group fresh = new Group(new MailLink("zz-fresh@groups.example")) { Name = "Zz Fresh" };

            // Create (true) for all three: the team address and the copy named Projects are both
            // refused as not unique, while fresh is created; each group gets its own entry.
            alice.CreateOrUpdateGroups(new List<Group> { team, copy, fresh }, true);
            Assert.Equal(GroupRepositoryStatus.groupNameNotUnique, reported[team]);
            Assert.Equal(GroupRepositoryStatus.groupNameNotUnique, reported[copy]);
            Assert.Equal(GroupRepositoryStatus.success, reported[fresh]);

            GroupRepository bob = new GroupRepository { WebServiceProxy = Proxy(server.Root, "bob@example.com") };
            bob.CreateOrUpdateGroupCallback = results => reported = results;
            bob.DeleteGroupCallback = results => reported = results;
            // A second user is refused both the update and the delete, each reported as authError
            // for that group.
            bob.CreateOrUpdateGroups(new List<Group> { team }, false);
            Assert.Equal(GroupRepositoryStatus.authError, reported[team]);
            bob.DeleteGroups(new List<Group> { fresh });
            Assert.Equal(GroupRepositoryStatus.authError, reported[fresh]);

            // Listing the same group twice still yields one entry per group, and the delete is
            // reported as success.
            alice.DeleteGroups(new List<Group> { fresh, fresh });
            Assert.Equal(GroupRepositoryStatus.success, reported[fresh]);
        }
    }
}
