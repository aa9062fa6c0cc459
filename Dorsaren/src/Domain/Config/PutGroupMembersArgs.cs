/*
 * Holds the group members to send and a dictionary of the HTTP status recorded per member. The
 * parameterless constructor starts with an empty list; Responses is built once and can't be
 * replaced, only filled.
 */
using System.Collections.Generic;
using System.Net;
using Dorsaren.Domain.Group;

namespace Dorsaren.Domain.Config
{
    public class PutGroupMembersArgs
    {
        private List<GroupMemberBound> members;
        public PutGroupMembersArgs()
        {
            Members = new List<GroupMemberBound>();
        }

        public PutGroupMembersArgs(List<GroupMemberBound> members)
        {
            // The given list is stored by reference and is not copied, so later changes by the
            // caller show up in Members.
            Members = members;
        }

        public Dictionary<GroupMemberBound, HttpStatusCode> Responses
        {
            get { return responses; }
        }

        private readonly Dictionary<GroupMemberBound, HttpStatusCode> responses = new Dictionary<GroupMemberBound, HttpStatusCode>();

        public List<GroupMemberBound> Members
        {
            get { return members; }
            set { members = value; }
        }
    }
}
