/*
 * Builds the subject and body of a group invitation email for one InviteResult by replacing
 * placeholders in resource templates. The placeholder names, serverAddress, acceptUriTemplate and
 * currentUser come from the InviteEmail base class. The group and invitee address are read from
 * the wrapped InviteResult.
 */
using System;
using System.Web;
using O = Microsoft.Office.Interop.Outlook;
using Dorsaren.Properties;

namespace Dorsaren.Domain.Invite
{
    class GroupInviteEmail : InviteEmail
    {
        private readonly InviteResult invite;

        protected override Dorsaren.Domain.Group.Group Group
        {
            get
            {
                return invite.Group;
            }
        }

        protected override string InviteeEmail
        {
            get
            {
                return invite.Invite.Member.UserName.Address;
            }
        }

        public GroupInviteEmail(InviteResult invite)
        {
            this.invite = invite;
        }

        protected override string GetSubject()
        {
            return Resources.GroupInviteEmail_Subject.Replace(groupName_placeHolder, this.Group.Name);
        }

        protected override string GetBody()
        {
            string body;

            string link = serverAddress.AbsoluteUri.TrimEnd("/\\".ToCharArray())
                + string.Format(acceptUriTemplate,
                this.Group.EmailLink, HttpUtility.UrlEncode(invite.Invite.Member.InviteCode));

            body = Resources.GroupInviteEmailTemplate;
            
            body = body.Replace(acceptInvitationUri_placeHolder, link);
            // The body also shows the raw, unencoded code for manual entry.
            body = body.Replace(invitationCode_placeHolder, invite.Invite.Member.InviteCode);
            // The month is an abbreviated name produced with the current culture, between
            // two-digit day and four-digit year.
            body = body.Replace(expiryDate_placeHolder, invite.Invite.Expires.ToString("dd-MMM-yyyy"));
            body = body.Replace(groupEmail_placeHolder, this.Group.EmailLink.Address);
            body = body.Replace(inviteInitiator_placeHolder, currentUser);
            // The body uses the group's ToString() here, while the subject uses Group.Name.
            body = body.Replace(groupName_placeHolder, this.Group.ToString());
            
            return body;
        }
    }
}
