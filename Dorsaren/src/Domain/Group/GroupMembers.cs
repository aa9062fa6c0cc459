/*
 * Holds group membership data: a role enum with string helpers and a lenient parser, an
 * XML-serialisable list of members with its link and owning group, and a bindable wrapper that
 * adds group context, invite dates and display text to a single GroupMember. GroupMemberBound
 * passes Role, UserName, RoleType, InviteCode and AccountStatus straight through to the wrapped
 * GroupMember. Group, Sequence, InviteDate and Expires live only on the wrapper. Whether a row
 * counts as joined or invited depends on the two dates, both of which start at DateTime.MinValue.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml;
using System.Collections.Generic;
using Dorsaren.Properties;
using System.Web;

namespace Dorsaren.Domain.Group
{
    public class RoleDefinition
    {
        /// <summary>
        /// The flag values are powers of two, so roles can be combined with bitwise OR; NONE is
        /// zero and means no role.
        /// </summary>
        [Flags]
            public enum Role
        {
            NONE = 0,
            ADMIN = 1,
            MANAGER = 2,
            MEMBER = 4
        }

        /// <summary>
        /// Returns the enum member name "ADMIN", so role strings built here have the same spelling
        /// that Parse accepts.
        /// </summary>
        public static string ADMIN
        {
            get { return Role.ADMIN.ToString(); }
        }

        public static string MEMBER
        {
            get { return Role.MEMBER.ToString(); }
        }

        public static string MANAGER
        {
            get { return Role.MANAGER.ToString(); }
        }

        /// <summary>
        /// Matches member names without regard to case, so "admin" gives ADMIN, and comma-separated
        /// names such as "ADMIN, MANAGER" give a combined value. A null, empty or unknown value
        /// makes Enum.Parse throw, and the result falls back to MEMBER, so "owner" gives MEMBER.
        /// </summary>
        public static Role Parse(string value)
        {
            try
            {
                return (Role)Enum.Parse(typeof(Role), value, true);
            }
            catch
            {
                return Role.MEMBER;
            }
        }
    }

    /// <summary>
    /// Each member is serialised as a repeated Member element directly under the root, and Href as
    /// an attribute. Group is ignored by the serialiser, so it is not written out and is null after
    /// deserialising until it is set again.
    /// </summary>
    [XmlRoot(Namespace = "http://www.zaltefen.net/dorsaren")]
    public class GroupMembers
    {
        private List<GroupMember> members;
        private string href;
        private Group group;

        public GroupMembers()
        {
            members = new List<GroupMember>();
        }

        /// <summary>
        /// Keeps the caller's list rather than copying it, so later changes to that list show
        /// through Members.
        /// </summary>
        public GroupMembers(List<GroupMember> members)
        {
            this.members = members;
        }
        
        [XmlAttribute(DataType = "anyURI", AttributeName = "href")]
        public string Href
        {
            get { return href; }
            set { href = value; }
        }

        [XmlElement(ElementName = "Member")]
        public List<GroupMember> Members
        {
            get { return members; }
            set { members = value; }
        }
        
        [XmlIgnore]
        public Group Group
        {
            get { return group; }
            set { group = value; }
        }
    }

    /// <summary>
    /// Wraps one GroupMember for display. Equality is decided by UserName and Group only, not by
    /// role or dates.
    /// </summary>
    public class GroupMemberBound : IEquatable<GroupMemberBound>
    {
        private Group group;
        private readonly GroupMember decoratedGroupMember;
        private int sequence;
        /// <summary>
        /// These resource strings are read once per instance. expiredText and invitedText are
        /// format strings whose {0} receives a date.
        /// </summary>
        private readonly string memberText = Resources.GroupsConfig_Grid_InviteStatus_MemberDisplayText;
        private readonly string expiredText = Resources.GroupsConfig_Grid_InviteStatus_ExpiredOnDisplayText;
        private readonly string invitedText = Resources.GroupsConfig_Grid_InviteStatus_InvitedOnDisplayText;
        private DateTime inviteDate = DateTime.MinValue;
        private DateTime expires = DateTime.MinValue;

        /// <summary>
        /// Shared by all instances: while Formatter is non-null, GroupFormattedStr formats the
        /// Group through it with FormatString instead of returning Group.Name.
        /// </summary>
        public static IFormatProvider Formatter = null;
        public static string FormatString = "";

        public GroupMemberBound()
        {
            decoratedGroupMember = new GroupMember();
        }

        public GroupMemberBound(GroupMember groupMember)
        {
            decoratedGroupMember = groupMember;
        }

        /// <summary>
        /// A row that has not joined shows Expires once the current UTC time is past it, and
        /// InviteDate otherwise, both formatted as dd-MMM-yyyy. A row with only InviteDate set
        /// still has Expires at MinValue, so it reads as expired.
        /// </summary>
        public string InviteDisplayText
        {
            get
            {
                if (!this.Joined)
                {
                    if (DateTime.UtcNow > expires)
                    {
                        return String.Format(expiredText, expires.ToString("dd-MMM-yyyy"));
                    }
                    else
                    {
                        return String.Format(invitedText, InviteDate.ToString("dd-MMM-yyyy"));
                    }
                }
                else
                {
                    return memberText;
                }
            }
        }

        public bool Joined
        {
            // A member counts as joined only while both dates are still DateTime.MinValue; setting
            // either date makes the row an invite, and IsInvite is the exact opposite of this.
            get { return inviteDate == DateTime.MinValue && expires == DateTime.MinValue; }
        }

        /// <summary>
        /// Creates a fresh GroupMember for the given address. The role is stored as the text given
        /// and is not passed through RoleDefinition.Parse here.
        /// </summary>
        public GroupMemberBound(Group group, MailLink address, string role)
        {
            this.Group = group;
            decoratedGroupMember = new GroupMember();
            decoratedGroupMember.UserName = address;
            decoratedGroupMember.Role = role;
        }

        public string Role
        {
            get { return decoratedGroupMember.Role; }
            set { decoratedGroupMember.Role = value; }
        }

        public MailLink UserName
        {
            get { return decoratedGroupMember.UserName; }
            set { decoratedGroupMember.UserName = value; }
        }

        public RoleDefinition.Role RoleType
        {
            get { return decoratedGroupMember.RoleType; }
            set { decoratedGroupMember.RoleType = value; }
        }

        public string InviteCode
        {
            get { return decoratedGroupMember.InviteCode; }
            set { decoratedGroupMember.InviteCode = value; }
        }

        public Domain.User.AccountStatus AccountStatus
        {
            get { return decoratedGroupMember.AccountStatus; }
            set { decoratedGroupMember.AccountStatus = value; }
        }

        public string InviteStatus
        {
            get { return ""; }
        }

        public Group Group
        {
            get { return group; }
            set { group = value; }
        }

        /// <summary>
        /// Neither branch checks Group for null, so Group must be set before this is read.
        /// </summary>
        public string GroupFormattedStr
        {
            get
            {
                if (Formatter != null)
                {
                    return String.Format(Formatter, FormatString, this.Group);
                }
                else
                {
                    return this.Group.Name;
                }
            }
        }

        public MailLink GroupEmail
        {
            get { return this.Group.EmailLink; }
        }
        
        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; }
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

        public bool IsInvite
        {
            get { return this.Expires != DateTime.MinValue
                || this.InviteDate != DateTime.MinValue; }
        }

        public override string ToString()
        {
            return UserName.ToString();
        }

        #region IEquatable<GroupMemberBound> Members

        /// <summary>
        /// UserName and Group on this instance must be non-null. Two separate wrappers for the same
        /// user in the same group compare equal.
        /// </summary>
        public bool Equals(GroupMemberBound other)
        {
            if (other == null)
            {
                return false;
            }
            else if (Object.ReferenceEquals(this, other))
            {
                return true;
            }
            else if (this.UserName.Equals(other.UserName)
                && this.Group.Equals(other.Group))
            {
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// The clone wraps the same GroupMember instance, so a change to Role or UserName made
        /// through either object is seen by both. Sequence, InviteDate and Expires are not copied;
        /// they start at their defaults, so the clone reads as joined.
        /// </summary>
        public GroupMemberBound Clone()
        {            
            return new GroupMemberBound(decoratedGroupMember)
            {
                Group = this.Group
            };
        }

    }
}
