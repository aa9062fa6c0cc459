/*
 * Static helpers that wrap one InviteResult in an IInviteEmail, either for creating an account or
 * for joining a group.
 */
using Dorsaren.Domain.Group;

namespace Dorsaren.Domain.Invite
{
    class InviteEmailFactory
    {
        public static IInviteEmail CreateInviteEmail_ToCreateAccount(InviteResult member)
        {            
            return new CreateAccountInviteEmail(member);
        }

        public static IInviteEmail CreateInviteEmail_ToJoinGroup(InviteResult invite)
        {
            return new GroupInviteEmail(invite);
        }
    }
}
