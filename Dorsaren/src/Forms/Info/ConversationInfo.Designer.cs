namespace Dorsaren.Forms.Info
{
    partial class ConversationInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConversationInfo));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.checkEditFrom = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditTo = new DevExpress.XtraEditors.CheckEdit();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.panelControlMainBorder = new DevExpress.XtraEditors.PanelControl();
            this.xtraScrollableConversations = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.dorsarenSimpleButtonExpando = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonConversations = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonAttachments = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.labelSleeping = new DevExpress.XtraEditors.LabelControl();
            this.labelFetching = new DevExpress.XtraEditors.LabelControl();
            this.dorsarenSimpleButtonSearch = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainBorder)).BeginInit();
            this.panelControlMainBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkEditFrom
            // 
            this.checkEditFrom.EditValue = true;
            this.checkEditFrom.Location = new System.Drawing.Point(1, 25);
            this.checkEditFrom.Name = "checkEditFrom";
            this.checkEditFrom.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditFrom.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.checkEditFrom.Properties.Appearance.Options.UseFont = true;
            this.checkEditFrom.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditFrom.Properties.Caption = "From";
            this.checkEditFrom.Size = new System.Drawing.Size(47, 19);
            this.checkEditFrom.TabIndex = 0;
            this.checkEditFrom.CheckedChanged += new System.EventHandler(this.checkEditFrom_CheckedChanged);
            this.checkEditFrom.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.checkEditFrom_EditValueChanging);
            // 
            // checkEditTo
            // 
            this.checkEditTo.Location = new System.Drawing.Point(52, 25);
            this.checkEditTo.Name = "checkEditTo";
            this.checkEditTo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditTo.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.checkEditTo.Properties.Appearance.Options.UseFont = true;
            this.checkEditTo.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditTo.Properties.Caption = "To";
            this.checkEditTo.Size = new System.Drawing.Size(35, 19);
            this.checkEditTo.TabIndex = 3;
            this.checkEditTo.CheckedChanged += new System.EventHandler(this.checkEditTo_CheckedChanged);
            this.checkEditTo.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.checkEditTo_EditValueChanging);
            // 
            // toolTipController
            // 
            this.toolTipController.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolTipController.Appearance.BackColor2 = System.Drawing.Color.LightGray;
            this.toolTipController.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.toolTipController.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.toolTipController.Appearance.Options.UseBackColor = true;
            this.toolTipController.Appearance.Options.UseFont = true;
            this.toolTipController.Appearance.Options.UseTextOptions = true;
            this.toolTipController.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.toolTipController.AppearanceTitle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.toolTipController.AppearanceTitle.Options.UseFont = true;
            this.toolTipController.AutoPopDelay = 8000;
            this.toolTipController.InitialDelay = 300;
            this.toolTipController.ReshowDelay = 50;
            this.toolTipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.Default;
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // panelControlMainBorder
            // 
            this.panelControlMainBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlMainBorder.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControlMainBorder.Appearance.BorderColor = System.Drawing.Color.LightGray;
            this.panelControlMainBorder.Appearance.Options.UseBackColor = true;
            this.panelControlMainBorder.Appearance.Options.UseBorderColor = true;
            this.panelControlMainBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlMainBorder.Controls.Add(this.xtraScrollableConversations);
            this.panelControlMainBorder.Location = new System.Drawing.Point(-1, 43);
            this.panelControlMainBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlMainBorder.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlMainBorder.Name = "panelControlMainBorder";
            this.panelControlMainBorder.Size = new System.Drawing.Size(174, 107);
            this.panelControlMainBorder.TabIndex = 103;
            // 
            // xtraScrollableConversations
            // 
            this.xtraScrollableConversations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraScrollableConversations.Appearance.BackColor = System.Drawing.Color.White;
            this.xtraScrollableConversations.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.xtraScrollableConversations.Appearance.Options.UseBackColor = true;
            this.xtraScrollableConversations.Appearance.Options.UseFont = true;
            this.xtraScrollableConversations.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.xtraScrollableConversations.Location = new System.Drawing.Point(2, 2);
            this.xtraScrollableConversations.Name = "xtraScrollableConversations";
            this.xtraScrollableConversations.Size = new System.Drawing.Size(170, 103);
            this.xtraScrollableConversations.TabIndex = 6;
            // 
            // panelHeader
            // 
            this.panelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelHeader.Appearance.BackColor = System.Drawing.Color.White;
            this.panelHeader.Appearance.BackColor2 = System.Drawing.Color.FromArgb(235, 235, 235);
            this.panelHeader.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelHeader.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelHeader.Appearance.Options.UseBackColor = true;
            this.panelHeader.Appearance.Options.UseBorderColor = true;
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelHeader.Controls.Add(this.dorsarenSimpleButtonExpando);
            this.panelHeader.Controls.Add(this.dorsarenSimpleButtonConversations);
            this.panelHeader.Controls.Add(this.dorsarenSimpleButtonAttachments);
            this.panelHeader.Location = new System.Drawing.Point(-1, 0);
            this.panelHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelHeader.Margin = new System.Windows.Forms.Padding(0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(173, 22);
            this.panelHeader.TabIndex = 104;
            // 
            // dorsarenSimpleButtonExpando
            // 
            this.dorsarenSimpleButtonExpando.AllowFocus = false;
            this.dorsarenSimpleButtonExpando.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonExpando.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonExpando.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonExpando.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.dorsarenSimpleButtonExpando.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonExpando.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonExpando.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonExpando.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonExpando.Image = ((System.Drawing.Image)(resources.GetObject("dorsarenSimpleButtonExpando.Image")));
            this.dorsarenSimpleButtonExpando.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.dorsarenSimpleButtonExpando.Location = new System.Drawing.Point(158, 3);
            this.dorsarenSimpleButtonExpando.Name = "dorsarenSimpleButtonExpando";
            this.dorsarenSimpleButtonExpando.Size = new System.Drawing.Size(13, 16);
            toolTipItem1.Text = "Click to expand and collapse this section";
            superToolTip1.Items.Add(toolTipItem1);
            this.dorsarenSimpleButtonExpando.SuperTip = superToolTip1;
            this.dorsarenSimpleButtonExpando.TabIndex = 5;
            this.dorsarenSimpleButtonExpando.Click += new System.EventHandler(this.dorsarenSimpleButtonExpando_Click);
            // 
            // dorsarenSimpleButtonConversations
            // 
            this.dorsarenSimpleButtonConversations.AllowFocus = false;
            this.dorsarenSimpleButtonConversations.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonConversations.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonConversations.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.dorsarenSimpleButtonConversations.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonConversations.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonConversations.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonConversations.Appearance.Options.UseTextOptions = true;
            this.dorsarenSimpleButtonConversations.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.dorsarenSimpleButtonConversations.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonConversations.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.dorsarenSimpleButtonConversations.Location = new System.Drawing.Point(3, 3);
            this.dorsarenSimpleButtonConversations.Name = "dorsarenSimpleButtonConversations";
            this.dorsarenSimpleButtonConversations.Size = new System.Drawing.Size(81, 22);
            this.dorsarenSimpleButtonConversations.TabIndex = 103;
            this.dorsarenSimpleButtonConversations.Text = "Conversations";
            this.dorsarenSimpleButtonConversations.Click += new System.EventHandler(this.dorsarenSimpleButtonConversations_Click);
            // 
            // dorsarenSimpleButtonAttachments
            // 
            this.dorsarenSimpleButtonAttachments.AllowFocus = false;
            this.dorsarenSimpleButtonAttachments.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonAttachments.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonAttachments.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.dorsarenSimpleButtonAttachments.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonAttachments.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonAttachments.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonAttachments.Appearance.Options.UseTextOptions = true;
            this.dorsarenSimpleButtonAttachments.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.dorsarenSimpleButtonAttachments.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonAttachments.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.dorsarenSimpleButtonAttachments.Location = new System.Drawing.Point(85, 3);
            this.dorsarenSimpleButtonAttachments.Name = "dorsarenSimpleButtonAttachments";
            this.dorsarenSimpleButtonAttachments.Size = new System.Drawing.Size(71, 22);
            this.dorsarenSimpleButtonAttachments.TabIndex = 1;
            this.dorsarenSimpleButtonAttachments.Text = "Attachments";
            this.dorsarenSimpleButtonAttachments.Click += new System.EventHandler(this.dorsarenSimpleButtonAttachments_Click);
            // 
            // labelSleeping
            // 
            this.labelSleeping.Appearance.BackColor = System.Drawing.Color.White;
            this.labelSleeping.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelSleeping.Appearance.ForeColor = System.Drawing.Color.Silver;
            this.labelSleeping.Appearance.Options.UseBackColor = true;
            this.labelSleeping.Appearance.Options.UseFont = true;
            this.labelSleeping.Appearance.Options.UseForeColor = true;
            this.labelSleeping.Location = new System.Drawing.Point(6, 46);
            this.labelSleeping.Name = "labelSleeping";
            this.labelSleeping.Size = new System.Drawing.Size(108, 12);
            toolTipItem2.Text = "Click to begin the search process immediately";
            superToolTip2.Items.Add(toolTipItem2);
            this.labelSleeping.SuperTip = superToolTip2;
            this.labelSleeping.TabIndex = 105;
            this.labelSleeping.Text = "Sleeping (click to wake)";
            this.labelSleeping.Click += new System.EventHandler(this.labelSleeping_Click);
            // 
            // labelFetching
            // 
            this.labelFetching.Appearance.BackColor = System.Drawing.Color.White;
            this.labelFetching.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelFetching.Appearance.ForeColor = System.Drawing.Color.DarkGray;
            this.labelFetching.Appearance.Options.UseBackColor = true;
            this.labelFetching.Appearance.Options.UseFont = true;
            this.labelFetching.Appearance.Options.UseForeColor = true;
            this.labelFetching.Location = new System.Drawing.Point(6, 46);
            this.labelFetching.Name = "labelFetching";
            this.labelFetching.Size = new System.Drawing.Size(54, 12);
            toolTipItem3.Text = "Just a sec....Dorsaren is searching for conversations or attachments";
            superToolTip3.Items.Add(toolTipItem3);
            this.labelFetching.SuperTip = superToolTip3;
            this.labelFetching.TabIndex = 106;
            this.labelFetching.Text = "Searching...";
            // 
            // dorsarenSimpleButtonSearch
            // 
            this.dorsarenSimpleButtonSearch.AllowFocus = false;
            this.dorsarenSimpleButtonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonSearch.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonSearch.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonSearch.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.dorsarenSimpleButtonSearch.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonSearch.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonSearch.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonSearch.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonSearch.Image = global::Dorsaren.Properties.Resources.MagGlass10x10;
            this.dorsarenSimpleButtonSearch.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.dorsarenSimpleButtonSearch.Location = new System.Drawing.Point(152, 24);
            this.dorsarenSimpleButtonSearch.Name = "dorsarenSimpleButtonSearch";
            this.dorsarenSimpleButtonSearch.Size = new System.Drawing.Size(17, 17);
            this.dorsarenSimpleButtonSearch.TabIndex = 4;
            this.dorsarenSimpleButtonSearch.Click += new System.EventHandler(this.dorsarenSimpleButtonSearch_Click);
            // 
            // ConversationInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(245, 247, 249);
            this.Controls.Add(this.labelFetching);
            this.Controls.Add(this.labelSleeping);
            this.Controls.Add(this.dorsarenSimpleButtonSearch);
            this.Controls.Add(this.checkEditFrom);
            this.Controls.Add(this.checkEditTo);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panelControlMainBorder);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "ConversationInfo";
            this.Size = new System.Drawing.Size(171, 149);
            this.VisibleChanged += new System.EventHandler(this.ConversationInfo_VisibleChanged);
            this.Resize += new System.EventHandler(this.ConversationInfo_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlMainBorder)).EndInit();
            this.panelControlMainBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.Utils.ToolTipController toolTipController;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonSearch;
        private DevExpress.XtraEditors.CheckEdit checkEditTo;
        private DevExpress.XtraEditors.CheckEdit checkEditFrom;
        private DevExpress.XtraEditors.PanelControl panelControlMainBorder;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableConversations;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.LabelControl labelSleeping;
        private DevExpress.XtraEditors.LabelControl labelFetching;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonAttachments;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonConversations;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonExpando;
    }
}
