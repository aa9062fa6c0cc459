/*
 * Shows a status message in a read-only rich text box, with View, View All and Reply links
 * underneath. Setting StatusMessage shows or hides those links. The View links and links inside
 * the text go through OpenLink, which only starts web or mail links. Reply opens a single send
 * form near the toolbar button, and clicking an @mention in the text opens a profile page on the
 * connected server.
 */
using System;
using System.Text.RegularExpressions;
using Dorsaren.Domain.Status;
using System.Drawing;
using System.Windows.Forms;
using System.Windows;
using System.Reflection;
using Dorsaren.Properties;

namespace Dorsaren.Forms.Info
{
    public partial class StatusInfo : UserControl
    {

        #region Helper Variables
        /// <summary>
        /// One logger for the whole class, named after the declaring type.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Properties
        /// <summary>
        /// the StatusMessage instance represents all of the data that is shown to the user
        /// on the StatusInfo control.
        /// </summary>
        public StatusMessage StatusMessage
        {
            get
            {
                return statusMessage;
            }
            set
            {                
                statusMessage = value;
                // The links are shown only while a message is set, because their handlers read
                // StatusMessage without a null check.
                linkLabelView.Visible = !(statusMessage == null);
                linkLabelViewAll.Visible = !(statusMessage == null);
                linkLabelReply.Visible = !(statusMessage == null);
            }
        }
        #endregion

        #region Helper Member Variables
        private StatusMessage statusMessage;
        #endregion

        #region Constructors
        
        public StatusInfo()
        {
            InitializeComponent();
            // Replaces the text set in the designer with a caption from the resources until a
            // message is shown.
            rtbStatus.Text = Resources.EM_GroupsConfig_SendCreateAccountInvites_NotDorsarenUsers_Caption;
        }
        #endregion

        #region Private Methods
        private void rtbStatus_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            OpenLink(e.LinkText);
        }
        
        private void linkLabelView_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenLink(StatusMessage.ViewHref);
        }

        private void linkLabelViewAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenLink(StatusMessage.ViewAllHref);
        }

        /// <summary>
        /// Opens web and mail links in the default handler; other kinds of links are not started.
        /// </summary>
        private static void OpenLink(string link)
        {
            Uri uri;
            if (string.IsNullOrEmpty(link) ||
                !(Uri.TryCreate(link, UriKind.Absolute, out uri) || Uri.TryCreate("http://" + link, UriKind.Absolute, out uri)))
            {
                log.WarnFormat("Link not opened: {0}", link);
                return;
            }

            // Only http, https and mailto are passed to the shell; every other scheme, such as
            // file, is logged instead.
            if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto)
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            else
                log.WarnFormat("Link not opened: {0}", link);
        }
        

        private void linkLabelReply_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AddinModule curAddinModule = (AddinModule)AddinModule.CurrentInstance;

            // Any form already open is closed first, so the add-in tracks only one send form at a
            // time.
            if (curAddinModule.SendStatusMessageForm != null)
                curAddinModule.SendStatusMessageForm.Close();

            // The reply is prefilled with the sender's screen name and a trailing space, ready for
            // typing.
            curAddinModule.SendStatusMessageForm = new SendStatusMessageForm(StatusMessage.Group, StatusMessage.Screen_Name + " ");
            Dorsaren.OutlookWin32Window win = new OutlookWin32Window();
            win.SetParent(curAddinModule.OutlookApp.ActiveWindow(), curAddinModule.SendStatusMessageForm.Handle);

            // decide on where the new StatusMessageForm should open.
            // It should open at the bottom left of the status message button.
            System.Drawing.Point? location = null;
            var btn = curAddinModule.ExplorerCommandBarHandler.StatusMessageButton;
            // If the toolbar button is missing, location stays null and Show gets no position.
            if (btn != null)
            {
                int top = btn.Top + btn.Height;
                int left = btn.Left;
                location = new System.Drawing.Point(left, top);
            }
            
            curAddinModule.SendStatusMessageForm.Show(location, false);
        }


        #endregion

        private void rtbStatus_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks do nothing while no message is set.
            if (statusMessage == null) return;

            AddinModule curAddinModule = (AddinModule)AddinModule.CurrentInstance;


            int p = rtbStatus.GetCharIndexFromPosition(e.Location);
            string content = rtbStatus.Text;

            // Finds @ followed by characters that are neither whitespace nor @, ending at a word
            // boundary; "@bob," matches "@bob".
            string pattern = @"@[^\s@]+\b";

            Regex rxMentions = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            MatchCollection myMatches = rxMentions.Matches(content);

            if (myMatches.Count > 0 )
            {
                foreach (Match m in myMatches)
                {
                    // The bounds are strict, so in "hi @bob" (match at index 3, length 4) only
                    // indexes 4 to 6 count, and a click on the @ itself opens nothing.
                    if (m.Index < p && p < m.Length + m.Index)
                    {
                        log.InfoFormat("start: {0}; end:{1}", m.Index, m.Length);
                        log.Info(content.Substring(m.Index, m.Length));

                        // The profile URL uses the message's EmailAddress, not the text of the
                        // mention that was clicked.
                        String url = curAddinModule.ServerConnection.ServerAddr + "/Profile.mvc?Show/" + statusMessage.EmailAddress;
                        System.Diagnostics.Process.Start(url);
                    }
                }
            }
            
        }

    }
}
