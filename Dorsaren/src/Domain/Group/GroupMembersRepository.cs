/*
 * Wraps web service calls that fetch, add or update, invite and delete group members. Each method
 * reports its outcome synchronously through a callback delegate set as a property; none of them
 * returns a value. The bulk methods call the proxy once per member, turn any exception into
 * InternalServerError, map the HTTP code to a repository status and hand the whole collection to
 * the callback after the loop. JoinGroups reuses the add/update path by swapping callbacks for the
 * duration of the call. The proxy must be supplied through the constructor or the property before
 * any call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using log4net;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Invite;

namespace Dorsaren.Domain.Group
{
	public class GroupMembersRepository
	{
		private IWebServiceProxy webServiceProxy;
		
		// Interface to be implemented by interested parties
		// in the results. Do not externalize these from the
		// class in order that each client can define them
		// however they want.
		public delegate void GetGroupMembersCallbackHandler(
			GroupMembersRepositoryStatus status,
			GroupMembers groupMembers,
			Group group
			);

		public delegate void AddOrUpdateMembersCallbackHandler(
			Dictionary<GroupMemberBound, GroupMembersRepositoryStatus> responses
			);

		public delegate void InviteMembersCallbackHandler(List<InviteResult> inviteResults);

		public delegate void DeleteMembersCallbackHandler(
			Dictionary<GroupMemberBound, GroupMembersRepositoryStatus> responses
			);

		private GetGroupMembersCallbackHandler getGroupMembersCallback;
		
		private AddOrUpdateMembersCallbackHandler addOrUpdateMembersCallback;
		
		private InviteMembersCallbackHandler inviteMebersCallback;
		
		private AddOrUpdateMembersCallbackHandler joinGroupsCallback;

		private DeleteMembersCallbackHandler deleteMembersCallback;
		
		
		public enum GroupMembersRepositoryStatus
		{
			success,
			serverError,
			applicationError,
			NoDorsarenAccount,
			invitationAlreadyExists,
			attemptToRemoveLastAdmin,
			authError
		};

		public IWebServiceProxy WebServiceProxy
		{
			get{ return webServiceProxy; }
			set{ webServiceProxy = value; }
		}

		public GetGroupMembersCallbackHandler GetGroupMembersCallback
		{
			get{ return getGroupMembersCallback; }
			set{ getGroupMembersCallback = value; }
		}
		
		public AddOrUpdateMembersCallbackHandler AddOrUpdateMembersCallback
		{
			get{ return addOrUpdateMembersCallback; }
			set{ addOrUpdateMembersCallback = value; }
		}
		
		public InviteMembersCallbackHandler InviteMebersCallback
		{
			get{ return inviteMebersCallback; }
			set{ inviteMebersCallback = value; }
		}

		public AddOrUpdateMembersCallbackHandler JoinGroupsCallback
		{
			get{ return joinGroupsCallback; }
			set{ joinGroupsCallback = value; }
		}

		public DeleteMembersCallbackHandler DeleteMembersCallback
		{
			get{ return deleteMembersCallback; }
			set{ deleteMembersCallback = value; }
		}

		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		public GroupMembersRepository()
		{
		}

		public GroupMembersRepository(IWebServiceProxy webServiceProxy)
		{
			this.webServiceProxy = webServiceProxy;
		}

		public void GetGroupMembers(Domain.Group.Group group)
		{
			// A null group does nothing, and no callback is invoked.
			if (group != null)
			{
				// Created up front so the catch block has an object to fill with the 500 status
				// and the group; members keep whatever the new args object starts with.
				GetGroupMembersArgs args = new GetGroupMembersArgs();
				try 
				{	
					args = webServiceProxy.GetGroupMembers(group);
				}
				catch (Exception e)
				{
					log.Error("GetGroupMembers",e);
					args.status = HttpStatusCode.InternalServerError;
					args.group = group;
				}
				if (GetGroupMembersCallback != null) 
				{
					// Only 200 OK counts as success here; every other code, including 201 Created,
					// is reported as serverError.
					GetGroupMembersCallback.Invoke(
						args.status == HttpStatusCode.OK ? GroupMembersRepositoryStatus.success : GroupMembersRepositoryStatus.serverError,
						args.members, args.group);
				}
			}
		}

		public void AddOrUpdateMembers(List<GroupMemberBound> members)
		{
			Dictionary<GroupMemberBound, GroupMembersRepositoryStatus> results = new Dictionary<GroupMemberBound, GroupMembersRepositoryStatus>();
			// A null list throws here, before any callback runs.
			foreach (GroupMemberBound member in members)
			{
				HttpStatusCode statusCode;
				try
				{
					statusCode = webServiceProxy.AddOrUpdateGroupMember(member);

				}
				catch (Exception)
				{
					statusCode = HttpStatusCode.InternalServerError;
				}
				// Statuses are only collected when a callback exists to receive them, but the
				// proxy is still called for every member.
				if (AddOrUpdateMembersCallback != null)
				{
					GroupMembersRepositoryStatus status;
					// Examples: 201 or 204 give success, 404 gives NoDorsarenAccount, 409 gives
					// attemptToRemoveLastAdmin, and anything else, such as 403 or a caught
					// exception's 500, gives serverError.
					switch (statusCode)
					{
						case HttpStatusCode.OK:
						case HttpStatusCode.Created:
						case HttpStatusCode.NoContent:
							status = GroupMembersRepositoryStatus.success;
							break;
						case HttpStatusCode.NotFound:
							status = GroupMembersRepositoryStatus.NoDorsarenAccount;
							break;
						case HttpStatusCode.Conflict:
							status = GroupMembersRepositoryStatus.attemptToRemoveLastAdmin;
							break;
						default:
							status = GroupMembersRepositoryStatus.serverError;
							break;
					}
					// Keyed by member, so a member listed twice keeps only the status from its
					// last call.
					if (results.ContainsKey(member))
					{
						results[member] = status;
					}
					else
					{
						results.Add(member, status);
					}
				}
			}
			if (AddOrUpdateMembersCallback != null)
			{
				AddOrUpdateMembersCallback.Invoke(results);
			}
		}

		public void InviteMembers(List<GroupMemberBound> members)
		{
			log.Info("InviteMembers");
			List<InviteResult> results = new List<InviteResult>();
			InviteResult result;
			// Unlike the dictionary-based methods, this keeps one result per list entry in list
			// order, duplicates included.
			foreach (GroupMemberBound member in members)
			{
				try
				{
					result = webServiceProxy.InviteGroupMember(member);
				}
				catch (Exception e)
				{
					log.Error(e);
					result = new InviteResult(HttpStatusCode.InternalServerError);
				}
				results.Add(result);
			}
			if (InviteMebersCallback != null)
			{
				InviteMebersCallback.Invoke(results);
			}
		}

		public void JoinGroups(List<GroupMemberBound> joinedGroups)
		{
			// Saves the add/update callback, routes this call's results to JoinGroupsCallback and
			// then restores the saved one. If JoinGroupsCallback is null, the existing add/update
			// callback receives the join results. The restore is skipped if AddOrUpdateMembers
			// throws, for example on a null list.
			AddOrUpdateMembersCallbackHandler currentHandler = null;
			if (AddOrUpdateMembersCallback != null)
			{
				currentHandler = (AddOrUpdateMembersCallbackHandler)AddOrUpdateMembersCallback.Clone();
			}
			if (JoinGroupsCallback != null)
			{
				AddOrUpdateMembersCallback = JoinGroupsCallback;
			}
			AddOrUpdateMembers(joinedGroups);
			AddOrUpdateMembersCallback = currentHandler;
		}

		public void DeleteMembers(List<GroupMemberBound> members)
		{
			Dictionary<GroupMemberBound, GroupMembersRepositoryStatus> results = new Dictionary<GroupMemberBound, GroupMembersRepositoryStatus>();
			foreach (GroupMemberBound member in members)
			{
				HttpStatusCode statusCode;

				try
				{
					statusCode = webServiceProxy.DeleteGroupMember(member);
				}
				catch (Exception)
				{
					statusCode = HttpStatusCode.InternalServerError;
				}
				if (DeleteMembersCallback != null)
				{
					GroupMembersRepositoryStatus status;
					// Stricter than add/update: only 204 NoContent is success, so 200 OK maps to
					// serverError; 403 gives authError and 409 gives attemptToRemoveLastAdmin.
					switch (statusCode)
					{
						case HttpStatusCode.NoContent:
							status = GroupMembersRepositoryStatus.success;
							break;
						case HttpStatusCode.Forbidden:
							status = GroupMembersRepositoryStatus.authError;
							break;
						case HttpStatusCode.Conflict:
							status = GroupMembersRepositoryStatus.attemptToRemoveLastAdmin;
							break;
						default:
							status = GroupMembersRepositoryStatus.serverError;
							break;
					}
					if (results.ContainsKey(member))
					{
						results[member] = status;
					}
					else
					{
						results.Add(member, status);
					}
				}
			}
			if (DeleteMembersCallback != null)
			{
				DeleteMembersCallback.Invoke(results);
			}
		}
	}
}
