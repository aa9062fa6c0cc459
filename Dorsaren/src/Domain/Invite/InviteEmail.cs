/*
 * Base class for invitation emails created through the Outlook host of the add-in; subclasses
 * supply the group, the invitee address, the subject and the body. Display builds a join-account
 * message from a resource template and opens it for the user to edit. Send composes the subclass's
 * message, sends it through a Redemption safe mail item and then starts every MAPI sync object.
 * Both methods copy the server address and user id from the current add-in module into the
 * protected fields before building the message, and release the COM objects they created in
 * finally.
 */
using System;
using System.Windows.Forms;
using log4net;
using AddinExpress.MSO;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Domain.Invite
{
    public abstract class InviteEmail : IInviteEmail
    {
        #region Logging helper
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        public delegate void SendingErrorHandler(object sender, SendingErrorEventArgs e);

        /// <summary>
        /// Display replaces only the create-account URI and initiator tokens.
        /// </summary>
        protected const string groupEmail_placeHolder = "<%GroupEmail%>";
        protected const string groupName_placeHolder = "<%GroupName%>";
        protected const string invitationCode_placeHolder = "<%InvitationCode%>";
        protected const string inviteInitiator_placeHolder = "<%InviteInitiator%>";
        protected const string acceptInvitationUri_placeHolder = "<%AcceptInvitationUri%>";
        protected const string expiryDate_placeHolder = "<%ExpiryDate%>";
        protected const string createAccountUri_placeHolder = "<%CreateAccountUri%>";

        protected readonly string acceptUriTemplate = "/Invites/join.aspx?group={0}&s={1}";
        /// <summary>
        /// Refreshed at the start of each Display or Send call, before GetBody runs, so overrides
        /// can use them.
        /// </summary>
        protected Uri serverAddress;
        protected string currentUser;

        /// <summary>
        /// Error encountered while sending just email
        /// </summary>
        public event SendingErrorHandler SendingError;

        protected abstract Group.Group Group { get; }
        protected abstract string InviteeEmail { get; }
        protected abstract string GetBody();
        protected abstract string GetSubject();

        #region Send
        public void Display()
        {
            Outlook.MailItem mailItem = null;
            try
            {
                AddinModule dorsarenModule = AddinModule.CurrentInstance as AddinModule;
                serverAddress = dorsarenModule.ServerConnection.ServerAddr;
                currentUser = dorsarenModule.ServerConnection.Uid;
                Outlook._Application outlookApp = (dorsarenModule.HostApplication as Outlook._Application);

                // Do Initialize outlook email composer
                mailItem = (Outlook.MailItem)outlookApp.CreateItem(Outlook.OlItemType.olMailItem);
                mailItem.To = InviteeEmail;
                mailItem.Subject = "Do you want to join Dorsaren?";
                string currentServerAddress = serverAddress.AbsoluteUri;
                string relativePath = "/Account.mvc/Join";
                // Trailing slashes or backslashes are trimmed, so a server address ending in '/'
                // still yields .../Account.mvc/Join with a single slash.
                string absoluteUri = currentServerAddress.TrimEnd("/\\".ToCharArray()) + relativePath;
                string mailTemplate = Properties.Resources.InviteEmailTemplate;
                // ...and create a new URI
                mailTemplate = mailTemplate.Replace(createAccountUri_placeHolder, absoluteUri);
                mailTemplate = mailTemplate.Replace(inviteInitiator_placeHolder, currentUser);
                OutlookSecurity.SetSafeHTMLBody(mailItem, mailTemplate);
                mailItem.Categories = "Dorsaren";
                // Display(false) opens the message non-modally, so the method returns without
                // waiting for the user.
                mailItem.Display(false);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(mailItem);
            }
        }

        public void Send()
        {
            Outlook.MailItem mailItem = null;
            Redemption.SafeMailItem safeItem = null;
            try
            {
                // Do Initialize outlook email composer
                AddinModule dorsarenModule = AddinModule.CurrentInstance as AddinModule;
                serverAddress = dorsarenModule.ServerConnection.ServerAddr;
                currentUser = dorsarenModule.ServerConnection.Uid;
                Outlook._Application outlookApp = dorsarenModule.HostApplication as Outlook._Application;
                mailItem = (Outlook.MailItem)outlookApp.CreateItem(Outlook.OlItemType.olMailItem);
                mailItem.To = InviteeEmail;
                mailItem.Subject = GetSubject();
                OutlookSecurity.SetSafeHTMLBody(mailItem, GetBody());
                mailItem.Categories = ("Dorsaren, Invite");
                // Send Email
                safeItem = (Redemption.SafeMailItem)Inf.MAPIFactory.CreateNewObject(typeof(Redemption.SafeMailItem));
                safeItem.Item = mailItem;
                safeItem.Recipients.ResolveAll();
                safeItem.Send();

                // Sync up
                Outlook.NameSpace mapiNameSpace = outlookApp.GetNamespace("MAPI");
                // Outlook collections are 1-based, hence the loop from 1 to Count; starting each
                // sync object runs that send/receive group.
                if (mapiNameSpace.SyncObjects.Count > 0)
                {
                    for (int i = 1; i <= mapiNameSpace.SyncObjects.Count; i++)
                    {
                        mapiNameSpace.SyncObjects.Item(i).Start();
                    }
                }
            }
            catch (Exception exc)
            {
                // Subscribers learn which invitee failed before the exception is rethrown to the
                // caller.
                if (SendingError != null)
                {
                    SendingError(this, new SendingErrorEventArgs(InviteeEmail));
                }

                throw exc;
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(mailItem);
                Utils.ReleaseCOMIfNotNull(safeItem);
            }
        }
        #endregion
    }
}
