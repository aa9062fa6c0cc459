/*
 * Holds the HTTP status of a group invites request together with the invites it returned. Both
 * properties are settable, and the status-only constructor leaves Invites null.
 */
using System.Net;

namespace Dorsaren.Domain.Invite
{
    public class GetGroupInvitesArgs
    {
        private HttpStatusCode status;
        private GroupInvites invites;
        
        public HttpStatusCode Status
        {
            get { return status; }
            set { status = value; }
        }

        public GroupInvites Invites
        {
            get { return invites; }
            set { invites = value; }
        }

        public GetGroupInvitesArgs()
        {
            
        }

        public GetGroupInvitesArgs(HttpStatusCode status) : this(status, null)
        {
        }

        public GetGroupInvitesArgs(HttpStatusCode status, GroupInvites invites)
        {
            Status = status;
            this.invites = invites;
        }
    }
}
