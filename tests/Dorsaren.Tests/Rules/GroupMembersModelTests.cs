using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Group;
using Dorsaren.Model.Config.Groups;
using Dorsaren.Tests.Jobs;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// The groups model of the TeamFeed window against the server stand-in: changes are kept until OK and then sent,
    /// the signed-in user's own role last; what the server refuses comes back as the error the page shows.
    /// </summary>
    [Collection("Addin")]
    public class GroupMembersModelTests : IClassFixture<ServerProcess>
    {
        private const string Alice = "alice@example.com", Bob = "bob@example.com";
        private readonly AddinHost host;
        private readonly ServerProcess server;

        public GroupMembersModelTests(AddinHost host, ServerProcess server)
        {
            this.host = host;
            this.server = server;
        }

        [Theory]
        [InlineData(Alice, "add", "carol@example.com", "team", ErrorConditionType.NoDorsarenAccount_AddUsers)]
        [InlineData(Alice, "role", Alice, "projects", ErrorConditionType.AttemptToRemoveLastAdmin)]
        [InlineData(Alice, "remove", Alice, "projects", ErrorConditionType.AttemptToRemoveLastAdmin)]
        [InlineData(Alice, "invite", Bob, "team", ErrorConditionType.UsersAlreadyInvited)]
        [InlineData(Alice, "create", "zz-new", "Team", ErrorConditionType.GroupAlreadyExist)]
        [InlineData(Bob, "join", Bob, "projects", ErrorConditionType.FailedToJoinGroup)]
        public void ServerRefusalIsReported(string user, string change, string member, string group, ErrorConditionType expected)
        {
            Group target = new Group(new MailLink(group + "@groups.example")) { Name = group };
            GroupMemberBound bound = new GroupMemberBound(target, new MailLink(member), RoleDefinition.MEMBER);
            List<ErrorConditionEventArgs> errors = Save(user, model =>
            {
                switch (change)
                {
                    case "add": model.AddMember(bound); break;
                    case "role": model.ChangeMemberRole(bound); break;
                    case "remove": model.DeleteMember(bound); break;
                    case "invite": model.InviteMembers(new List<GroupMemberBound> { bound }); break;
                    case "join": model.JoinGroup(bound); break;
                    default: model.CreateGroup(new Group(new MailLink(member + "@groups.example")) { Name = group }); break;
                }
            });
            ErrorConditionEventArgs error = Assert.Single(errors);
            Assert.Equal(expected, error.ConditionType);
        }

        /// <summary>
        /// A member added and removed again, or a group created and deleted again, before OK is never sent; a member
        /// added twice is refused at once; the signed-in user's own role change goes last, so she can hand the admin
        /// role to another member and then step down.
        /// </summary>
        [Fact]
        public void ChangesAreKeptUntilOkAndOwnRoleGoesLast()
        {
            using (ServerProcess fresh = new ServerProcess())
            {
                Group team = new Group(new MailLink("team@groups.example")) { Name = "Team" };
                Group projects = new Group(new MailLink("projects@groups.example")) { Name = "Projects" };
                Group temporary = new Group(new MailLink("zz-temp@groups.example")) { Name = "Temporary" };
                List<ErrorConditionEventArgs> errors = Save(Alice, model =>
                {
                    GroupMemberBound bob = new GroupMemberBound(projects, new MailLink(Bob), RoleDefinition.MEMBER);
                    model.AddMember(bob);
                    model.AddMember(new GroupMemberBound(projects, new MailLink(Bob), RoleDefinition.MEMBER));
                    model.DeleteMember(bob);
                    model.CreateGroup(temporary);
                    model.DeleteGroup(temporary);
                    model.ChangeMemberRole(new GroupMemberBound(team, new MailLink(Alice), RoleDefinition.MEMBER));
                    model.ChangeMemberRole(new GroupMemberBound(team, new MailLink(Bob), RoleDefinition.ADMIN));
                }, fresh, 3000);
                Assert.Equal(ErrorConditionType.UserAlreadyExist, Assert.Single(errors).ConditionType);
                string teamMembers = fresh.Send("GET", "dorsaren.aspx/groups/team@groups.example/members").Body;
                Assert.Matches("role=\"MEMBER\"[^>]*>\\s*<UserName href=\"mailto:" + Alice, teamMembers);
                Assert.Matches("role=\"ADMIN\"[^>]*>\\s*<UserName href=\"mailto:" + Bob, teamMembers);
                Assert.DoesNotContain(Bob, fresh.Send("GET", "dorsaren.aspx/groups/projects@groups.example/members").Body);
                Assert.DoesNotContain("zz-temp", fresh.Send("GET", "dorsaren.aspx/users/" + Alice + "/groups").Body);
            }
        }

        /// <summary>
        /// The changes made on a model for the user, then OK (on the UI thread, as the TeamFeed window does); the errors
        /// reported until the first server answer's error arrives, or for the time given.
        /// </summary>
        private List<ErrorConditionEventArgs> Save(string user, Action<GroupMembersModel> change, ServerProcess on = null, int wait = 0)
        {
            ServerConnection connection = SyncConflictTests.Connection((on ?? server).Root, user);
            List<ErrorConditionEventArgs> errors = new List<ErrorConditionEventArgs>();
            GroupMembersModel model = new GroupMembersModel(null, new WebServiceProxy(connection), new MasterConfiguration(), connection);
            model.ErrorCondition += (s, e) => errors.Add(e);
            host.Ui(() =>
            {
                change(model);
                model.OnOk();
            });
            if (wait > 0)
                host.Settle(wait);
            else
                host.WaitFor(() => errors.Count > 0);
            return errors;
        }
    }
}
