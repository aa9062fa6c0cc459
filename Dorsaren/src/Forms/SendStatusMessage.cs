/*
 * Lets the user type a short status message and send it either to Twitter or to a chosen TeamFeed
 * group. After construction, set ReplyToGroupAddress if needed and then call Setup, which fills
 * the group combo and preselects a group. Typing updates a character counter that turns red past
 * 140 characters. A successful send, or the close button, disposes the parent container; a failed
 * send leaves the control open with the text intact.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dorsaren.Domain.Status;
using Dorsaren.Domain;
using DevExpress.XtraEditors.Controls;

namespace Dorsaren.Forms
{
    public partial class SendStatusMessage : UserControl
    {
        public SendStatusMessage()
        {
            InitializeComponent();
            // Clears the designer's "0" so an empty editor shows no count, matching how
            // memoEdit_EditValueChanged treats empty text.
            labelChars.Text = String.Empty;
        }

        /// <summary>
        /// Call once, after ReplyToGroupAddress is set, because InitializeGroups reads that
        /// property and adds items without clearing the list, so a second call would duplicate
        /// every group.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void Setup()
        {
            InitializeGroups();
        }

        /// <summary>
        /// When non-empty, this address replaces the configured default as the group to preselect.
        /// </summary>
        public string ReplyToGroupAddress { get; set; }

        #region Groups
        private void InitializeGroups()
        {
            AddinModule am = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;

            // The formatter decides how each Group object stored in the combo is shown as text.
            comboBoxEditGroups.Properties.DisplayFormat.Format = new GroupNameFormatter();

            String selectedGroup = am.Configuration.DefaultTeamFeedStatusGroup;

            if (!String.IsNullOrEmpty(ReplyToGroupAddress))
            {
                selectedGroup = ReplyToGroupAddress;
            }

            // Make sure we don't update the display unnecessarily.
            DevExpress.XtraEditors.Controls.ComboBoxItemCollection coll = comboBoxEditGroups.Properties.Items;

            // Find the default group
            int defaultGroupIndex = -1;
            int i = 0;

            coll.BeginUpdate();
            try
            {
                // Only the first group whose email address matches selectedGroup, ignoring case,
                // is remembered. For example, with groups A, B and C where B matches,
                // defaultGroupIndex becomes 1, and all three groups are still added.
                foreach (Dorsaren.Domain.Group.UserGroup g in am.MasterConfiguration.UserGroups.Children)
                {
                    if (defaultGroupIndex == -1 &&
                        g.Group.Email.Address.Equals(selectedGroup, StringComparison.InvariantCultureIgnoreCase))
                    {
                        defaultGroupIndex = i;
                    }

                    coll.Add(g.Group);
                    i += 1;
                }
            }
            finally
            {
                coll.EndUpdate();
            }

            // With no match the combo stays at index -1, so the user must pick a group unless the
            // single-group rule below applies.
            if (defaultGroupIndex != -1)
                comboBoxEditGroups.SelectedIndex = defaultGroupIndex;

            // If this is the normal case and there's only one group, once select it.
            if (comboBoxEditGroups.SelectedIndex == -1 &&
                comboBoxEditGroups.Properties.Items.Count == 1)
            {
                comboBoxEditGroups.SelectedIndex = 0;
            }
        }
        #endregion
        private void cmdSendTwitter_Click(object sender, EventArgs e)
        {
            ApplicationConfiguration appConfiguration = ApplicationConfiguration.GetInstance();

            // Without a stored Twitter user id, nothing is posted and the user sees a credentials
            // message.
            if (string.IsNullOrEmpty(appConfiguration.TwitterUID))
            {
                MessageAndProgressForm.Show(Dorsaren.Properties.Resources.EM_Twitter_Credentials,
                    Dorsaren.Properties.Resources.EM_Twitter_Credentials_Caption, MessageBoxButtonsEx.OK, MessageBoxIcon.Hand);
                return;
            }

            Twitter twitter = new Twitter();
            if (!twitter.PostUpdateMessage(memoEdit.Text))
            {
                MessageAndProgressForm.Show(Dorsaren.Properties.Resources.EM_Twitter_StatusError,
                    Dorsaren.Properties.Resources.EM_Twitter_StatusError_Caption, MessageBoxButtonsEx.OK, MessageBoxIcon.Hand);
                return;
            }

            // Only a successful post closes the container. The earlier returns keep it open so the
            // message is not lost.
            this.Parent.Dispose();
        }

        private void memoEdit_EditValueChanged(object sender, EventArgs e)
        {
            // A count of 141 turns the label red and 140 turns it dim gray. The colour checks skip
            // reassigning a colour that is already set.
            int count = memoEdit.Text.Length;
            labelChars.Text = Convert.ToString(count);

            if (count == 0)
            {
                labelChars.Text = String.Empty;
                return;
            }

            if (count > 140 && labelChars.ForeColor != Color.Red)
                labelChars.ForeColor = Color.Red;
            else if (count < 141 && labelChars.ForeColor != Color.DimGray)
                labelChars.ForeColor = Color.DimGray;
        }

        private void dorsarenSimpleButtonHelp_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Statusing");
        }

        private void simpleButtonSendToTeamFeed_Click(object sender, EventArgs e)
        {
            AddinModule am = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;

            // The checks run in order: signed in, then at least one group, then a selection. The
            // message is posted only when all three pass.
            if (!am.ServerConnection.SignedIn)
            {
                TeamFeedMessageBox.Show(Dorsaren.Properties.Resources.EM_TeamFeed_AcctRequired, 
                    Dorsaren.Properties.Resources.EM_TeamFeed_AcctRequired_Caption, 
                    MessageBoxIcon.None,
                    "http://www.teamfeed-addin.example/AddinAndTeamFeed.html", true, false, false
                    );
            }

            else if (comboBoxEditGroups.Properties.Items.Count == 0)
            {
                TeamFeedMessageBox.Show(Dorsaren.Properties.Resources.EM_TeamFeed_GroupRequired, 
                    Dorsaren.Properties.Resources.EM_TeamFeed_GroupRequired_Caption,
                    MessageBoxIcon.None,
                    "http://www.teamfeed-addin.example/AddinAndTeamFeed.html", false, true, false
                    );
            }

            else if (comboBoxEditGroups.SelectedIndex == -1)
            {
                comboBoxEditGroups.ErrorText = Dorsaren.Properties.Resources.EM_TeamFeed_Status_GroupRequired;
                // Setting DialogResult.None on the parent form keeps a dialog from closing, so the
                // user can pick a group. ErrorText shows the reason beside the combo.
                this.ParentForm.DialogResult = DialogResult.None;
            }

            else
            {
                GroupStatus newStatus = new GroupStatus();
                Dorsaren.Domain.Group.Group group = comboBoxEditGroups.SelectedItem as Dorsaren.Domain.Group.Group;

                // The chosen group is saved as the new default before posting, so it is remembered
                // even if the post then fails.
                am.Configuration.DefaultTeamFeedStatusGroup = group.Email.Address;

                if (!newStatus.PostUpdateMessage(memoEdit.Text, group.Email.Address))
                {
                    MessageAndProgressForm.Show(Dorsaren.Properties.Resources.EM_TeamFeed_Status_Error,
                        Dorsaren.Properties.Resources.EM_TeamFeed_Status_Error_Caption, MessageBoxButtonsEx.OK, MessageBoxIcon.Hand);
                    return;
                }

                this.Parent.Dispose();
            }
        }

        private void comboBoxEditGroups_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // While no group is selected, the combo shows the resource placeholder text instead of
            // an empty box.
            if (comboBoxEditGroups.SelectedIndex == -1)
                e.DisplayText = Dorsaren.Properties.Resources.Status_TeamFeed_GroupDefault;
        }

        private void dorsarenSimpleButtonClose_Click(object sender, EventArgs e)
        {
            this.Parent.Dispose();
        }

        private void SendStatusMessage_Load(object sender, EventArgs e)
        {
            // Colours come from ColorScheme at load time instead of the designer's fixed DarkGray
            // border.
            panelControlBorder.Appearance.BorderColor = ColorScheme.GetBorderColor();
            ColorScheme.ApplyColorToGradientPanel(panelControlBack, false);
        }
    }
}
