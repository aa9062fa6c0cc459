/*
 * Carries the outcome of one group invite: the invite, the HTTP status it got, an optional group,
 * and a repository status derived from that HTTP status. The narrower constructors all chain into
 * the three-argument one, which sets HttpStatus through its setter so Status is always derived in
 * one place. Group is read-only and can be set only by that constructor.
 */
using System.Net;
using static Dorsaren.Domain.Group.GroupMembersRepository;


namespace Dorsaren.Domain.Invite
{

	public class InviteResult
	{
        #region FIELDS
        private HttpStatusCode httpStatus;
        private GroupMembersRepositoryStatus status;
        private GroupInvite invite;
        readonly Group.Group group;
        #endregion
        #region PROPERTIES
        public HttpStatusCode HttpStatus
		{
			get { return httpStatus; }
			// Only OK and Created map to success, Conflict to invitationAlreadyExists, and
			// Forbidden or NotFound to serverError. Any other code leaves Status as it was, which
			// is the enum's default on a new object.
			set { httpStatus = value;                
				switch (httpStatus)
				{
					case HttpStatusCode.OK:
					case HttpStatusCode.Created:
					status = GroupMembersRepositoryStatus.success;
					break;
					case HttpStatusCode.Conflict:
					status = GroupMembersRepositoryStatus.invitationAlreadyExists;
					break;
					case HttpStatusCode.Forbidden:
					case HttpStatusCode.NotFound:
					status = GroupMembersRepositoryStatus.serverError;
					break;
					
				}}
		}

		public GroupInvite Invite
		{
			get { return invite; }
			set { invite = value; }
		}

		public GroupMembersRepositoryStatus Status
		{
			get { return status; }
		}

        public Group.Group Group
		{
			get { return group; }
		}

        #endregion PROPERTIES

        #region Constructors
		public InviteResult()
		{
			
		}
		public InviteResult(GroupInvite invite, HttpStatusCode status, Group.Group Group)
		{
			Invite = invite;
			HttpStatus = status;
            group = Group;
		}
        /// <summary>
        /// Passes InternalServerError, which hits no case in the switch, so Status keeps its
        /// default value.
        /// </summary>
        public InviteResult(GroupInvite invite): this(invite, HttpStatusCode.InternalServerError,null)
        {
            
        }

        /// <summary>
        /// Chains through the two-argument constructor, so the invite and the group both end up
        /// null.
        /// </summary>
        public InviteResult(HttpStatusCode status) : this(null, status)
        {

        }

		public InviteResult(GroupInvite invite, HttpStatusCode status) : this(invite, status, null)
		{

		}
	#endregion Constructors
	}
}
