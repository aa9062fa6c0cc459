/*
 * Hosts a JoinGroup control that fills a dialog, gives it the group members model, and closes the
 * form when the control raises its OK or Cancel event or when Escape is pressed.
 */
#region Usings

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;
using Dorsaren.Model.Config.Groups;

#endregion

namespace Dorsaren.Forms.TeamFeedConfig.Groups
{
    public class JoinGroupForm : XtraForm
    {
        private GroupMembersModel model;
        private IContainer components;
        private JoinGroup joinGroup1;

        public JoinGroupForm(GroupMembersModel model)
        {
            InitializeComponent();
            this.model = model;
            // This must come after InitializeComponent, which sets the control's Model to null.
            joinGroup1.Model = model;
            joinGroup1.OkClick += joinGroup1_OkClick;
            // Cancel uses the OK handler, so both events simply close the form.
            joinGroup1.CancelClick += joinGroup1_OkClick;
        }

        private void joinGroup1_OkClick(object sender, System.EventArgs e)
        {
            Close();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Returning true marks Escape as handled, so the base class does not process it
            // further.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(JoinGroupForm));
            joinGroup1 = new JoinGroup();
            SuspendLayout();
            // 
            // joinGroup1
            // 
            joinGroup1.Dock = DockStyle.Fill;
            joinGroup1.Location = new Point(0, 0);
            joinGroup1.Model = null;
            joinGroup1.Name = "joinGroup1";
            joinGroup1.Size = new Size(332, 196);
            joinGroup1.TabIndex = 0;
            // 
            // JoinGroupForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(332, 196);
            Controls.Add(joinGroup1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(309, 230);
            Name = "JoinGroupForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Join Group";
            ResumeLayout(false);
        }
    }
}
