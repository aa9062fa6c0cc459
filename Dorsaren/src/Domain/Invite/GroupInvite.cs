/*
 * Holds one invitation of a group member to a group, with the date it was issued and when it
 * expires, and serializes to XML under the Dorsaren namespace. Equality and hashing use only the
 * member, invite date and expiry. The owning group is left out of the XML and out of comparisons,
 * so after deserializing it must be assigned again; GroupInvites.Group does this for a whole list.
 */
using System;
using System.Xml.Serialization;
using Dorsaren.Domain.Group;

namespace Dorsaren.Domain.Invite
{
    [XmlRoot(ElementName = "GroupInvite", Namespace = "http://www.zaltefen.net/dorsaren")]
    public class GroupInvite : IEquatable<GroupInvite>
    {
        private GroupMember member;
        private DateTime inviteDate;
        /// <summary>
        /// Unless it is set, an invite's expiry is DateTime.MaxValue, so two invites that never set
        /// it still compare equal on this field.
        /// </summary>
        private DateTime expires = DateTime.MaxValue;
        private Group.Group group;

        public GroupInvite()
        {
        }
        
        public GroupInvite(GroupMember member)
        {
            this.Member = member;
        }

        public GroupMember Member
        {
            get { return member; }
            set { member = value; }
        }

        public DateTime InviteDate
        {
            get { return inviteDate; }
            set { inviteDate = value; }
        }

        public DateTime Expires
        {
            get { return expires; }
            set { expires = value; }
        }

        [XmlIgnore]
        public Group.Group Group
        {
            get { return group; }
            set { group = value; }
        }

        #region IEquatable<GroupInvite> Members

        /// <summary>
        /// Group is not compared, so invites with the same member and dates in different groups are
        /// equal.
        /// </summary>
        public bool Equals(GroupInvite groupInvite)
        {
            if (groupInvite == null) return false;
            if (!Object.Equals(this.member, groupInvite.member)) return false;
            if (!Object.Equals(this.expires, groupInvite.expires)) return false;
            if (!Object.Equals(this.inviteDate, groupInvite.inviteDate)) return false;
            return true;
        }

        #endregion

        #region Overrides

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;

            return Equals(obj as GroupInvite);
        }

        public override int GetHashCode()
        {
            // Combines the three compared fields with a multiplier of 29, so the hash agrees with
            // Equals; a null member contributes 0.
            int hash = member != null ? member.GetHashCode() : 0;
            hash = 29*hash + expires.GetHashCode();
            hash = 29*hash + inviteDate.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            return string.Format("{0}:{1}:{2}", member, inviteDate, expires);
        }

        #endregion
    }
}
