namespace Dorsaren.Forms
{
    partial class SendStatusMessage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendStatusMessage));
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            this.cmdSendTwitter = new DevExpress.XtraEditors.SimpleButton();
            this.panelControlBack = new DevExpress.XtraEditors.PanelControl();
            this.panelControlBorder = new DevExpress.XtraEditors.PanelControl();
            this.memoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.comboBoxEditGroups = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonSendToTeamFeed = new DevExpress.XtraEditors.SimpleButton();
            this.labelChars = new DevExpress.XtraEditors.LabelControl();
            this.dorsarenSimpleButtonHelp = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonClose = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBack)).BeginInit();
            this.panelControlBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBorder)).BeginInit();
            this.panelControlBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGroups.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdSendTwitter
            // 
            this.cmdSendTwitter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdSendTwitter.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmdSendTwitter.Appearance.Options.UseFont = true;
            this.cmdSendTwitter.Image = Dorsaren.Properties.Resources.twitter2_sm;
            this.cmdSendTwitter.ImageLocation = DevExpress.XtraEditors.ImageLocation.BeforeText;
            this.cmdSendTwitter.Location = new System.Drawing.Point(5, 105);
            this.cmdSendTwitter.Name = "cmdSendTwitter";
            this.cmdSendTwitter.Size = new System.Drawing.Size(90, 21);
            toolTipItem2.Text = "Send to Twitter";
            superToolTip2.Items.Add(toolTipItem2);
            this.cmdSendTwitter.SuperTip = superToolTip2;
            this.cmdSendTwitter.TabIndex = 2;
            this.cmdSendTwitter.Click += new System.EventHandler(this.cmdSendTwitter_Click);
            // 
            // panelControlBack
            // 
            this.panelControlBack.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelControlBack.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlBack.Appearance.Options.UseBorderColor = true;
            this.panelControlBack.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlBack.Controls.Add(this.cmdSendTwitter);
            this.panelControlBack.Controls.Add(this.dorsarenSimpleButtonHelp);
            this.panelControlBack.Controls.Add(this.panelControlBorder);
            this.panelControlBack.Controls.Add(this.dorsarenSimpleButtonClose);
            this.panelControlBack.Controls.Add(this.groupControl1);
            this.panelControlBack.Controls.Add(this.labelChars);
            this.panelControlBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlBack.Location = new System.Drawing.Point(0, 0);
            this.panelControlBack.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlBack.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlBack.Name = "panelControlBack";
            this.panelControlBack.Size = new System.Drawing.Size(435, 133);
            this.panelControlBack.TabIndex = 4;
            // 
            // panelControlBorder
            // 
            this.panelControlBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlBorder.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelControlBorder.Appearance.Options.UseBorderColor = true;
            this.panelControlBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlBorder.Controls.Add(this.memoEdit);
            this.panelControlBorder.Location = new System.Drawing.Point(6, 6);
            this.panelControlBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlBorder.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlBorder.Name = "panelControlBorder";
            this.panelControlBorder.Size = new System.Drawing.Size(421, 93);
            this.panelControlBorder.TabIndex = 0;
            // 
            // memoEdit
            // 
            this.memoEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEdit.Location = new System.Drawing.Point(2, 2);
            this.memoEdit.Name = "memoEdit";
            this.memoEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.memoEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.memoEdit.Properties.Appearance.Options.UseFont = true;
            this.memoEdit.Properties.Appearance.Options.UseForeColor = true;
            this.memoEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoEdit.Size = new System.Drawing.Size(417, 89);
            this.memoEdit.TabIndex = 1;
            this.memoEdit.EditValueChanged += new System.EventHandler(this.memoEdit_EditValueChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.groupControl1.Appearance.Options.UseBackColor = true;
            this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl1.Controls.Add(this.comboBoxEditGroups);
            this.groupControl1.Controls.Add(this.simpleButtonSendToTeamFeed);
            this.groupControl1.Location = new System.Drawing.Point(100, 104);
            this.groupControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(242, 25);
            this.groupControl1.TabIndex = 7;
            this.groupControl1.Text = "TeamFeed";
            // 
            // comboBoxEditGroups
            // 
            this.comboBoxEditGroups.Location = new System.Drawing.Point(2, 2);
            this.comboBoxEditGroups.Name = "comboBoxEditGroups";
            this.comboBoxEditGroups.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.comboBoxEditGroups.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEditGroups.Properties.AutoHeight = false;
            this.comboBoxEditGroups.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditGroups.Properties.PopupSizeable = true;
            this.comboBoxEditGroups.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditGroups.Size = new System.Drawing.Size(122, 21);
            toolTipItem3.Text = "Your message will be sent to the selected TeamFeed group";
            superToolTip3.Items.Add(toolTipItem3);
            this.comboBoxEditGroups.SuperTip = superToolTip3;
            this.comboBoxEditGroups.TabIndex = 5;
            // 
            // simpleButtonSendToTeamFeed
            // 
            this.simpleButtonSendToTeamFeed.Appearance.BackColor = System.Drawing.Color.White;
            this.simpleButtonSendToTeamFeed.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.simpleButtonSendToTeamFeed.Appearance.Options.UseBackColor = true;
            this.simpleButtonSendToTeamFeed.Appearance.Options.UseFont = true;
            this.simpleButtonSendToTeamFeed.Image = Dorsaren.Properties.Resources.TeamFeed2_sm;
            this.simpleButtonSendToTeamFeed.Location = new System.Drawing.Point(122, 2);
            this.simpleButtonSendToTeamFeed.Name = "simpleButtonSendToTeamFeed";
            this.simpleButtonSendToTeamFeed.Size = new System.Drawing.Size(117, 21);
            toolTipItem4.Text = "Send to TeamFeed";
            superToolTip4.Items.Add(toolTipItem4);
            this.simpleButtonSendToTeamFeed.SuperTip = superToolTip4;
            this.simpleButtonSendToTeamFeed.TabIndex = 6;
            this.simpleButtonSendToTeamFeed.Click += new System.EventHandler(this.simpleButtonSendToTeamFeed_Click);
            // 
            // labelChars
            // 
            this.labelChars.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelChars.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelChars.Appearance.Options.UseForeColor = true;
            this.labelChars.Appearance.Options.UseTextOptions = true;
            this.labelChars.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelChars.AutoEllipsis = true;
            this.labelChars.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelChars.Location = new System.Drawing.Point(346, 111);
            this.labelChars.Name = "labelChars";
            this.labelChars.Size = new System.Drawing.Size(30, 13);
            toolTipItem6.Text = "Twitter has a maximum of 140\r\nTeamFeed has no limit";
            superToolTip6.Items.Add(toolTipItem6);
            this.labelChars.SuperTip = superToolTip6;
            this.labelChars.TabIndex = 0;
            this.labelChars.Text = "0";
            // 
            // dorsarenSimpleButtonHelp
            // 
            this.dorsarenSimpleButtonHelp.AllowFocus = false;
            this.dorsarenSimpleButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonHelp.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.dorsarenSimpleButtonHelp.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonHelp.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonHelp.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonHelp.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonHelp.Image = ((System.Drawing.Image)(resources.GetObject("dorsarenSimpleButtonHelp.Image")));
            this.dorsarenSimpleButtonHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.BeforeText;
            this.dorsarenSimpleButtonHelp.Location = new System.Drawing.Point(379, 105);
            this.dorsarenSimpleButtonHelp.Name = "dorsarenSimpleButtonHelp";
            this.dorsarenSimpleButtonHelp.Size = new System.Drawing.Size(26, 24);
            toolTipItem8.Text = "Get help with sending micro-messages";
            superToolTip8.Items.Add(toolTipItem8);
            this.dorsarenSimpleButtonHelp.SuperTip = superToolTip8;
            this.dorsarenSimpleButtonHelp.TabIndex = 4;
            this.dorsarenSimpleButtonHelp.Click += new System.EventHandler(this.dorsarenSimpleButtonHelp_Click);
            // 
            // dorsarenSimpleButtonClose
            // 
            this.dorsarenSimpleButtonClose.AllowFocus = false;
            this.dorsarenSimpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonClose.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonClose.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonClose.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.dorsarenSimpleButtonClose.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonClose.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonClose.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonClose.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonClose.Image = Dorsaren.Properties.Resources.CloseSmall12x12;
            this.dorsarenSimpleButtonClose.ImageLocation = DevExpress.XtraEditors.ImageLocation.BeforeText;
            this.dorsarenSimpleButtonClose.Location = new System.Drawing.Point(405, 105);
            this.dorsarenSimpleButtonClose.Name = "dorsarenSimpleButtonClose";
            this.dorsarenSimpleButtonClose.Size = new System.Drawing.Size(26, 24);
            toolTipItem7.Text = "Cancel";
            superToolTip7.Items.Add(toolTipItem7);
            this.dorsarenSimpleButtonClose.SuperTip = superToolTip7;
            this.dorsarenSimpleButtonClose.TabIndex = 3;
            this.dorsarenSimpleButtonClose.Click += new System.EventHandler(this.dorsarenSimpleButtonClose_Click);
            // 
            // SendStatusMessage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.panelControlBack);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "SendStatusMessage";
            this.Size = new System.Drawing.Size(435, 133);
            this.Load += new System.EventHandler(this.SendStatusMessage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBack)).EndInit();
            this.panelControlBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBorder)).EndInit();
            this.panelControlBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGroups.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton cmdSendTwitter;
        private DevExpress.XtraEditors.PanelControl panelControlBack;
        private DevExpress.XtraEditors.LabelControl labelChars;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonClose;
        private DevExpress.XtraEditors.PanelControl panelControlBorder;
        public DevExpress.XtraEditors.MemoEdit memoEdit;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonHelp;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSendToTeamFeed;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditGroups;
        private DevExpress.XtraEditors.GroupControl groupControl1;
    }
}
