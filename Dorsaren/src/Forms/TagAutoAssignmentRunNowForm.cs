/*
 * Dialog that runs one tag auto-assignment rule right away over folders the user picks in an
 * Outlook folder tree. On load, the tree is set to show Outlook folders only and then filled. The
 * explorer's current folder is preselected, and the rule's text is shown under the folder box.
 * Closing the folder popup refreshes the summary text. Run asks for confirmation, gives the
 * local-folder selections to a folder runner that works under a progress dialog, reports how many
 * items were tagged and whether errors occurred, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using log4net;
using System.Reflection;
using Dorsaren.Domain.TagAutoAssignment;
using Dorsaren.Domain.Search;
using Dorsaren.Forms.Search;
using Dorsaren.Inf;
using Dorsaren.Properties;
using AddinExpress.MSO;

namespace Dorsaren.Forms
{
    public class TagAutoAssignmentRunNowForm : XtraForm
    {
        /// <summary>
        /// Logger named after the declaring type, resolved once through reflection.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod()
                                                  .DeclaringType);

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelTitleBackground;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl labelInstructions;
        private DevExpress.XtraEditors.LabelControl labelTitle;
        private DevExpress.XtraEditors.SimpleButton Ok;
        private DevExpress.XtraEditors.PanelControl panelBottomButtonBorder;
        private DevExpress.XtraEditors.PopupContainerEdit searchLocationsPopupController;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private SearchLocationsTree searchLocationsTree;
        private DevExpress.XtraEditors.LabelControl runInFolderLabel;
        private DevExpress.XtraEditors.LabelControl labelRuleDescription;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton cancelButton;

        /// <summary>
        /// Rule to apply. Its ToString text is shown as the rule description, and it is handed to
        /// the folder runner on Run.
        /// </summary>
        private TagAutoAssignment autoAssignment;

        public TagAutoAssignmentRunNowForm(TagAutoAssignment autoAssignment)
        {
            InitializeComponent();
            // The handler reads autoAssignment. That field is set below, still inside the
            // constructor, so it is assigned before Load can fire.
            this.Load += TagAutoAssignmentRunNowForm_Load;

            this.autoAssignment = autoAssignment;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagAutoAssignmentRunNowForm));
            this.panelTitleBackground = new DevExpress.XtraEditors.PanelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelInstructions = new DevExpress.XtraEditors.LabelControl();
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.Ok = new DevExpress.XtraEditors.SimpleButton();
            this.panelBottomButtonBorder = new DevExpress.XtraEditors.PanelControl();
            this.searchLocationsPopupController = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.runInFolderLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelRuleDescription = new DevExpress.XtraEditors.LabelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.searchLocationsTree = new SearchLocationsTree();
            ((System.ComponentModel.ISupportInitialize)(this.panelTitleBackground)).BeginInit();
            this.panelTitleBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottomButtonBorder)).BeginInit();
            this.panelBottomButtonBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchLocationsPopupController.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitleBackground
            // 
            this.panelTitleBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTitleBackground.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelTitleBackground.Appearance.BackColor2 = System.Drawing.Color.White;
            this.panelTitleBackground.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelTitleBackground.Appearance.Options.UseBackColor = true;
            this.panelTitleBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelTitleBackground.Controls.Add(this.pictureEdit1);
            this.panelTitleBackground.Controls.Add(this.labelInstructions);
            this.panelTitleBackground.Controls.Add(this.labelTitle);
            this.panelTitleBackground.Location = new System.Drawing.Point(-1, -1);
            this.panelTitleBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelTitleBackground.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelTitleBackground.Name = "panelTitleBackground";
            this.panelTitleBackground.Size = new System.Drawing.Size(399, 60);
            this.panelTitleBackground.TabIndex = 82;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.pictureEdit1.Location = new System.Drawing.Point(8, 10);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pictureEdit1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(57, 29);
            this.pictureEdit1.TabIndex = 62;
            // 
            // labelInstructions
            // 
            this.labelInstructions.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelInstructions.Appearance.Options.UseForeColor = true;
            this.labelInstructions.Appearance.Options.UseTextOptions = true;
            this.labelInstructions.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelInstructions.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelInstructions.Location = new System.Drawing.Point(71, 28);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(252, 13);
            this.labelInstructions.TabIndex = 61;
            this.labelInstructions.Text = "Choose folders to run tag auto assignments on now";
            // 
            // labelTitle
            // 
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelTitle.Appearance.Options.UseFont = true;
            this.labelTitle.Appearance.Options.UseForeColor = true;
            this.labelTitle.Location = new System.Drawing.Point(72, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(157, 18);
            this.labelTitle.TabIndex = 60;
            this.labelTitle.Text = "Auto Assign Tags Now";
            // 
            // Ok
            // 
            this.Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Ok.Location = new System.Drawing.Point(309, 8);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(76, 22);
            this.Ok.TabIndex = 84;
            this.Ok.Text = "Run";
            this.Ok.Click += new System.EventHandler(this.Ok_Click);
            // 
            // panelBottomButtonBorder
            // 
            this.panelBottomButtonBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBottomButtonBorder.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelBottomButtonBorder.Appearance.Options.UseBackColor = true;
            this.panelBottomButtonBorder.Controls.Add(this.cancelButton);
            this.panelBottomButtonBorder.Controls.Add(this.Ok);
            this.panelBottomButtonBorder.Location = new System.Drawing.Point(-2, 169);
            this.panelBottomButtonBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelBottomButtonBorder.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelBottomButtonBorder.Name = "panelBottomButtonBorder";
            this.panelBottomButtonBorder.Size = new System.Drawing.Size(399, 39);
            this.panelBottomButtonBorder.TabIndex = 87;
            // 
            // searchLocationsPopupController
            // 
            this.searchLocationsPopupController.Location = new System.Drawing.Point(90, 74);
            this.searchLocationsPopupController.Name = "searchLocationsPopupController";
            this.searchLocationsPopupController.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.searchLocationsPopupController.Properties.PopupControl = this.popupContainerControl1;
            this.searchLocationsPopupController.Size = new System.Drawing.Size(292, 20);
            this.searchLocationsPopupController.TabIndex = 88;
            this.searchLocationsPopupController.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.searchLocationsPopupController_Closed);
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Controls.Add(this.searchLocationsTree);
            this.popupContainerControl1.Location = new System.Drawing.Point(93, 130);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(301, 164);
            this.popupContainerControl1.TabIndex = 89;
            // 
            // runInFolderLabel
            // 
            this.runInFolderLabel.Location = new System.Drawing.Point(13, 77);
            this.runInFolderLabel.Name = "runInFolderLabel";
            this.runInFolderLabel.Size = new System.Drawing.Size(67, 13);
            this.runInFolderLabel.TabIndex = 90;
            this.runInFolderLabel.Text = "Run in Folder:";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(55, 111);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(25, 13);
            this.labelControl1.TabIndex = 91;
            this.labelControl1.Text = "Rule:";
            // 
            // labelRuleDescription
            // 
            this.labelRuleDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelRuleDescription.Location = new System.Drawing.Point(90, 111);
            this.labelRuleDescription.Name = "labelRuleDescription";
            this.labelRuleDescription.Size = new System.Drawing.Size(290, 13);
            this.labelRuleDescription.TabIndex = 1;
            this.labelRuleDescription.Text = "labelControl2";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(228, 8);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(76, 22);
            this.cancelButton.TabIndex = 85;
            this.cancelButton.Text = "Cancel";
            // 
            // searchLocationsTree
            // 
            this.searchLocationsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchLocationsTree.Location = new System.Drawing.Point(0, 0);
            this.searchLocationsTree.Model = null;
            this.searchLocationsTree.Name = "searchLocationsTree";
            this.searchLocationsTree.OutlookFoldersOnlyView = false;
            this.searchLocationsTree.Size = new System.Drawing.Size(301, 164);
            this.searchLocationsTree.TabIndex = 0;
            // 
            // TagAutoAssignmentRunNowForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(394, 206);
            this.Controls.Add(this.labelRuleDescription);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.runInFolderLabel);
            this.Controls.Add(this.searchLocationsPopupController);
            this.Controls.Add(this.panelTitleBackground);
            this.Controls.Add(this.panelBottomButtonBorder);
            this.Controls.Add(this.popupContainerControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TagAutoAssignmentRunNowForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Auto Assign Tags Now";
            ((System.ComponentModel.ISupportInitialize)(this.panelTitleBackground)).EndInit();
            this.panelTitleBackground.ResumeLayout(false);
            this.panelTitleBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottomButtonBorder)).EndInit();
            this.panelBottomButtonBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchLocationsPopupController.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The folders-only flag is set before Populate so the tree is built with that view.
        /// Preselection comes before the summary update so the box text reflects the preselected
        /// folder.
        /// </summary>
        void TagAutoAssignmentRunNowForm_Load(object sender, EventArgs e)
        {
            searchLocationsTree.OutlookFoldersOnlyView = true;
            searchLocationsTree.Populate();
            PreSelectCurrentFolder();
            UpdateSearchLocationsText();

            labelRuleDescription.Text = autoAssignment.ToString();
        }

        /// <summary>
        /// If no folder info is obtained, an error is logged and the tree selection is left as
        /// Populate made it.
        /// </summary>
        public void PreSelectCurrentFolder()
        {
            log.Info("PreSelectCurrentFolder");
            OutlookFolderInfo folderInfo = GetCurrentFolderInfo();
            if (folderInfo == null)
            {
                log.Error("Couldn't get folder info for the current folder in explorer");
                return;
            }
            searchLocationsTree.MarkFolderSelected(folderInfo);
            log.Info("PreSelectCurrentFolder ended");
        }

        /// <summary>
        /// Builds an OutlookFolderInfo from the store and entry IDs of the active explorer's
        /// current folder. There is no catch, so exceptions from these Outlook calls reach the
        /// caller. The finally block still releases whichever COM objects were already obtained.
        /// </summary>
        private OutlookFolderInfo GetCurrentFolderInfo()
        {
            AddinModule m_AddinModule = AddinModule.CurrentInstance as AddinModule;
            Outlook.Explorer curExplorer = null;
            Outlook.MAPIFolder curFolder = null;
            OutlookFolderInfo folderInfo = null;

            try
            {
                curExplorer = m_AddinModule.OutlookApp.ActiveExplorer();
                curFolder = curExplorer.CurrentFolder;
                folderInfo = new OutlookFolderInfo(curFolder.StoreID, curFolder.EntryID);
            }
            finally
            {
                Dorsaren.Utils.ReleaseCOMIfNotNull(curExplorer);
                Dorsaren.Utils.ReleaseCOMIfNotNull(curFolder);
            }

            return folderInfo;
        }

        /// <summary>
        /// Refreshes the box text after the user closes the tree popup, so it matches any change to
        /// the selection.
        /// </summary>
        private void searchLocationsPopupController_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            UpdateSearchLocationsText();
        }
        
        /// <summary>
        /// The box text gets a two-space prefix before the summary. The supertip repeats the same
        /// summary, so the full text is available when the box is too narrow.
        /// </summary>
        private void UpdateSearchLocationsText()
        {
            string searchLocationSummary = searchLocationsTree.GetSelectedLocations().GetLocationsSummary();
            searchLocationsPopupController.Text = "  " + searchLocationSummary;
            searchLocationsPopupController.SuperTip = Dorsaren.Utils.GetSimpleSuperTip(searchLocationSummary);
        }

        protected virtual void OnLoad(EventArgs e)
        {
            searchLocationsTree.OutlookFoldersOnlyView = true;
            searchLocationsTree.Populate();
        }

        /// <summary>
        /// If the user answers anything other than Yes, nothing runs and the dialog stays open.
        /// </summary>
        private void Ok_Click(object sender, EventArgs e)
        {
            if (MessageAndProgressForm.Show(Resources.EM_ConfirmTagFolder, Resources.AutoAssignedTags_RunNowCompleted_Caption, MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question) == DialogResultEx.Yes)
            {
                TagAutoAssignmentFolderRunner autoAssignFolderRunner = new TagAutoAssignmentFolderRunner(autoAssignment);
                SearchLocations selectedLocations = searchLocationsTree.GetSelectedLocations();

                List<SearchLocation> selectedFolders = new List<SearchLocation>();
                // Only selected locations coded LocalFolder are given to the runner. Other kinds
                // of selected locations are not passed on.
                selectedFolders.AddRange(selectedLocations.GetLocationsByCode(LocationCode.LocalFolder));
                autoAssignFolderRunner.Folders = selectedFolders;
                
                // The runner's Run method is the progress worker. ItemsTagged and ErrorOccurred
                // are read from the same runner after this call returns.
                MessageAndProgressForm.ShowProgressDialog("", Resources.AutoAssignedTags_ProgressCaption, true, new ProgressWorker(autoAssignFolderRunner.Run), null);

                // For example, with ItemsTagged = 12 the message ends with " 12 items were
                // tagged.", and a note goes on a new line only when ErrorOccurred is true.
                string result = Resources.EM_AutoAssignedTags_RunNowCompleted + " " + Convert.ToString(autoAssignFolderRunner.ItemsTagged) + " items were tagged." 
                    + (autoAssignFolderRunner.ErrorOccurred ? Environment.NewLine + "Note: One or more errors occurred. If this persists, please contact Dorsaren Support." : string.Empty);

                MessageAndProgressForm.Show(result, Resources.AutoAssignedTags_RunNowCompleted_Caption, MessageBoxButtonsEx.OK, MessageBoxIcon.Asterisk);

                // Closes only after the result message is dismissed.
                Close();
            }
        }
    }
}
