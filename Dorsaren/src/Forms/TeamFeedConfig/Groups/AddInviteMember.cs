/*
 * Collects a target group, a list of e-mail addresses and one role, and turns each address into a
 * GroupMemberBound for that group. It then hands the whole batch to the groups model, either as
 * added members or as invitations depending on Mode. The group list comes from the model's group
 * lookup and is rebuilt whenever Model or SelectedGroup is set, so the two setters may be called
 * in either order. OkClick is raised only after the model received the batch. CancelClick is
 * raised without touching the model, and closing is left to the host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Dorsaren.Domain.Group;
using Dorsaren.Forms.Validation;
using Dorsaren.Model.Config.Groups;
using Dorsaren.Properties;

namespace Dorsaren.Forms.TeamFeedConfig.Groups
{
    /// <summary>
    /// Adds people to one of my groups, or invites them (Mode): a group, the e-mail addresses (one
    /// per line, or separated by commas or semicolons) and their role. The groups model keeps the
    /// change until the TeamFeed window is saved.
    /// </summary>
    public partial class AddInviteMember : XtraUserControl
    {
        /// <summary>
        /// The role combo is filled from this array and its selected index is used to read back
        /// into it, so the combo items and this array must keep the same order and length.
        /// </summary>
        private static readonly string[] roles = { RoleDefinition.MEMBER, RoleDefinition.MANAGER, RoleDefinition.ADMIN };

        private GroupMembersModel model;
        private Group selectedGroup;

        public event EventHandler OkClick;
        public event EventHandler CancelClick;

        public AddInviteMember()
        {
            InitializeComponent();
            comboBoxEditRole.Properties.Items.AddRange(roles);
            // Index 0 makes MEMBER the default and keeps roles[SelectedIndex] in range even if the
            // user never opens the combo.
            comboBoxEditRole.SelectedIndex = 0;
        }

        public AddingMode Mode { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupMembersModel Model
        {
            get { return model; }
            set
            {
                model = value;
                LoadGroups();
            }
        }

        /// <summary>
        /// The group chosen at first.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Group SelectedGroup
        {
            set
            {
                selectedGroup = value;
                LoadGroups();
            }
        }

        /// <summary>
        /// The first group added to a combo with no selection is chosen, and a later group equal to
        /// selectedGroup replaces that choice. For example, with groups A, B and C and
        /// selectedGroup B, A is picked first and B ends up selected.
        /// </summary>
        private void LoadGroups()
        {
            comboBoxEditGroup.Properties.Items.Clear();
            // With no model yet (SelectedGroup set before Model), the combo stays empty until
            // Model is assigned.
            if (model == null)
            {
                return;
            }
            foreach (Group group in model.MyGroupRolesLookup.Keys)
            {
                comboBoxEditGroup.Properties.Items.Add(group);
                if (group.Equals(selectedGroup) || comboBoxEditGroup.SelectedIndex < 0)
                {
                    comboBoxEditGroup.SelectedIndex = comboBoxEditGroup.Properties.Items.Count - 1;
                }
            }
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            Group group = comboBoxEditGroup.SelectedItem as Group;
            if (group == null)
            {
                // Nothing is built or sent while no group is chosen, for example when the model
                // holds no groups.
                comboBoxEditGroup.ErrorText = Resources.EM_TeamFeed_GroupRequired;
                return;
            }
            List<GroupMemberBound> members = new List<GroupMemberBound>();
            foreach (string address in memoEditAddresses.Text.Split(new[] { '\r', '\n', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (address.Trim().Length == 0)
                {
                    continue;
                }
                // One invalid address stops the whole batch, so the model gets either every entry
                // or none.
                if (!FormValidations.IsEmailAddress(address))
                {
                    labelControlError.Text = Resources.EM_Activation_InvalidEmail + " " + address.Trim();
                    return;
                }
                // Every address in the batch gets the same group and role.
                GroupMemberBound member = new GroupMemberBound(group, new MailLink(address.Trim()), roles[comboBoxEditRole.SelectedIndex]);
                if (Mode == AddingMode.Invite)
                {
                    // Shown as invited until the groups are loaded again with the server's
                    // invitation dates.
                    member.InviteDate = DateTime.UtcNow;
                    member.Expires = DateTime.MaxValue;
                }
                members.Add(member);
            }
            // Reached when the text held only separators or blanks; the error then carries no
            // address.
            if (members.Count == 0)
            {
                labelControlError.Text = Resources.EM_Activation_InvalidEmail;
                return;
            }
            if (Mode == AddingMode.Invite)
            {
                model.InviteMembers(members);
            }
            else
            {
                model.AddMembers(members);
            }
            // Raised only after a successful hand-over; on any validation error the control stays
            // as it is, showing its message.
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
