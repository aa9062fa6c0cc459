/*
 * Builds the subject and body of a group invite email by replacing placeholder tokens in resource
 * text templates with the group's name and email address, the inviting user, links built from the
 * server address, and the invite's expiry date. The group and the invitee address come from the
 * InviteResult passed to the constructor.
 */
using System.Web;
using Dorsaren.Properties;

namespace Dorsaren.Domain.Invite
{
    internal class CreateAccountInviteEmail : InviteEmail
    {
        private readonly InviteResult invite;

        protected override Group.Group Group
        {
            get { return invite.Group; }
        }

        protected override string InviteeEmail
        {
            get { return invite.Invite.Member.UserName.Address; }
        }

        private readonly string createAccountUri = "/Account.mvc/Join";

        public CreateAccountInviteEmail(InviteResult invitedMember)
        {
            invite = invitedMember;
        }

        protected override string GetSubject()
        {
            return Resources.GroupInviteEmail_Subject.Replace(groupName_placeHolder, Group.Name);
        }

        protected override string GetBody()
        {
            // The invite code is URL-encoded so characters in it cannot break the link.
            string acceptInvitationUri = serverAddress.AbsoluteUri.TrimEnd(new char[] { '/', '\\' }) + string.Format(
                acceptUriTemplate,
                Group.EmailLink,
                HttpUtility.UrlEncode(invite.Invite.Member.InviteCode));

            // Trailing slashes and backslashes are trimmed so the path, which starts with a slash,
            // joins without a doubled separator.
            var createAccountUriFull = serverAddress.AbsoluteUri.TrimEnd(new char[] { '/', '\\' }) + createAccountUri;
            string body = Resources.CreateAccountInviteEmailTemplate;
            body = body.Replace(createAccountUri_placeHolder, createAccountUriFull);
            body = body.Replace(groupEmail_placeHolder, Group.EmailLink.Address);
            body = body.Replace(inviteInitiator_placeHolder, currentUser);
            body = body.Replace(groupName_placeHolder, Group.ToString());
            body = body.Replace(acceptInvitationUri_placeHolder, acceptInvitationUri);
            // Formatted as day, abbreviated month and four-digit year, with month names from the
            // current culture.
            body = body.Replace(expiryDate_placeHolder, invite.Invite.Expires.ToString("dd-MMM-yyyy"));

            return body;
        }
    }
}
