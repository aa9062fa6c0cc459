/*
 * Dialog that wraps an AddInviteMember control for adding or inviting group members. The
 * constructor hands the members model and the selected group to the control and subscribes to its
 * OK and Cancel clicks, both of which close the form. Escape closes it as well. Setting Mode
 * updates both the control and the window title.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorsaren.Domain.Group;

namespace Dorsaren.Forms.TeamFeedConfig.Groups
{
	public class AddInviteMemberForm : XtraForm
	{
		private const string form_title_template = "{0} Members";

		private IContainer components = null;
		private AddInviteMember addMember1;
		private bool initialized;
		private AddingMode mode;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddInviteMemberForm));
            this.addMember1 = new Dorsaren.Forms.TeamFeedConfig.Groups.AddInviteMember();
            this.SuspendLayout();
            // 
            // addMember1
            // 
            this.addMember1.Appearance.BackColor = System.Drawing.Color.White;
            this.addMember1.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.addMember1.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.addMember1.Appearance.Options.UseBackColor = true;
            this.addMember1.Appearance.Options.UseForeColor = true;
            this.addMember1.Appearance.Options.UseTextOptions = true;
            this.addMember1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addMember1.Location = new System.Drawing.Point(0, 0);
            this.addMember1.Mode = Dorsaren.Forms.TeamFeedConfig.Groups.AddingMode.Add;
            this.addMember1.Model = null;
            this.addMember1.Name = "addMember1";
            this.addMember1.Size = new System.Drawing.Size(321, 268);
            this.addMember1.TabIndex = 0;
            // 
            // AddInviteMemberForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(321, 268);
            this.Controls.Add(this.addMember1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(305, 275);
            this.Name = "AddInviteMemberForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "{0} Members";
            this.ResumeLayout(false);

		}
		#endregion

		private Group selectedGroup
		{
			set
			{
				addMember1.SelectedGroup = value;
			}
		}

		/// <summary>
		/// Passes a null model and a null group on to the control.
		/// </summary>
		public AddInviteMemberForm()
			: this(null, null)
		{
		}

		public AddInviteMemberForm(Model.Config.Groups.GroupMembersModel model, Group selectedGroup)
		{
			InitializeComponent();
			addMember1.Model = model;
			this.selectedGroup = selectedGroup;
			SignForEvents();
		}

		private string LabelVerb
		{
			set
			{
				// Replaces the designer's placeholder title; for example, AddingMode.Add gives
				// "Add Members".
				this.Text = String.Format(form_title_template, value);
			}
		}

		public AddingMode Mode
		{
			get
			{
				return mode;
			}
			set
			{
				mode = value;
				LabelVerb = mode.ToString();
				addMember1.Mode = mode;
			}
		}

		public void SignForEvents()
		{
			// The guard stops repeated calls of this public method from subscribing the handlers
			// twice, which would make each click call Close twice.
			if (!initialized)
			{
				addMember1.OkClick += new EventHandler(addMember1_CloseForm);
				addMember1.CancelClick += new EventHandler(addMember1_CloseForm);
				initialized = true;
			}
		}

		private void addMember1_CloseForm(object sender, EventArgs e)
		{
			Close();
		}

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                // Returning true marks the key as handled, so the base class does not process it
                // further.
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
