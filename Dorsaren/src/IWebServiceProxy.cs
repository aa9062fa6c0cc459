/*
 * Gathers every request the add-in sends to the Dorsaren server: personal and group tag storage,
 * group message search and tagging, subscriptions, group membership and invites, and account,
 * licence and update checks. Most writes return only the HTTP status code, so each caller decides
 * for itself what counts as success.
 */
using System.Collections.Generic;
using System.Net;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.Invite;
using Dorsaren.Domain.License;
using Dorsaren.Domain.Search;
using Dorsaren.Domain.User;
using Dorsaren.Inf;
using Dorsaren.Services;

namespace Dorsaren
{
    /// <summary>
    /// The calls to the Dorsaren server that the repositories and services make; implemented by
    /// <see cref="WebServiceProxy"/>.
    /// </summary>
    public interface IWebServiceProxy
    {
        bool SignedIn { get; }

        /// <summary>
        /// Tag loads and saves are chained through EntityTag: each save takes one and returns
        /// another, which the next load or save can pass on.
        /// </summary>
        Configuration LoadTagsFromServer(EntityTag entityTag);
        EntityTag SaveTagsToServer(EntityTag entityTag, Configuration configuration);
        UserGroups LoadUserGroups();
        CachedTags LoadGroupTags(string groupEmail, EntityTag entityTag);
        EntityTag SaveGroupTags(string groupEmail, EntityTag entityTag, Domain.Tags tags);

        SearchResults SearchGroupMessages(List<string> groupNames, GroupSearchCriteria criteria);
        string GetGroupMessage(string href);
        HttpStatusCode TagGroupMessage(string groupEmail, string messageId, string tags);
        HttpStatusCode DeleteGroupMessage(string messageUri);

        HttpStatusCode CreateSubscription(Subscription subscription);
        LoadSubscriptionArgs LoadSubscriptions();
        HttpStatusCode DeleteSubscriptions(List<Subscription> subscriptions);

        HttpStatusCode CreateOrUpdateGroup(Group group, bool addGroup);
        HttpStatusCode DeleteGroup(Group group);
        GetGroupMembersArgs GetGroupMembers(Group group);
        HttpStatusCode AddOrUpdateGroupMember(GroupMemberBound member);
        /// <summary>
        /// Inviting returns an InviteResult rather than a status code, unlike the other member
        /// calls.
        /// </summary>
        InviteResult InviteGroupMember(GroupMemberBound member);
        HttpStatusCode DeleteGroupMember(GroupMemberBound member);
        GetGroupInvitesArgs GetGroupInvites(Group group);
        HttpStatusCode DeleteGroupInvite(GroupMemberBound member);

        UpdateCheck CheckForUpdate();
        bool VerifyConnection();
        string ActivateLicense(ClientLicense license);
        /// <summary>
        /// Both account calls report only a yes or no, with no detail on why a check or creation
        /// failed.
        /// </summary>
        bool VerifyUserAccountExists(string emailAddress);
        bool CreateUserAccount(string emailAddress);
    }
}
