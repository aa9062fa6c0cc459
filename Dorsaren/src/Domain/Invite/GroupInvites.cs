/*
 * Wraps a list of invites as one XML document, mapping the repeated GroupInvite elements to the
 * list, and carries the group the invites belong to.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Dorsaren.Domain.Group;

namespace Dorsaren.Domain.Invite
{
    [XmlRoot( Namespace = "http://www.zaltefen.net/dorsaren")]
    public class GroupInvites
    {
        public const string ETagResourceType = "zaltefen.dorsaren.domain.invite.invites";
        private List<GroupInvite> invites;
        private Group.Group group;
        
        public Group.Group Group
        {
            get{return group;}
            // Setting the group pushes it into every invite already in the list, because each
            // invite's own Group is not serialized. Invites added later are not updated.
            set
            {
                if(invites != null && invites.Count > 0)
                {
                    foreach (GroupInvite invite in invites)
                    {
                        invite.Group = value;
                    }
                }
                group = value;
            }
        }

        public GroupInvites()
        {
            invites = new List<GroupInvite>();
        }

        /// <summary>
        /// Keeps the given list itself rather than a copy, so later changes the caller makes show
        /// through Invites.
        /// </summary>
        public GroupInvites(List<GroupInvite> invites)
        {
            this.invites = invites;
        }

        [XmlElement(ElementName = "GroupInvite")]
        public List<GroupInvite> Invites
        {
            get { return invites; }
            set { invites = value; }
        }
    }
}
