/*
 * Fetches and deletes a group's invites through an IWebServiceProxy and reports outcomes through
 * settable callback delegates rather than return values. Both operations run synchronously on the
 * caller's thread and call their callback before returning. HTTP status codes are mapped onto
 * GroupInviteRepositoryStatus: 200 OK counts as success for fetching, while for deleting 204 No
 * Content counts as success and 403 Forbidden as unauthorized. Any other code, or an exception
 * from the proxy, becomes serverError for deletes. For fetches, an exception or a null reply is
 * only logged and no callback runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using System.Net;
using Dorsaren.Domain.Group;

namespace Dorsaren.Domain.Invite
{
    class GroupInvitesRepository
    {
        /// <summary>
        /// Result codes handed to the callbacks, derived from HTTP status codes.
        /// </summary>
        public enum GroupInviteRepositoryStatus
        {
            success,
            serverError,
            unauthorized //this is returned when the user is forbidden to perform the action of deleting
        };

        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Receives the mapped status and the invites from the server reply. It is only called when
        /// the proxy returned a reply.
        /// </summary>
        public delegate void GetGroupInvitesHandler(GroupInviteRepositoryStatus status, GroupInvites invites);
        private GetGroupInvitesHandler getGroupInvitesCallback;

        public GetGroupInvitesHandler GetGroupInvitesCallback
        {
            set { getGroupInvitesCallback = value; }
            get { return getGroupInvitesCallback; }
        }

        /// <summary>
        /// Receives one status per distinct member passed to DeleteGroupInvites.
        /// </summary>
        public delegate void DeleteGroupInvitesCallbackHandler(Dictionary<GroupMemberBound, GroupInviteRepositoryStatus> results);
        private DeleteGroupInvitesCallbackHandler deleteGroupInvitesCallback;

        public DeleteGroupInvitesCallbackHandler DeleteGroupInvitesCallback
        {
            set { deleteGroupInvitesCallback = value; }
            get { return deleteGroupInvitesCallback; }
        }

        private IWebServiceProxy webServiceProxy;

        public IWebServiceProxy WebServiceProxy
        {
            get { return webServiceProxy; }
            set { webServiceProxy = value; }
        }

        /// <summary>
        /// Leaves the proxy null, so WebServiceProxy must be set before either operation is called.
        /// </summary>
        public GroupInvitesRepository() : this(null)
        {
        }

        public GroupInvitesRepository(IWebServiceProxy proxy)
        {
            webServiceProxy = proxy;
        }

        /// <summary>
        /// gets the invites for the given group, raises getGroupInvitesCallback with the result
        /// </summary>
        /// <param name="group"></param>
        public void GetGroupInvites(Dorsaren.Domain.Group.Group group)
        {
            // get invites from server

            if (group != null)
            {
                // A null group does nothing and invokes no callback.
                GetGroupInvitesArgs args = null;
                try
                {
                    args = WebServiceProxy.GetGroupInvites(group);
                }
                catch (Exception e)
                {
                    log.Error("GetGroupInvites", e);
                }
         
                // If the proxy threw or returned null, the error is only logged and the callback
                // is skipped, so callers hear nothing back in that case.
                if (GetGroupInvitesCallback != null && args != null)
                {
                    GroupInviteRepositoryStatus status;

                    HttpStatusCode code = args.Status;
                    {
                        // Only 200 OK maps to success, and every other code maps to serverError,
                        // so unauthorized never comes from this path.
                        switch (code)
                        {
                            case HttpStatusCode.OK:
                                status = GroupInviteRepositoryStatus.success;
                                break;
                            default:
                                status = GroupInviteRepositoryStatus.serverError;
                                break;
                        }

                        getGroupInvitesCallback(status, args.Invites);
                    }
                }
            }            
        }

        /// <summary>
        /// A null or empty member list returns without calling DeleteGroupInvitesCallback.
        /// </summary>
        public void DeleteGroupInvites(GroupMembersBound members)
        {
            if (members != null && members.Members != null && members.Members.Count > 0)
            {
                Dictionary<GroupMemberBound, GroupInviteRepositoryStatus> results = new Dictionary<GroupMemberBound, GroupInviteRepositoryStatus>();

                GroupInviteRepositoryStatus status;

                foreach (GroupMemberBound member in members.Members)
                {

                    // A thrown exception counts as InternalServerError, so one failure does not
                    // stop the rest.
                    HttpStatusCode code;
                    try
                    {
                        code = webServiceProxy.DeleteGroupInvite(member);
                    } catch (Exception e)
                    {
                        log.Error("Error deleting group invite", e);
                        code = HttpStatusCode.InternalServerError;
                    }
                    // For example, 204 gives success, 403 gives unauthorized, and 404, 500 or a
                    // thrown exception give serverError.
                    switch (code)
                    {
                        case HttpStatusCode.NoContent:
                            status = GroupInviteRepositoryStatus.success;
                            break;
                        case HttpStatusCode.Forbidden:
                            status = GroupInviteRepositoryStatus.unauthorized;
                            break;
                        default:
                            status = GroupInviteRepositoryStatus.serverError;
                            break;
                    }

                    // A member appearing twice is deleted twice, but only the first status is
                    // kept. Which members count as the same depends on GroupMemberBound's
                    // equality.
                    if (!results.ContainsKey(member))
                    {
                        results.Add(member, status);
                    }
                }

                // The callback gets the whole dictionary at once, after every member has been
                // tried.
                if (DeleteGroupInvitesCallback != null)
                {
                    DeleteGroupInvitesCallback(results);
                }
            }
        }
    }
}
