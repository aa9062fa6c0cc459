/*
 * Holds the group members for one add-or-update request, together with a dictionary that records
 * the HTTP status returned for each member.
 */
using System.Collections.Generic;
using System.Net;
using Dorsaren.Domain.Group;

namespace Dorsaren.Domain.Config
{
	/// <summary>
	/// args for addorupdate members request
	/// </summary>
	public class AddOrUpdateGroupMembersArgs
	{

		public Dictionary<GroupMemberBound, HttpStatusCode> Responses
		{
			get { return responses; }
		}

		public List<GroupMemberBound> Members
		{
			get
			{
				return members;
			}
			set
			{
				members = value;
			}
		}

		/// <summary>
		/// Readonly and created once, so callers fill this dictionary but cannot replace it.
		/// </summary>
		private readonly Dictionary<GroupMemberBound, HttpStatusCode> responses = new Dictionary<GroupMemberBound, HttpStatusCode>();

		private List<GroupMemberBound> members;
		
		public AddOrUpdateGroupMembersArgs()
		{
			Members = new List<GroupMemberBound>();
		}

		/// <summary>
		/// Stores the list as passed, so null leaves Members null, whereas the parameterless
		/// constructor starts with an empty list.
		/// </summary>
		public AddOrUpdateGroupMembersArgs(List<GroupMemberBound> members)
		{
			Members = members;
		}
	}
}
