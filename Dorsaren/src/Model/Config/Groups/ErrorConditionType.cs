namespace Dorsaren.Model.Config.Groups
{
	///<summary>
	/// Types of group messages
	///</summary>
	public enum ErrorConditionType
	{
		///<summary>
		/// This group already exists in the system.
		///</summary>
		GroupAlreadyExist,
		///<summary>
		/// You cannot remove yourself as an administrator.
		///</summary>
		AttemptToRemoveLastAdmin,
		///<summary>
		/// The user already exists in the system.
		///</summary>
		UserAlreadyExist,
		///<summary>
		/// The user no longer exists in the system.
		///</summary>
		UserNoLongerExist,
		///<summary>
		/// Failed to join a Work Group
		///</summary>
		FailedToJoinGroup,

		///<summary>
		/// Invite activation attempt failed since user has no Dorsaren account
		///</summary>
		NoDorsarenAccount_InviteUsers,

		///<summary>
		/// Add member attempt failed since user has no Dorsaren account
		///</summary>
		NoDorsarenAccount_AddUsers,

		///<summary>
		/// Invited user failed remove invitation after declining work group request.
		/// </summary>
		FailedToRemoveInvite,


		///<summary>
		/// The work group being removed could not be deleted.
		///</summary>
		FailedToDeleteGroup,

		///<summary>
		/// The users have already been invited.
		///</summary>
		UsersAlreadyInvited,

		///<summary>
		/// The email could not be sent.
		///</summary>
		CouldNotSendEmail,
	}
}
