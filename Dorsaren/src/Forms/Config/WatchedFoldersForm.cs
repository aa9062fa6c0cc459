/*
 * Shows and edits the list of Outlook mail folders to watch. The caller sets Label, Message,
 * Folders and Model before showing the form. Load fills the list box with each folder's FullPath.
 * Add opens Outlook's folder picker and appends the chosen folder to Folders and the list unless
 * its path is already listed. Remove deletes entries from Folders by path and then rebuilds the
 * list from Folders, so the two stay in the same order. OK only closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Outlook = Microsoft.Office.Interop.Outlook;
using Dorsaren.Domain.OutlookFolderWatcher;

namespace Dorsaren.Forms.Config
{
	public class WatchedFoldersForm : DevExpress.XtraEditors.XtraForm
	{
		#region Designer Code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private DevExpress.XtraEditors.PanelControl panelFolders;
		private DevExpress.XtraEditors.SimpleButton simpleOk;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
		private DevExpress.XtraEditors.SimpleButton simpleButtonRemove;
		private DevExpress.XtraEditors.LabelControl labelMsg;
		private Dorsaren.Domain.User.Configuration model;
		private DevExpress.XtraEditors.PanelControl panelFrame;
		private PanelControl panelListGroup;
		private ListBoxControl listFolders;
		private PanelControl panelButtonsBackground;

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelFolders = new DevExpress.XtraEditors.PanelControl();
            this.lblFolders = new DevExpress.XtraEditors.LabelControl();
            this.simpleOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
            this.labelMsg = new DevExpress.XtraEditors.LabelControl();
            this.panelFrame = new DevExpress.XtraEditors.PanelControl();
            this.panelListGroup = new DevExpress.XtraEditors.PanelControl();
            this.listFolders = new DevExpress.XtraEditors.ListBoxControl();
            this.panelButtonsBackground = new DevExpress.XtraEditors.PanelControl();
            this.panelFolders.BeginInit();
            this.panelFolders.SuspendLayout();
            this.panelFrame.BeginInit();
            this.panelFrame.SuspendLayout();
            this.panelListGroup.BeginInit();
            this.panelListGroup.SuspendLayout();
            this.listFolders.BeginInit();
            this.panelButtonsBackground.BeginInit();
            this.SuspendLayout();
            // 
            // panelFolders
            // 
            this.panelFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFolders.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(150)))));
            this.panelFolders.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(218)))), ((int)(((byte)(42)))));
            this.panelFolders.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelFolders.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelFolders.Appearance.Options.UseBackColor = true;
            this.panelFolders.Appearance.Options.UseBorderColor = true;
            this.panelFolders.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelFolders.Controls.Add(this.lblFolders);
            this.panelFolders.Location = new System.Drawing.Point(0, 0);
            this.panelFolders.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelFolders.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelFolders.Margin = new System.Windows.Forms.Padding(0);
            this.panelFolders.Name = "panelFolders";
            this.panelFolders.Size = new System.Drawing.Size(305, 21);
            this.panelFolders.TabIndex = 83;
            // 
            // lblFolders
            // 
            this.lblFolders.Appearance.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblFolders.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.lblFolders.Appearance.Options.UseFont = true;
            this.lblFolders.Appearance.Options.UseForeColor = true;
            this.lblFolders.Location = new System.Drawing.Point(5, 4);
            this.lblFolders.Name = "lblFolders";
            this.lblFolders.Size = new System.Drawing.Size(89, 14);
            this.lblFolders.TabIndex = 2;
            this.lblFolders.Text = "(parameterized)";
            // 
            // simpleOk
            // 
            this.simpleOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleOk.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.simpleOk.Appearance.Options.UseFont = true;
            this.simpleOk.Location = new System.Drawing.Point(247, 169);
            this.simpleOk.Name = "simpleOk";
            this.simpleOk.Size = new System.Drawing.Size(72, 22);
            this.simpleOk.TabIndex = 84;
            this.simpleOk.Text = "OK";
            this.simpleOk.Click += new System.EventHandler(this.simpleOk_Click);
            // 
            // simpleButtonAdd
            // 
            this.simpleButtonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonAdd.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.simpleButtonAdd.Appearance.Options.UseFont = true;
            this.simpleButtonAdd.Location = new System.Drawing.Point(6, 169);
            this.simpleButtonAdd.Name = "simpleButtonAdd";
            this.simpleButtonAdd.Size = new System.Drawing.Size(72, 22);
            this.simpleButtonAdd.TabIndex = 86;
            this.simpleButtonAdd.Text = "Add...";
            this.simpleButtonAdd.ToolTip = "Add more folders to the monitor list";
            this.simpleButtonAdd.Click += new System.EventHandler(this.simpleButtonAdd_Click);
            // 
            // simpleButtonRemove
            // 
            this.simpleButtonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonRemove.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.simpleButtonRemove.Appearance.Options.UseFont = true;
            this.simpleButtonRemove.Location = new System.Drawing.Point(83, 169);
            this.simpleButtonRemove.Name = "simpleButtonRemove";
            this.simpleButtonRemove.Size = new System.Drawing.Size(72, 22);
            this.simpleButtonRemove.TabIndex = 85;
            this.simpleButtonRemove.Text = "Remove";
            this.simpleButtonRemove.ToolTip = "Remove selected folders from the monitor list";
            this.simpleButtonRemove.Click += new System.EventHandler(this.simpleButtonRemove_Click);
            // 
            // labelMsg
            // 
            this.labelMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelMsg.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelMsg.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelMsg.Appearance.Options.UseFont = true;
            this.labelMsg.Appearance.Options.UseForeColor = true;
            this.labelMsg.Location = new System.Drawing.Point(12, 139);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(77, 13);
            this.labelMsg.TabIndex = 87;
            this.labelMsg.Text = "(parameterized)";
            // 
            // panelFrame
            // 
            this.panelFrame.Appearance.BackColor = System.Drawing.Color.White;
            this.panelFrame.Appearance.Options.UseBackColor = true;
            this.panelFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFrame.Controls.Add(this.panelListGroup);
            this.panelFrame.Controls.Add(this.labelMsg);
            this.panelFrame.Controls.Add(this.simpleButtonAdd);
            this.panelFrame.Controls.Add(this.simpleButtonRemove);
            this.panelFrame.Controls.Add(this.simpleOk);
            this.panelFrame.Controls.Add(this.panelButtonsBackground);
            this.panelFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFrame.Location = new System.Drawing.Point(0, 0);
            this.panelFrame.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelFrame.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelFrame.Name = "panelFrame";
            this.panelFrame.Size = new System.Drawing.Size(325, 197);
            this.panelFrame.TabIndex = 88;
            // 
            // panelListGroup
            // 
            this.panelListGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelListGroup.Appearance.BackColor = System.Drawing.Color.White;
            this.panelListGroup.Appearance.Options.UseBackColor = true;
            this.panelListGroup.Controls.Add(this.listFolders);
            this.panelListGroup.Controls.Add(this.panelFolders);
            this.panelListGroup.Location = new System.Drawing.Point(10, 11);
            this.panelListGroup.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelListGroup.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelListGroup.Name = "panelListGroup";
            this.panelListGroup.Size = new System.Drawing.Size(306, 127);
            this.panelListGroup.TabIndex = 88;
            // 
            // listFolders
            // 
            this.listFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listFolders.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.listFolders.Appearance.Options.UseFont = true;
            this.listFolders.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.listFolders.Location = new System.Drawing.Point(3, 23);
            this.listFolders.Name = "listFolders";
            this.listFolders.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listFolders.Size = new System.Drawing.Size(301, 102);
            this.listFolders.TabIndex = 84;
            // 
            // panelButtonsBackground
            // 
            this.panelButtonsBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButtonsBackground.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelButtonsBackground.Appearance.Options.UseBackColor = true;
            this.panelButtonsBackground.Location = new System.Drawing.Point(0, 163);
            this.panelButtonsBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelButtonsBackground.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelButtonsBackground.Name = "panelButtonsBackground";
            this.panelButtonsBackground.Size = new System.Drawing.Size(326, 35);
            this.panelButtonsBackground.TabIndex = 89;
            // 
            // WatchedFoldersForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(325, 197);
            this.Controls.Add(this.panelFrame);
            this.MinimumSize = new System.Drawing.Size(330, 230);
            this.Name = "WatchedFoldersForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mail Folders to Monitor";
            this.Load += new System.EventHandler(this.WatchedFoldersForm_Load);
            this.panelFolders.EndInit();
            this.panelFolders.ResumeLayout(false);
            this.panelFolders.PerformLayout();
            this.panelFrame.EndInit();
            this.panelFrame.ResumeLayout(false);
            this.panelFrame.PerformLayout();
            this.panelListGroup.EndInit();
            this.panelListGroup.ResumeLayout(false);
            this.listFolders.EndInit();
            this.panelButtonsBackground.EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        private DevExpress.XtraEditors.LabelControl lblFolders;

        /// <summary>
        /// Must be set before Add or Remove is used; both set LocallyModified on it.
        /// </summary>
        public Dorsaren.Domain.User.Configuration Model
        {
            get { return model; }
            set { model = value; }
        }

        /// <summary>
        /// The form edits this collection directly, so each change takes effect at once rather than
        /// when OK is pressed.
        /// </summary>
        public WatchedFoldersConfig Folders { get; set; }

        WatchedFoldersConfig config = new WatchedFoldersConfig();


        public WatchedFoldersForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent, because panelFolders does not exist until that call
            // creates it.
            Dorsaren.Domain.ColorScheme.ApplyColorToGradientPanel(panelFolders, false);
        }

        /// <summary>
        /// Text for the header label above the list; it is read only in Load, so setting it after
        /// the form has loaded changes nothing.
        /// </summary>
        public string Label { get; set; }
        /// <summary>
        /// Text for the message label under the list; like Label, it is copied only once, in Load.
        /// </summary>
        public string Message { get; set; }

        private void WatchedFoldersForm_Load(object sender, EventArgs e)
        {
            lblFolders.Text = Label;
            labelMsg.Text = Message;

            // Folders must be set before the form is shown. The list holds only FullPath strings,
            // in the same order as Folders.
            foreach (WatchedFolder folder in Folders.WatchedFolder)
            {
                listFolders.Items.Add(folder.FullPath);
            }
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            Outlook.NameSpace nSpace = null;
            Outlook.MAPIFolder folder = null;
            AddinModule thisAddIn = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            try
            {
                // The Session is fetched inside the try so that the finally block releases it even
                // if PickFolder throws.
                nSpace = thisAddIn.OutlookApp.Session;
                folder = nSpace.PickFolder();
                // PickFolder returns null when the user cancels; the finally block still releases
                // the namespace.
                if (folder == null)
                {
                    return;
                }

                WatchedFolder watchedFolder = new WatchedFolder();

                watchedFolder.EntryId = folder.EntryID;
                watchedFolder.StoreId = folder.StoreID;
                watchedFolder.Name = folder.Name;
                // The full folder path is read through the late-bound helper and cast to string;
                // it becomes both the list text and the duplicate key.
                watchedFolder.FullPath = (string)Utils.OLLateBoundPropertyGetHelper(folder, "FullFolderPath");
                
                // FullPath is the only key. This duplicate check relies on the list box mirroring
                // Folders.
                if (!this.listFolders.Items.Contains(watchedFolder.FullPath))
                {
                    // Folders, the modified flag and the list box are updated together. The new
                    // path goes to the end of both lists, which keeps their order matched.
                    this.Folders.WatchedFolder.Add(watchedFolder);
                    this.Model.LocallyModified = true; 
                    this.listFolders.Items.Add(watchedFolder.FullPath);
                }
            }
            finally
            {
                // Runs on every exit path, including the cancel return and exceptions, so the COM
                // references are not left held.
                Utils.ReleaseCOMIfNotNull(folder);
                Utils.ReleaseCOMIfNotNull(nSpace);
            }
        }

        private void simpleButtonRemove_Click(object sender, EventArgs e)
        {
            bool modifiedConfigList = false;

            foreach (object sel in listFolders.SelectedItems)
            {
                // index counts the position within Folders so that RemoveAt hits the matched
                // element. It restarts at zero for each selected path because the inner loop scans
                // again from the start. For example, with [A,B,C] and B and C selected, B is found
                // at 1, leaving [A,C], and then C is found at 1.
                int index = 0;

                foreach (WatchedFolder watchedFolder in this.Folders.WatchedFolder)
                {
                    // Each selected path removes only its first match.
                    if (sel.ToString() == watchedFolder.FullPath)
                    {
                        this.Folders.WatchedFolder.RemoveAt(index);
                        this.Model.LocallyModified = true;
                        modifiedConfigList = true;
                        // Leaves the loop right after RemoveAt, so the enumeration does not go on
                        // over the changed collection.
                        break;
                    }
                    index++;
                }
            }

            // If no selected path matched, the list box is left as it was, selection included.
            if (modifiedConfigList)
            {
                // The list is rebuilt from Folders rather than edited while SelectedItems is being
                // enumerated.
                listFolders.Items.Clear();
                foreach (WatchedFolder folder in Folders.WatchedFolder)
                {
                    listFolders.Items.Add(folder.FullPath);
                }
            }
        }

        private void simpleOk_Click(object sender, EventArgs e)
        {
            // Closes without setting a DialogResult; every Add and Remove has already been applied
            // to Folders and Model.
            this.Close();
        }
    }
}
