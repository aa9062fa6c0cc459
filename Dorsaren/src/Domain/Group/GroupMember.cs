/*
 * Maps a group member to and from XML: the user name is a child element, and role, invite code and
 * account status are attributes. Role and account status are stored as enums and converted to and
 * from strings on each get and set.
 */
using System.Xml;
using System.Xml.Serialization;
using Dorsaren.Domain.User;

namespace Dorsaren.Domain.Group
{
	[XmlRoot(ElementName="Member", Namespace="http://www.zaltefen.net/dorsaren")]
	public class GroupMember
	{
		private MailLink userName;
		private RoleDefinition.Role roleType;
		private string inviteCode;
		private AccountStatus accountStatus;

		public GroupMember ()
		{
		}
		
		/// <summary>
		/// Assigns through the properties, so the role string is parsed into the enum here.
		/// </summary>
		public GroupMember (MailLink UserName, string Role)
		{
			this.UserName = UserName;
			this.Role = Role;
		}

		[XmlAttribute(AttributeName="role")]
		public string Role
		{
			// The role round-trips through the enum: this returns the enum name, not the string
			// that was assigned.
			get { return roleType.ToString(); }
			set { roleType = RoleDefinition.Parse(value); }
		}

		[XmlElement(ElementName="UserName")]
		public MailLink UserName
		{
			get { return userName; }
			set { userName = value; }
		}

		[XmlAttribute(AttributeName = "inviteCode")]
		public string InviteCode
		{
			get { return inviteCode; }
			set { inviteCode = value; }
		}

		[XmlIgnore]
		public RoleDefinition.Role RoleType
		{
			get { return roleType; }
			set { roleType = value; }
		}

		[XmlAttribute(AttributeName = "accountStatus")]
		public string AccountStatusValue
		{
			get
			{ 
				// Null makes XmlSerializer leave out the accountStatus attribute when the status
				// is the enum's zero value.
				return accountStatus == 0 ? null: accountStatus.ToString();
			}
			set
			{ 
				accountStatus = AccountStatusDefinition.Parse(value); 
			}
		}

		[XmlIgnore]
		public AccountStatus AccountStatus
		{
			get { return accountStatus; }
			set { accountStatus = value; }
		}
	}
}
