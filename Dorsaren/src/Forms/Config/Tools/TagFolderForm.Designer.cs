using Dorsaren.Domain;
using Dorsaren.Properties;

namespace Dorsaren.Forms.Config.Tools
{
    partial class TagFolderForm
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private TagFolder tagFolder1;
        private DevExpress.XtraEditors.PanelControl panelToolsMain;
        private DevExpress.XtraEditors.PanelControl panelControlTitle;
        private DevExpress.XtraEditors.PanelControl panelFooter;
        private DevExpress.XtraEditors.PanelControl panelToolsHeader;
        private DevExpress.XtraEditors.LabelControl labelTools;
        private DevExpress.XtraEditors.SimpleButton simpleButtonProceed;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        public DevExpress.XtraEditors.SimpleButton simpleButtonHelp;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl labelInstructions;
        private DevExpress.XtraEditors.LabelControl labelTitle;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagFolderForm));
            this.panelToolsMain = new DevExpress.XtraEditors.PanelControl();
            this.panelToolsHeader = new DevExpress.XtraEditors.PanelControl();
            this.labelTools = new DevExpress.XtraEditors.LabelControl();
            this.panelControlTitle = new DevExpress.XtraEditors.PanelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelInstructions = new DevExpress.XtraEditors.LabelControl();
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.panelFooter = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonHelp = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonProceed = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.tagFolder1 = new Dorsaren.Domain.TagFolder();
            ((System.ComponentModel.ISupportInitialize)(this.panelToolsMain)).BeginInit();
            this.panelToolsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelToolsHeader)).BeginInit();
            this.panelToolsHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTitle)).BeginInit();
            this.panelControlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter)).BeginInit();
            this.panelFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelToolsMain
            // 
            this.panelToolsMain.Appearance.BackColor = System.Drawing.Color.White;
            this.panelToolsMain.Appearance.Options.UseBackColor = true;
            this.panelToolsMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelToolsMain.Controls.Add(this.panelToolsHeader);
            this.panelToolsMain.Controls.Add(this.panelControlTitle);
            this.panelToolsMain.Controls.Add(this.panelFooter);
            this.panelToolsMain.Controls.Add(this.tagFolder1);
            this.panelToolsMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelToolsMain.Location = new System.Drawing.Point(0, 0);
            this.panelToolsMain.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelToolsMain.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelToolsMain.Name = "panelToolsMain";
            this.panelToolsMain.Size = new System.Drawing.Size(506, 425);
            this.panelToolsMain.TabIndex = 83;
            // 
            // panelToolsHeader
            // 
            this.panelToolsHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelToolsHeader.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(150)))));
            this.panelToolsHeader.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(218)))), ((int)(((byte)(42)))));
            this.panelToolsHeader.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelToolsHeader.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelToolsHeader.Appearance.Options.UseBackColor = true;
            this.panelToolsHeader.Appearance.Options.UseBorderColor = true;
            this.panelToolsHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelToolsHeader.Controls.Add(this.labelTools);
            this.panelToolsHeader.Location = new System.Drawing.Point(1, 51);
            this.panelToolsHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelToolsHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelToolsHeader.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panelToolsHeader.Name = "panelToolsHeader";
            this.panelToolsHeader.Size = new System.Drawing.Size(504, 21);
            this.panelToolsHeader.TabIndex = 75;
            // 
            // labelTools
            // 
            this.labelTools.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelTools.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelTools.Appearance.Options.UseFont = true;
            this.labelTools.Appearance.Options.UseForeColor = true;
            this.labelTools.Location = new System.Drawing.Point(7, 3);
            this.labelTools.Name = "labelTools";
            this.labelTools.Size = new System.Drawing.Size(116, 15);
            this.labelTools.TabIndex = 1;
            this.labelTools.Text = "Folders and Settings";
            // 
            // panelControlTitle
            // 
            this.panelControlTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlTitle.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControlTitle.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlTitle.Appearance.Options.UseBackColor = true;
            this.panelControlTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTitle.Controls.Add(this.pictureEdit1);
            this.panelControlTitle.Controls.Add(this.labelInstructions);
            this.panelControlTitle.Controls.Add(this.labelTitle);
            this.panelControlTitle.Location = new System.Drawing.Point(0, 0);
            this.panelControlTitle.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlTitle.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlTitle.Name = "panelControlTitle";
            this.panelControlTitle.Size = new System.Drawing.Size(510, 52);
            this.panelControlTitle.TabIndex = 81;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = ((object)(resources.GetObject("pictureEdit1.EditValue")));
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
            this.pictureEdit1.TabIndex = 65;
            // 
            // labelInstructions
            // 
            this.labelInstructions.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelInstructions.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelInstructions.Appearance.Options.UseFont = true;
            this.labelInstructions.Appearance.Options.UseForeColor = true;
            this.labelInstructions.Location = new System.Drawing.Point(71, 28);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(181, 13);
            this.labelInstructions.TabIndex = 64;
            this.labelInstructions.Text = "Tag and move the contents of folders";
            // 
            // labelTitle
            // 
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelTitle.Appearance.Options.UseFont = true;
            this.labelTitle.Appearance.Options.UseForeColor = true;
            this.labelTitle.Location = new System.Drawing.Point(70, 10);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(162, 18);
            this.labelTitle.TabIndex = 63;
            this.labelTitle.Text = "Dorsaren Bulk Tagging";
            // 
            // panelFooter
            // 
            this.panelFooter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFooter.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelFooter.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
            this.panelFooter.Appearance.BorderColor = System.Drawing.Color.Silver;
            this.panelFooter.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelFooter.Appearance.Options.UseBackColor = true;
            this.panelFooter.Appearance.Options.UseBorderColor = true;
            this.panelFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelFooter.Controls.Add(this.simpleButtonHelp);
            this.panelFooter.Controls.Add(this.simpleButtonProceed);
            this.panelFooter.Controls.Add(this.simpleButtonClose);
            this.panelFooter.Location = new System.Drawing.Point(-1, 388);
            this.panelFooter.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelFooter.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(508, 39);
            this.panelFooter.TabIndex = 80;
            // 
            // simpleButtonHelp
            // 
            this.simpleButtonHelp.AllowFocus = false;
            this.simpleButtonHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.simpleButtonHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.simpleButtonHelp.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.simpleButtonHelp.Appearance.Options.UseBackColor = true;
            this.simpleButtonHelp.Appearance.Options.UseFont = true;
            this.simpleButtonHelp.Appearance.Options.UseForeColor = true;
            this.simpleButtonHelp.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.simpleButtonHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButtonHelp.Location = new System.Drawing.Point(6, 8);
            this.simpleButtonHelp.Name = "simpleButtonHelp";
            this.simpleButtonHelp.Size = new System.Drawing.Size(26, 24);
            this.simpleButtonHelp.TabIndex = 9;
            this.simpleButtonHelp.ToolTip = "Get Help with Dorsaren Bulk Tagging";
            this.simpleButtonHelp.Click += new System.EventHandler(this.simpleButtonHelp_Click);
            // 
            // simpleButtonProceed
            // 
            this.simpleButtonProceed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonProceed.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.simpleButtonProceed.Appearance.Options.UseFont = true;
            this.simpleButtonProceed.Location = new System.Drawing.Point(362, 8);
            this.simpleButtonProceed.Name = "simpleButtonProceed";
            this.simpleButtonProceed.Size = new System.Drawing.Size(67, 23);
            this.simpleButtonProceed.TabIndex = 82;
            this.simpleButtonProceed.Text = "Proceed";
            this.simpleButtonProceed.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonClose.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.simpleButtonClose.Appearance.Options.UseFont = true;
            this.simpleButtonClose.Location = new System.Drawing.Point(434, 8);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(67, 23);
            this.simpleButtonClose.TabIndex = 83;
            this.simpleButtonClose.Text = "Close";
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // tagFolder1
            // 
            this.tagFolder1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagFolder1.Appearance.BackColor = System.Drawing.Color.White;
            this.tagFolder1.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tagFolder1.Appearance.Options.UseBackColor = true;
            this.tagFolder1.Appearance.Options.UseFont = true;
            this.tagFolder1.Location = new System.Drawing.Point(9, 74);
            this.tagFolder1.Name = "tagFolder1";
            this.tagFolder1.Size = new System.Drawing.Size(490, 307);
            this.tagFolder1.TabIndex = 0;
            // 
            // TagFolderForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(506, 425);
            this.Controls.Add(this.panelToolsMain);
            this.MinimumSize = new System.Drawing.Size(466, 419);
            this.Name = "TagFolderForm";
            this.ShowIcon = false;
            this.Text = "Dorsaren Bulk Tagging";
            this.Shown += new System.EventHandler(this.TagFolderForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.panelToolsMain)).EndInit();
            this.panelToolsMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelToolsHeader)).EndInit();
            this.panelToolsHeader.ResumeLayout(false);
            this.panelToolsHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTitle)).EndInit();
            this.panelControlTitle.ResumeLayout(false);
            this.panelControlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter)).EndInit();
            this.panelFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
