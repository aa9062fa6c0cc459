/*
 * Checks the typed group address, builds a MEMBER membership for the signed-in user and passes it
 * to the shared Model, then tells the host through OkClick; Cancel only raises CancelClick. Model
 * must be set before Join is clicked, because the Join handler reads Model.ServerConnection.Uid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dorsaren.Domain.Group;
using Dorsaren.Forms.Validation;
using Dorsaren.Model.Config.Groups;
using Dorsaren.Properties;

namespace Dorsaren.Forms.TeamFeedConfig.Groups
{
    /// <summary>
    /// Joins a group I was invited to: its address and the invitation code from the invitation
    /// mail. The groups model sends the request when the TeamFeed window is saved.
    /// </summary>
    public partial class JoinGroup : UserControl
    {
        public event EventHandler OkClick;
        public event EventHandler CancelClick;

        public JoinGroup()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupMembersModel Model { get; set; }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            string address = textEditGroupAddress.Text.Trim();
            // If the address fails the check, the error goes on the field and the method returns
            // before Model is touched or OkClick is raised.
            if (!FormValidations.IsEmailAddress(address))
            {
                textEditGroupAddress.ErrorText = Resources.EM_Activation_InvalidEmail;
                return;
            }
            // The address serves as both the group's mail link and its display name.
            Group group = new Group(new MailLink(address)) { Name = address };
            // The invitation code is trimmed but not checked here, so an empty code is passed on
            // as empty.
            GroupMemberBound member = new GroupMemberBound(group, new MailLink(Model.ServerConnection.Uid), RoleDefinition.MEMBER)
            {
                InviteCode = textEditInviteCode.Text.Trim()
            };
            Model.JoinGroup(member);
            // OkClick is raised only after Model.JoinGroup returns; if that call throws, the host
            // is never told.
            if (OkClick != null)
            {
                OkClick(this, EventArgs.Empty);
            }
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            if (CancelClick != null)
            {
                CancelClick(this, EventArgs.Empty);
            }
        }
    }
}
