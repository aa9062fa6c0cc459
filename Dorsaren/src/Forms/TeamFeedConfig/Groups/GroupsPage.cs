/*
 * Binds the member grid to the groups model's GroupMembers list, and has each button turn the
 * selected row and the name, address and role editors into one model call. Setting Model
 * subscribes to the model's error and load-completed callbacks. Loading starts from either the
 * Model setter or VisibleChanged, whichever first finds the page visible with an uninitialized
 * model. Errors raised by the model, and a failed create done here, all go through
 * model_ErrorCondition, which writes them to the status label. Selecting a row copies its group's
 * name, address and role into the editors that the rename, create and set-role buttons then read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.Invite;
using Dorsaren.Forms.Validation;
using Dorsaren.Model.Config.Groups;
using Dorsaren.Properties;

namespace Dorsaren.Forms.TeamFeedConfig.Groups
{
    /// <summary>
    /// The "Groups" page of the TeamFeed window: my groups with their members and invitations,
    /// loaded from the server when the page is first shown. Groups are created, renamed, deleted
    /// and joined, and members added, invited, given another role or removed; the groups model
    /// keeps every change until the window is saved.
    /// </summary>
    public partial class GroupsPage : XtraUserControl
    {
        /// <summary>
        /// Must stay in the same order as the role combo items, because the selected index is used
        /// to read from this array.
        /// </summary>
        private static readonly string[] roles = { RoleDefinition.MEMBER, RoleDefinition.MANAGER, RoleDefinition.ADMIN };

        private GroupMembersModel model;

        public GroupsPage()
        {
            InitializeComponent();
            comboBoxEditRole.Properties.Items.AddRange(roles);
            comboBoxEditRole.SelectedIndex = 0;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupMembersModel Model
        {
            get { return model; }
            set
            {
                model = value;
                model.ErrorCondition += model_ErrorCondition;
                // This is an assignment rather than a subscription, so it replaces any completion
                // callback set earlier.
                model.LoadIfNeededAsyncCompleted = model_LoadIfNeededAsyncCompleted;
                gridMembers.DataSource = model.GroupMembers;
                LoadIfShown();
            }
        }

        private void GroupsPage_VisibleChanged(object sender, EventArgs e)
        {
            LoadIfShown();
        }

        private void LoadIfShown()
        {
            // A hidden page, a missing model or an already initialized model starts no load, so
            // repeated VisibleChanged events never start a second one.
            if (Visible && model != null && !model.Initialized)
            {
                labelControlStatus.Text = "Loading...";
                model.LoadIfNeededAsync();
            }
        }

        private void model_LoadIfNeededAsyncCompleted(object sender, LoadFromServerCompletedEventArgs e)
        {
            // The errors are bit flags. NotSignedIn is tested first and wins when both it and
            // NoData are set.
            if ((e.Errors & LoadDataError.NotSignedIn) != 0)
            {
                labelControlStatus.Text = Resources.Login_NotSignedIn;
            }
            else if ((e.Errors & LoadDataError.NoData) != 0)
            {
                labelControlStatus.Text = "You are not a member of any group yet.";
            }
            else
            {
                labelControlStatus.Text = string.Empty;
            }
        }

        /// <summary>
        /// Shows what went wrong, e.g. "User already exist: ann@example.org"; invitees without an
        /// account are offered their account-creation mail.
        /// </summary>
        private void model_ErrorCondition(object sender, ErrorConditionEventArgs e)
        {
            List<string> details = new List<string>();
            IEnumerable items = e.ErrorDetails as IEnumerable;
            // A GroupMembersBound is unwrapped so that its members, not the wrapper, are listed.
            if (e.ErrorDetails is GroupMembersBound)
            {
                items = ((GroupMembersBound)e.ErrorDetails).Members;
            }
            // A string is itself IEnumerable and would otherwise be listed character by character,
            // so it takes the single-value branch.
            if (items != null && !(items is string))
            {
                foreach (object item in items)
                {
                    GroupMemberBound member = item as GroupMemberBound;
                    InviteResult invite = item as InviteResult;
                    // A member shows its address, an invite result shows its invited member's
                    // address, and anything else shows its string form.
                    details.Add(member != null ? member.UserName.Address : invite != null ? invite.Invite.Member.UserName.Address : Convert.ToString(item));
                }
            }
            else if (e.ErrorDetails != null)
            {
                details.Add(Convert.ToString(e.ErrorDetails));
            }
            // Turns the condition name into words: underscores become spaces, and a space goes
            // before each capital that follows a lowercase letter. For example, GroupAlreadyExist
            // becomes "Group Already Exist".
            string condition = System.Text.RegularExpressions.Regex.Replace(e.ConditionType.ToString().Replace("_", " "), "(?<=[a-z])([A-Z])", " $1");
            labelControlStatus.Text = condition + ": " + string.Join(", ", details.ToArray());
            if (e.ConditionType == ErrorConditionType.NoDorsarenAccount_InviteUsers &&
                MessageAndProgressForm.Show(string.Format(Resources.EM_GroupsConfig_SendCreateAccountInvites_NotDorsarenUsers, string.Join(", ", details.ToArray())),
                    Resources.EM_MessageBox_DefaultCaption, MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question) == DialogResultEx.Yes)
            {
                // The cast relies on this condition type always carrying a List<InviteResult> as
                // its details.
                model.SendCreateAccountsInvites((List<InviteResult>)e.ErrorDetails);
            }
        }

        private GroupMemberBound SelectedRow
        {
            // Null when the grid has no current row, or when the row is not bound to a
            // GroupMemberBound.
            get { return gridMembers.CurrentRow == null ? null : gridMembers.CurrentRow.DataBoundItem as GroupMemberBound; }
        }

        private Group SelectedGroup
        {
            get { return SelectedRow == null ? null : SelectedRow.Group; }
        }

        private void gridMembers_SelectionChanged(object sender, EventArgs e)
        {
            Group group = SelectedGroup;
            // With no selection the editors keep their text, so a name typed for a new group is
            // not overwritten.
            if (group != null)
            {
                textEditGroupName.Text = group.Name;
                textEditGroupAddress.Text = group.EmailLink == null ? string.Empty : group.EmailLink.Address;
                // The role is looked up by its text in roles. An unknown role gives -1, which
                // Math.Max turns into 0, showing MEMBER.
                comboBoxEditRole.SelectedIndex = Math.Max(0, Array.IndexOf(roles, SelectedRow.RoleType.ToString()));
            }
        }

        /// <summary>
        /// Members show by address; the other columns are text already.
        /// </summary>
        private void gridMembers_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            MailLink link = e.Value as MailLink;
            if (link != null)
            {
                e.Value = link.Address;
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// A new group needs a name and an address; an address without a domain gets the
        /// configured group address suffix.
        /// </summary>
        private void simpleButtonCreateGroup_Click(object sender, EventArgs e)
        {
            string name = textEditGroupName.Text.Trim();
            string address = textEditGroupAddress.Text.Trim();
            string suffix = model.MasterConfiguration.UserConfiguration.DefaultGroupAddressSuffix;
            if (!address.Contains("@") && !string.IsNullOrEmpty(suffix))
            {
                address += suffix.StartsWith("@") ? suffix : "@" + suffix;
            }
            // A missing name is reported with the same invalid-address error on the address field.
            if (name.Length == 0 || !FormValidations.IsEmailAddress(address))
            {
                textEditGroupAddress.ErrorText = Resources.EM_Activation_InvalidEmail;
                return;
            }
            textEditGroupAddress.ErrorText = string.Empty;
            if (!model.CreateGroup(new Group(new MailLink(address)) { Name = name }))
            {
                model_ErrorCondition(model, new ErrorConditionEventArgs(ErrorConditionType.GroupAlreadyExist, address));
            }
        }

        private void simpleButtonRenameGroup_Click(object sender, EventArgs e)
        {
            // Blank names are ignored without any message; the trimmed name is sent.
            if (SelectedGroup != null && textEditGroupName.Text.Trim().Length > 0)
            {
                model.UpdateGroup(SelectedGroup, textEditGroupName.Text.Trim());
            }
        }

        private void simpleButtonDeleteGroup_Click(object sender, EventArgs e)
        {
            Group group = SelectedGroup;
            // Deletion happens only after the user answers Yes; with no row selected nothing is
            // asked.
            if (group != null &&
                MessageAndProgressForm.Show(string.Format("Delete the group '{0}' for all its members?", group.Name),
                    Resources.EM_MessageBox_DefaultCaption, MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question) == DialogResultEx.Yes)
            {
                model.DeleteGroup(group);
            }
        }

        private void simpleButtonJoinGroup_Click(object sender, EventArgs e)
        {
            using (JoinGroupForm form = new JoinGroupForm(model))
            {
                form.ShowDialog(this);
            }
        }

        private void simpleButtonAddMembers_Click(object sender, EventArgs e)
        {
            ShowAddInviteMemberForm(AddingMode.Add);
        }

        private void simpleButtonInvite_Click(object sender, EventArgs e)
        {
            ShowAddInviteMemberForm(AddingMode.Invite);
        }

        private void ShowAddInviteMemberForm(AddingMode mode)
        {
            // The current row's group, or null when there is none, is passed on as the group
            // chosen at first.
            using (AddInviteMemberForm form = new AddInviteMemberForm(model, SelectedGroup) { Mode = mode })
            {
                form.ShowDialog(this);
            }
        }

        private void simpleButtonChangeRole_Click(object sender, EventArgs e)
        {
            GroupMemberBound member = SelectedRow;
            // Invitation rows are skipped, so only actual members can have their role changed.
            if (member != null && !member.IsInvite)
            {
                // The role is written on the bound row before the model call, and Refresh redraws
                // the grid so it shows the new role.
                member.Role = roles[comboBoxEditRole.SelectedIndex];
                model.ChangeMemberRole(member);
                gridMembers.Refresh();
            }
        }

        /// <summary>
        /// Removes the member, or withdraws the invitation.
        /// </summary>
        private void simpleButtonRemove_Click(object sender, EventArgs e)
        {
            GroupMemberBound member = SelectedRow;
            if (member == null)
            {
                return;
            }
            // Invitations and members are removed through different model calls, chosen by
            // IsInvite.
            if (member.IsInvite)
            {
                model.DeleteGroupInvite(member);
            }
            else
            {
                model.DeleteMember(member);
            }
        }
    }
}
