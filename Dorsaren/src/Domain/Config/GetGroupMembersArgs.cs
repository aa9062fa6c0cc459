using System.Net;

namespace Dorsaren.Domain.Config
{
    /// <summary>
    /// Arguments passed when loading the members of a group
    /// </summary>
    public class GetGroupMembersArgs
    {
        /// <summary>
        /// The result of loading the group members from the server
        /// </summary>
        public HttpStatusCode status;

        /// <summary>
        /// The loaded group members if successful
        /// </summary>
        public Group.GroupMembers members;

        /// <summary>
        /// The group these members belong to; it is set only by the three-argument constructor.
        /// </summary>
        public Group.Group group;

        /// <summary>
        /// Creates a GetGroupMembersArgs
        /// </summary>
        public GetGroupMembersArgs(HttpStatusCode status)
        {
            // Only the status is set here; members and group remain null, as when loading failed.
            this.status = status;
        }

        /// <summary>
        /// Creates a GetGroupMembersArgs
        /// </summary>
        public GetGroupMembersArgs(HttpStatusCode status, Group.GroupMembers members)
        {
            this.status = status;
            this.members = members;
        }
        /// <summary>
        /// Creates a GetGroupMembersArgs
        /// </summary>
        public GetGroupMembersArgs(HttpStatusCode status, Group.GroupMembers members, Group.Group group)
        {
            this.status = status;
            this.members = members;
            this.group = group;
        }

        /// <summary>
        /// Creates an empty GetGroupMembersArgs
        /// </summary>
        public GetGroupMembersArgs()
        {
        }
    }
}
