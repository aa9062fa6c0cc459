namespace Dorsaren.Forms.Info {
	partial class InviteOrTagCloudInfo {
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InviteOrTagCloudInfo));
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
			this.groupControlCloud = new DevExpress.XtraEditors.GroupControl();
			this.panelInvite = new DevExpress.XtraEditors.PanelControl();
			this.linkInvite = new System.Windows.Forms.LinkLabel();
			this.panelActivityHeader = new DevExpress.XtraEditors.PanelControl();
			this.dorsarenSimpleButtonCloud = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.dorsarenSimpleButtonStatus = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.dorsarenSimpleButtonExpando = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.dorsarenSimpleButtonStats = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.xtraScrollableControlChart = new DevExpress.XtraEditors.XtraScrollableControl();
			this.panelStats = new DevExpress.XtraEditors.PanelControl();
			this.panelChartBand = new DevExpress.XtraEditors.PanelControl();
			this.labelThinking = new DevExpress.XtraEditors.LabelControl();
			this.labelTotals = new DevExpress.XtraEditors.LabelControl();
			this.labelChartDisabled = new DevExpress.XtraEditors.LabelControl();
			this.panelChartPlaceholder = new DevExpress.XtraEditors.PanelControl();
			this.dorsarenSimpleButtonCc = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.dorsarenSimpleButtonTo = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.dorsarenSimpleButtonFrom = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.panelCC = new DevExpress.XtraEditors.PanelControl();
			this.panelTo = new DevExpress.XtraEditors.PanelControl();
			this.panelFrom = new DevExpress.XtraEditors.PanelControl();
			this.linkLabelCC = new System.Windows.Forms.LinkLabel();
			this.linkLabelTo = new System.Windows.Forms.LinkLabel();
			this.linkLabelFrom = new System.Windows.Forms.LinkLabel();
			this.labelFromCount = new DevExpress.XtraEditors.LabelControl();
			this.labelCcCount = new DevExpress.XtraEditors.LabelControl();
			this.labelToCount = new DevExpress.XtraEditors.LabelControl();
			this.labelSleeping = new DevExpress.XtraEditors.LabelControl();
			this.statusInfo = new StatusInfo();
			this.flowLayoutCloud = new System.Windows.Forms.FlowLayoutPanel();
			this.labelTagCloudHeader = new DevExpress.XtraEditors.LabelControl();
			this.panelGroup = new DevExpress.XtraEditors.PanelControl();
			this.comboBoxGroups = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelGroupUsername = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.groupControlCloud)).BeginInit();
			this.groupControlCloud.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelInvite)).BeginInit();
			this.panelInvite.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelActivityHeader)).BeginInit();
			this.panelActivityHeader.SuspendLayout();
			this.xtraScrollableControlChart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelStats)).BeginInit();
			this.panelStats.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelChartBand)).BeginInit();
			this.panelChartBand.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelChartPlaceholder)).BeginInit();
			this.panelChartPlaceholder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelCC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelFrom)).BeginInit();
			this.flowLayoutCloud.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelGroup)).BeginInit();
			this.panelGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxGroups.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControlCloud
			// 
			this.groupControlCloud.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.groupControlCloud.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.groupControlCloud.Appearance.Options.UseBackColor = true;
			this.groupControlCloud.Appearance.Options.UseForeColor = true;
			this.groupControlCloud.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.groupControlCloud.Controls.Add(this.panelActivityHeader);
			this.groupControlCloud.Controls.Add(this.panelInvite);
			this.groupControlCloud.Controls.Add(this.xtraScrollableControlChart);
			this.groupControlCloud.Controls.Add(this.labelSleeping);
			this.groupControlCloud.Controls.Add(this.statusInfo);
			this.groupControlCloud.Controls.Add(this.flowLayoutCloud);
			this.groupControlCloud.Controls.Add(this.panelGroup);
			this.groupControlCloud.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControlCloud.Location = new System.Drawing.Point(0, 0);
			this.groupControlCloud.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.groupControlCloud.LookAndFeel.UseDefaultLookAndFeel = false;
			this.groupControlCloud.Name = "groupControlCloud";
			this.groupControlCloud.ShowCaption = false;
			this.groupControlCloud.Size = new System.Drawing.Size(192, 105);
			this.groupControlCloud.TabIndex = 3;
			// 
			// panelInvite
			// 
			this.panelInvite.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelInvite.Appearance.BackColor = System.Drawing.Color.FromArgb(245, 247, 249);
			this.panelInvite.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
			this.panelInvite.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelInvite.Appearance.Options.UseBackColor = true;
			this.panelInvite.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelInvite.Controls.Add(this.linkInvite);
			this.panelInvite.Location = new System.Drawing.Point(-1, 90);
			this.panelInvite.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelInvite.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelInvite.Name = "panelInvite";
			this.panelInvite.Size = new System.Drawing.Size(195, 15);
			this.panelInvite.TabIndex = 53;
			// 
			// linkInvite
			// 
			this.linkInvite.ActiveLinkColor = System.Drawing.Color.Olive;
			this.linkInvite.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.linkInvite.AutoEllipsis = true;
			this.linkInvite.BackColor = System.Drawing.Color.Transparent;
			this.linkInvite.DisabledLinkColor = System.Drawing.Color.LightGray;
			this.linkInvite.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.linkInvite.ForeColor = System.Drawing.Color.White;
			this.linkInvite.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkInvite.LinkColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.linkInvite.Location = new System.Drawing.Point(4, -2);
			this.linkInvite.Name = "linkInvite";
			this.linkInvite.Size = new System.Drawing.Size(188, 14);
			toolTipItem1.Text = "Click to compose an invitation email that you can send";
			superToolTip1.Items.Add(toolTipItem1);
			this.toolTipController.SetSuperTip(this.linkInvite, superToolTip1);
			this.linkInvite.TabIndex = 97;
			this.linkInvite.VisitedLinkColor = System.Drawing.Color.Olive;
			this.linkInvite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInvite_LinkClicked);
			// 
			// panelActivityHeader
			// 
			this.panelActivityHeader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelActivityHeader.Appearance.BackColor = System.Drawing.Color.White;
			this.panelActivityHeader.Appearance.BackColor2 = System.Drawing.Color.FromArgb(235, 235, 235);
			this.panelActivityHeader.Appearance.BorderColor = System.Drawing.Color.DarkGray;
			this.panelActivityHeader.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelActivityHeader.Appearance.Options.UseBackColor = true;
			this.panelActivityHeader.Appearance.Options.UseBorderColor = true;
			this.panelActivityHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelActivityHeader.Controls.Add(this.dorsarenSimpleButtonCloud);
			this.panelActivityHeader.Controls.Add(this.dorsarenSimpleButtonStatus);
			this.panelActivityHeader.Controls.Add(this.dorsarenSimpleButtonExpando);
			this.panelActivityHeader.Controls.Add(this.dorsarenSimpleButtonStats);
			this.panelActivityHeader.Location = new System.Drawing.Point(-1, 0);
			this.panelActivityHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelActivityHeader.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelActivityHeader.Margin = new System.Windows.Forms.Padding(0);
			this.panelActivityHeader.Name = "panelActivityHeader";
			this.panelActivityHeader.Size = new System.Drawing.Size(194, 22);
			this.panelActivityHeader.TabIndex = 47;
			// 
			// dorsarenSimpleButtonCloud
			// 
			this.dorsarenSimpleButtonCloud.AllowFocus = false;
			this.dorsarenSimpleButtonCloud.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonCloud.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonCloud.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.dorsarenSimpleButtonCloud.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonCloud.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonCloud.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonCloud.Appearance.Options.UseTextOptions = true;
			this.dorsarenSimpleButtonCloud.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.dorsarenSimpleButtonCloud.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonCloud.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.dorsarenSimpleButtonCloud.Location = new System.Drawing.Point(93, 3);
			this.dorsarenSimpleButtonCloud.Name = "dorsarenSimpleButtonCloud";
			this.dorsarenSimpleButtonCloud.Size = new System.Drawing.Size(43, 22);
			toolTipItem2.Text = "Show TeamFeed Tag Cloud";
			superToolTip2.Items.Add(toolTipItem2);
			this.dorsarenSimpleButtonCloud.SuperTip = superToolTip2;
			this.dorsarenSimpleButtonCloud.TabIndex = 102;
			this.dorsarenSimpleButtonCloud.Text = "Tags";
			this.dorsarenSimpleButtonCloud.Click += new System.EventHandler(this.dorsarenSimpleButtonCloud_Click);
			// 
			// dorsarenSimpleButtonStatus
			// 
			this.dorsarenSimpleButtonStatus.AllowFocus = false;
			this.dorsarenSimpleButtonStatus.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.dorsarenSimpleButtonStatus.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonStatus.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonStatus.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonStatus.Appearance.Options.UseTextOptions = true;
			this.dorsarenSimpleButtonStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.dorsarenSimpleButtonStatus.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonStatus.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.dorsarenSimpleButtonStatus.Location = new System.Drawing.Point(48, 3);
			this.dorsarenSimpleButtonStatus.Name = "dorsarenSimpleButtonStatus";
			this.dorsarenSimpleButtonStatus.Size = new System.Drawing.Size(43, 22);
			toolTipItem3.Text = "Show TeamFeed status";
			superToolTip3.Items.Add(toolTipItem3);
			this.dorsarenSimpleButtonStatus.SuperTip = superToolTip3;
			this.dorsarenSimpleButtonStatus.TabIndex = 101;
			this.dorsarenSimpleButtonStatus.Text = "Status";
			this.dorsarenSimpleButtonStatus.Click += new System.EventHandler(this.dorsarenSimpleButtonStatus_Click);
			// 
			// dorsarenSimpleButtonExpando
			// 
			this.dorsarenSimpleButtonExpando.AllowFocus = false;
			this.dorsarenSimpleButtonExpando.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.dorsarenSimpleButtonExpando.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonExpando.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonExpando.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.dorsarenSimpleButtonExpando.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonExpando.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonExpando.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonExpando.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonExpando.Image = ((System.Drawing.Image)(resources.GetObject("dorsarenSimpleButtonExpando.Image")));
			this.dorsarenSimpleButtonExpando.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.dorsarenSimpleButtonExpando.Location = new System.Drawing.Point(178, 3);
			this.dorsarenSimpleButtonExpando.Name = "dorsarenSimpleButtonExpando";
			this.dorsarenSimpleButtonExpando.Size = new System.Drawing.Size(13, 16);
			toolTipItem4.Text = "Click to expand and collapse this section\r\n\r\nNote: When collapsed, processing is suspended which can improve performance on slower computers.";
			superToolTip4.Items.Add(toolTipItem4);
			this.dorsarenSimpleButtonExpando.SuperTip = superToolTip4;
			this.dorsarenSimpleButtonExpando.TabIndex = 100;
			this.dorsarenSimpleButtonExpando.Click += new System.EventHandler(this.dorsarenSimpleButtonExpando_Click);
			// 
			// dorsarenSimpleButtonStats
			// 
			this.dorsarenSimpleButtonStats.AllowFocus = false;
			this.dorsarenSimpleButtonStats.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonStats.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonStats.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.dorsarenSimpleButtonStats.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonStats.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonStats.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonStats.Appearance.Options.UseTextOptions = true;
			this.dorsarenSimpleButtonStats.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.dorsarenSimpleButtonStats.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonStats.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.dorsarenSimpleButtonStats.Location = new System.Drawing.Point(3, 3);
			this.dorsarenSimpleButtonStats.Name = "dorsarenSimpleButtonStats";
			this.dorsarenSimpleButtonStats.Size = new System.Drawing.Size(43, 22);
			toolTipItem5.Text = "Show message statistics";
			superToolTip5.Items.Add(toolTipItem5);
			this.dorsarenSimpleButtonStats.SuperTip = superToolTip5;
			this.dorsarenSimpleButtonStats.TabIndex = 98;
			this.dorsarenSimpleButtonStats.Text = "Stats";
			this.dorsarenSimpleButtonStats.Click += new System.EventHandler(this.dorsarenSimpleButtonStats_Click);
			// 
			// xtraScrollableControlChart
			// 
			this.xtraScrollableControlChart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.xtraScrollableControlChart.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.xtraScrollableControlChart.Appearance.Options.UseBackColor = true;
			this.xtraScrollableControlChart.AutoScrollMinSize = new System.Drawing.Size(0, 66);
			this.xtraScrollableControlChart.Controls.Add(this.panelStats);
			this.xtraScrollableControlChart.Location = new System.Drawing.Point(0, 23);
			this.xtraScrollableControlChart.Name = "xtraScrollableControlChart";
			this.xtraScrollableControlChart.Size = new System.Drawing.Size(192, 68);
			this.xtraScrollableControlChart.TabIndex = 101;
			// 
			// panelStats
			// 
			this.panelStats.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelStats.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelStats.Appearance.Options.UseBackColor = true;
			this.panelStats.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelStats.Controls.Add(this.panelChartBand);
			this.panelStats.Controls.Add(this.panelChartPlaceholder);
			this.panelStats.Location = new System.Drawing.Point(0, 0);
			this.panelStats.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.panelStats.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelStats.Name = "panelStats";
			this.panelStats.Size = new System.Drawing.Size(192, 68);
			this.panelStats.TabIndex = 51;
			// 
			// panelChartBand
			// 
			this.panelChartBand.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelChartBand.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelChartBand.Appearance.Options.UseBackColor = true;
			this.panelChartBand.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelChartBand.Controls.Add(this.labelThinking);
			this.panelChartBand.Controls.Add(this.labelTotals);
			this.panelChartBand.Controls.Add(this.labelChartDisabled);
			this.panelChartBand.Location = new System.Drawing.Point(0, 0);
			this.panelChartBand.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.panelChartBand.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelChartBand.Name = "panelChartBand";
			this.panelChartBand.Size = new System.Drawing.Size(192, 18);
			this.panelChartBand.TabIndex = 6;
			// 
			// labelThinking
			// 
			this.labelThinking.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelThinking.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelThinking.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.labelThinking.Appearance.ForeColor = System.Drawing.Color.Gray;
			this.labelThinking.Appearance.Options.UseBackColor = true;
			this.labelThinking.Appearance.Options.UseFont = true;
			this.labelThinking.Appearance.Options.UseForeColor = true;
			this.labelThinking.Appearance.Options.UseTextOptions = true;
			this.labelThinking.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelThinking.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelThinking.Location = new System.Drawing.Point(7, 4);
			this.labelThinking.Name = "labelThinking";
			this.labelThinking.Size = new System.Drawing.Size(179, 15);
			toolTipItem6.Text = "Just a sec...Dorsaren is busy building your chart";
			superToolTip6.Items.Add(toolTipItem6);
			this.labelThinking.SuperTip = superToolTip6;
			this.labelThinking.TabIndex = 1;
			this.labelThinking.Text = "Charting...";
			this.labelThinking.Visible = false;
			// 
			// labelTotals
			// 
			this.labelTotals.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelTotals.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelTotals.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.labelTotals.Appearance.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
			this.labelTotals.Appearance.Options.UseBackColor = true;
			this.labelTotals.Appearance.Options.UseFont = true;
			this.labelTotals.Appearance.Options.UseForeColor = true;
			this.labelTotals.Appearance.Options.UseTextOptions = true;
			this.labelTotals.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.labelTotals.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelTotals.AutoEllipsis = true;
			this.labelTotals.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelTotals.Location = new System.Drawing.Point(6, 4);
			this.labelTotals.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.labelTotals.LookAndFeel.UseDefaultLookAndFeel = false;
			this.labelTotals.Name = "labelTotals";
			this.labelTotals.Size = new System.Drawing.Size(177, 16);
			this.labelTotals.TabIndex = 4;
			// 
			// labelChartDisabled
			// 
			this.labelChartDisabled.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelChartDisabled.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelChartDisabled.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelChartDisabled.Appearance.ForeColor = System.Drawing.Color.Gray;
			this.labelChartDisabled.Appearance.Options.UseBackColor = true;
			this.labelChartDisabled.Appearance.Options.UseFont = true;
			this.labelChartDisabled.Appearance.Options.UseForeColor = true;
			this.labelChartDisabled.Appearance.Options.UseTextOptions = true;
			this.labelChartDisabled.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelChartDisabled.AutoEllipsis = true;
			this.labelChartDisabled.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelChartDisabled.Location = new System.Drawing.Point(6, 4);
			this.labelChartDisabled.Name = "labelChartDisabled";
			this.labelChartDisabled.Size = new System.Drawing.Size(183, 13);
			toolTipTitleItem1.Text = "Statistics Chart";
			toolTipItem7.LeftIndent = 6;
			toolTipItem7.Text = "The chart is switched off.  Here's how to turn it on:\r\n\r\nDorsaren button -> Configuration... -> Settings, under Application Options, check 'Enable chart for statistics'";
			superToolTip7.Items.Add(toolTipTitleItem1);
			superToolTip7.Items.Add(toolTipItem7);
			this.labelChartDisabled.SuperTip = superToolTip7;
			this.labelChartDisabled.TabIndex = 7;
			this.labelChartDisabled.Text = "The chart is disabled";
			this.labelChartDisabled.Visible = false;
			// 
			// panelChartPlaceholder
			// 
			this.panelChartPlaceholder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelChartPlaceholder.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelChartPlaceholder.Appearance.Options.UseBackColor = true;
			this.panelChartPlaceholder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelChartPlaceholder.Controls.Add(this.dorsarenSimpleButtonCc);
			this.panelChartPlaceholder.Controls.Add(this.dorsarenSimpleButtonTo);
			this.panelChartPlaceholder.Controls.Add(this.dorsarenSimpleButtonFrom);
			this.panelChartPlaceholder.Controls.Add(this.panelCC);
			this.panelChartPlaceholder.Controls.Add(this.panelTo);
			this.panelChartPlaceholder.Controls.Add(this.panelFrom);
			this.panelChartPlaceholder.Controls.Add(this.linkLabelCC);
			this.panelChartPlaceholder.Controls.Add(this.linkLabelTo);
			this.panelChartPlaceholder.Controls.Add(this.linkLabelFrom);
			this.panelChartPlaceholder.Controls.Add(this.labelFromCount);
			this.panelChartPlaceholder.Controls.Add(this.labelCcCount);
			this.panelChartPlaceholder.Controls.Add(this.labelToCount);
			this.panelChartPlaceholder.Location = new System.Drawing.Point(0, 17);
			this.panelChartPlaceholder.Name = "panelChartPlaceholder";
			this.panelChartPlaceholder.Size = new System.Drawing.Size(192, 51);
			this.panelChartPlaceholder.TabIndex = 7;
			this.panelChartPlaceholder.Visible = false;
			// 
			// dorsarenSimpleButtonCc
			// 
			this.dorsarenSimpleButtonCc.AllowFocus = false;
			this.dorsarenSimpleButtonCc.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonCc.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonCc.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.dorsarenSimpleButtonCc.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonCc.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonCc.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonCc.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonCc.Image = Dorsaren.Properties.Resources.MagGlass10x10;
			this.dorsarenSimpleButtonCc.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.dorsarenSimpleButtonCc.Location = new System.Drawing.Point(1, 34);
			this.dorsarenSimpleButtonCc.Name = "dorsarenSimpleButtonCc";
			this.dorsarenSimpleButtonCc.Size = new System.Drawing.Size(14, 13);
			this.dorsarenSimpleButtonCc.TabIndex = 111;
			this.dorsarenSimpleButtonCc.ToolTipController = this.toolTipController;
			this.dorsarenSimpleButtonCc.Click += new System.EventHandler(this.dorsarenSimpleButtonCc_Click);
			// 
			// toolTipController
			// 
			this.toolTipController.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.toolTipController.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.toolTipController.Appearance.Options.UseFont = true;
			this.toolTipController.AppearanceTitle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.toolTipController.AppearanceTitle.Options.UseFont = true;
			this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			// 
			// dorsarenSimpleButtonTo
			// 
			this.dorsarenSimpleButtonTo.AllowFocus = false;
			this.dorsarenSimpleButtonTo.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonTo.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonTo.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.dorsarenSimpleButtonTo.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonTo.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonTo.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonTo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonTo.Image = Dorsaren.Properties.Resources.MagGlass10x10;
			this.dorsarenSimpleButtonTo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.dorsarenSimpleButtonTo.Location = new System.Drawing.Point(1, 19);
			this.dorsarenSimpleButtonTo.Name = "dorsarenSimpleButtonTo";
			this.dorsarenSimpleButtonTo.Size = new System.Drawing.Size(14, 13);
			this.dorsarenSimpleButtonTo.TabIndex = 110;
			this.dorsarenSimpleButtonTo.ToolTipController = this.toolTipController;
			this.dorsarenSimpleButtonTo.Click += new System.EventHandler(this.dorsarenSimpleButtonTo_Click);
			// 
			// dorsarenSimpleButtonFrom
			// 
			this.dorsarenSimpleButtonFrom.AllowFocus = false;
			this.dorsarenSimpleButtonFrom.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonFrom.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonFrom.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.dorsarenSimpleButtonFrom.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonFrom.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonFrom.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonFrom.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonFrom.Image = Dorsaren.Properties.Resources.MagGlass10x10;
			this.dorsarenSimpleButtonFrom.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.dorsarenSimpleButtonFrom.Location = new System.Drawing.Point(1, 4);
			this.dorsarenSimpleButtonFrom.Name = "dorsarenSimpleButtonFrom";
			this.dorsarenSimpleButtonFrom.Size = new System.Drawing.Size(14, 13);
			this.dorsarenSimpleButtonFrom.TabIndex = 109;
			this.dorsarenSimpleButtonFrom.ToolTipController = this.toolTipController;
			this.dorsarenSimpleButtonFrom.Click += new System.EventHandler(this.dorsarenSimpleButtonFrom_Click);
			// 
			// panelCC
			// 
			this.panelCC.Appearance.BackColor = System.Drawing.Color.FromArgb(192, 192, 0);
			this.panelCC.Appearance.BackColor2 = System.Drawing.Color.FromArgb(64, 64, 64);
			this.panelCC.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
			this.panelCC.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelCC.Appearance.Options.UseBackColor = true;
			this.panelCC.Appearance.Options.UseBorderColor = true;
			this.panelCC.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCC.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelCC.Location = new System.Drawing.Point(49, 36);
			this.panelCC.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.panelCC.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelCC.Name = "panelCC";
			this.panelCC.Size = new System.Drawing.Size(17, 9);
			this.panelCC.TabIndex = 12;
			this.panelCC.Click += new System.EventHandler(this.panelCC_Click);
			this.panelCC.MouseHover += new System.EventHandler(this.panelCC_MouseHover);
			// 
			// panelTo
			// 
			this.panelTo.Appearance.BackColor = System.Drawing.Color.Khaki;
			this.panelTo.Appearance.BackColor2 = System.Drawing.Color.FromArgb(192, 192, 0);
			this.panelTo.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
			this.panelTo.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelTo.Appearance.Options.UseBackColor = true;
			this.panelTo.Appearance.Options.UseBorderColor = true;
			this.panelTo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelTo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelTo.Location = new System.Drawing.Point(49, 21);
			this.panelTo.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.panelTo.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelTo.Name = "panelTo";
			this.panelTo.Size = new System.Drawing.Size(17, 9);
			this.panelTo.TabIndex = 11;
			this.panelTo.Click += new System.EventHandler(this.panelTo_Click);
			this.panelTo.MouseHover += new System.EventHandler(this.panelTo_MouseHover);
			// 
			// panelFrom
			// 
			this.panelFrom.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			this.panelFrom.Appearance.BackColor2 = System.Drawing.Color.Gold;
			this.panelFrom.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
			this.panelFrom.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelFrom.Appearance.Options.UseBackColor = true;
			this.panelFrom.Appearance.Options.UseBorderColor = true;
			this.panelFrom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFrom.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panelFrom.Location = new System.Drawing.Point(49, 6);
			this.panelFrom.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.panelFrom.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelFrom.Name = "panelFrom";
			this.panelFrom.Size = new System.Drawing.Size(17, 9);
			this.panelFrom.TabIndex = 10;
			this.panelFrom.Click += new System.EventHandler(this.panelFrom_Click);
			this.panelFrom.MouseHover += new System.EventHandler(this.panelFrom_MouseHover);
			// 
			// linkLabelCC
			// 
			this.linkLabelCC.ActiveLinkColor = System.Drawing.Color.Olive;
			this.linkLabelCC.AutoSize = true;
			this.linkLabelCC.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelCC.DisabledLinkColor = System.Drawing.Color.LightGray;
			this.linkLabelCC.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.linkLabelCC.ForeColor = System.Drawing.Color.White;
			this.linkLabelCC.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelCC.LinkColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.linkLabelCC.Location = new System.Drawing.Point(14, 33);
			this.linkLabelCC.Name = "linkLabelCC";
			this.linkLabelCC.Size = new System.Drawing.Size(23, 13);
			this.linkLabelCC.TabIndex = 104;
			this.linkLabelCC.TabStop = true;
			this.linkLabelCC.Text = "Cc:";
			this.linkLabelCC.VisitedLinkColor = System.Drawing.Color.Olive;
			this.linkLabelCC.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCC_LinkClicked);
			// 
			// linkLabelTo
			// 
			this.linkLabelTo.ActiveLinkColor = System.Drawing.Color.Olive;
			this.linkLabelTo.AutoSize = true;
			this.linkLabelTo.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelTo.DisabledLinkColor = System.Drawing.Color.LightGray;
			this.linkLabelTo.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.linkLabelTo.ForeColor = System.Drawing.Color.White;
			this.linkLabelTo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelTo.LinkColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.linkLabelTo.Location = new System.Drawing.Point(14, 18);
			this.linkLabelTo.Name = "linkLabelTo";
			this.linkLabelTo.Size = new System.Drawing.Size(23, 13);
			this.linkLabelTo.TabIndex = 103;
			this.linkLabelTo.TabStop = true;
			this.linkLabelTo.Text = "To:";
			this.linkLabelTo.VisitedLinkColor = System.Drawing.Color.Olive;
			this.linkLabelTo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTo_LinkClicked);
			// 
			// linkLabelFrom
			// 
			this.linkLabelFrom.ActiveLinkColor = System.Drawing.Color.Olive;
			this.linkLabelFrom.AutoSize = true;
			this.linkLabelFrom.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelFrom.DisabledLinkColor = System.Drawing.Color.LightGray;
			this.linkLabelFrom.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.linkLabelFrom.ForeColor = System.Drawing.Color.White;
			this.linkLabelFrom.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelFrom.LinkColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.linkLabelFrom.Location = new System.Drawing.Point(14, 3);
			this.linkLabelFrom.Name = "linkLabelFrom";
			this.linkLabelFrom.Size = new System.Drawing.Size(35, 13);
			this.linkLabelFrom.TabIndex = 102;
			this.linkLabelFrom.TabStop = true;
			this.linkLabelFrom.Text = "From:";
			this.linkLabelFrom.VisitedLinkColor = System.Drawing.Color.Olive;
			this.linkLabelFrom.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFrom_LinkClicked);
			// 
			// labelFromCount
			// 
			this.labelFromCount.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelFromCount.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelFromCount.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labelFromCount.Appearance.Options.UseBackColor = true;
			this.labelFromCount.Appearance.Options.UseFont = true;
			this.labelFromCount.Appearance.Options.UseForeColor = true;
			this.labelFromCount.Location = new System.Drawing.Point(161, 3);
			this.labelFromCount.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.labelFromCount.LookAndFeel.UseDefaultLookAndFeel = false;
			this.labelFromCount.Name = "labelFromCount";
			this.labelFromCount.Size = new System.Drawing.Size(6, 13);
			this.labelFromCount.TabIndex = 13;
			this.labelFromCount.Text = "F";
			// 
			// labelCcCount
			// 
			this.labelCcCount.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelCcCount.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelCcCount.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labelCcCount.Appearance.Options.UseBackColor = true;
			this.labelCcCount.Appearance.Options.UseFont = true;
			this.labelCcCount.Appearance.Options.UseForeColor = true;
			this.labelCcCount.Location = new System.Drawing.Point(161, 33);
			this.labelCcCount.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.labelCcCount.LookAndFeel.UseDefaultLookAndFeel = false;
			this.labelCcCount.Name = "labelCcCount";
			this.labelCcCount.Size = new System.Drawing.Size(7, 13);
			this.labelCcCount.TabIndex = 15;
			this.labelCcCount.Text = "C";
			// 
			// labelToCount
			// 
			this.labelToCount.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelToCount.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelToCount.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labelToCount.Appearance.Options.UseBackColor = true;
			this.labelToCount.Appearance.Options.UseFont = true;
			this.labelToCount.Appearance.Options.UseForeColor = true;
			this.labelToCount.Location = new System.Drawing.Point(161, 18);
			this.labelToCount.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.labelToCount.LookAndFeel.UseDefaultLookAndFeel = false;
			this.labelToCount.Name = "labelToCount";
			this.labelToCount.Size = new System.Drawing.Size(6, 13);
			this.labelToCount.TabIndex = 14;
			this.labelToCount.Text = "T";
			// 
			// labelSleeping
			// 
			this.labelSleeping.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelSleeping.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelSleeping.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelSleeping.Appearance.ForeColor = System.Drawing.Color.DarkGray;
			this.labelSleeping.Appearance.Options.UseBackColor = true;
			this.labelSleeping.Appearance.Options.UseFont = true;
			this.labelSleeping.Appearance.Options.UseForeColor = true;
			this.labelSleeping.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelSleeping.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelSleeping.Location = new System.Drawing.Point(7, 25);
			this.labelSleeping.Name = "labelSleeping";
			this.labelSleeping.Size = new System.Drawing.Size(182, 16);
			toolTipItem8.Text = "Click to begin the chart building process immediately";
			superToolTip8.Items.Add(toolTipItem8);
			this.labelSleeping.SuperTip = superToolTip8;
			this.labelSleeping.TabIndex = 100;
			this.labelSleeping.Text = "Sleeping (Click to wake)";
			this.labelSleeping.Click += new System.EventHandler(this.labelSleeping_Click);
			// 
			// statusInfo
			// 
			this.statusInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.statusInfo.BackColor = System.Drawing.Color.Transparent;
			this.statusInfo.Location = new System.Drawing.Point(-1, 22);
			this.statusInfo.Name = "statusInfo";
			this.statusInfo.Size = new System.Drawing.Size(193, 82);
			this.statusInfo.StatusMessage = null;
			this.statusInfo.TabIndex = 16;
			this.statusInfo.Visible = false;
			// 
			// flowLayoutCloud
			// 
			this.flowLayoutCloud.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.flowLayoutCloud.AutoScroll = true;
			this.flowLayoutCloud.BackColor = System.Drawing.Color.White;
			this.flowLayoutCloud.Controls.Add(this.labelTagCloudHeader);
			this.flowLayoutCloud.ForeColor = System.Drawing.Color.DimGray;
			this.flowLayoutCloud.Location = new System.Drawing.Point(5, 62);
			this.flowLayoutCloud.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutCloud.Name = "flowLayoutCloud";
			this.flowLayoutCloud.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
			this.flowLayoutCloud.Size = new System.Drawing.Size(181, 42);
			this.flowLayoutCloud.TabIndex = 50;
			// 
			// labelTagCloudHeader
			// 
			this.labelTagCloudHeader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelTagCloudHeader.Appearance.BackColor = System.Drawing.Color.White;
			this.labelTagCloudHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelTagCloudHeader.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labelTagCloudHeader.Appearance.Options.UseBackColor = true;
			this.labelTagCloudHeader.Appearance.Options.UseFont = true;
			this.labelTagCloudHeader.Appearance.Options.UseForeColor = true;
			this.labelTagCloudHeader.AutoEllipsis = true;
			this.labelTagCloudHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelTagCloudHeader.Location = new System.Drawing.Point(3, 3);
			this.labelTagCloudHeader.Name = "labelTagCloudHeader";
			this.labelTagCloudHeader.Size = new System.Drawing.Size(175, 17);
			this.labelTagCloudHeader.TabIndex = 9;
			this.labelTagCloudHeader.Visible = false;
			// 
			// panelGroup
			// 
			this.panelGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelGroup.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelGroup.Appearance.Options.UseBackColor = true;
			this.panelGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelGroup.Controls.Add(this.comboBoxGroups);
			this.panelGroup.Controls.Add(this.labelGroupUsername);
			this.panelGroup.Location = new System.Drawing.Point(-1, 23);
			this.panelGroup.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.panelGroup.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelGroup.Name = "panelGroup";
			this.panelGroup.Size = new System.Drawing.Size(195, 40);
			this.panelGroup.TabIndex = 54;
			this.panelGroup.Visible = false;
			// 
			// comboBoxGroups
			// 
			this.comboBoxGroups.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.comboBoxGroups.Location = new System.Drawing.Point(6, 19);
			this.comboBoxGroups.Name = "comboBoxGroups";
			this.comboBoxGroups.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxGroups.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.comboBoxGroups.Properties.Appearance.Options.UseFont = true;
			this.comboBoxGroups.Properties.Appearance.Options.UseForeColor = true;
			this.comboBoxGroups.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxGroups.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxGroups.Size = new System.Drawing.Size(181, 20);
			this.comboBoxGroups.TabIndex = 11;
			this.comboBoxGroups.Visible = false;
			this.comboBoxGroups.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.comboBoxGroups_Closed);
			this.comboBoxGroups.TextChanged += new System.EventHandler(this.comboBoxGroups_TextChanged);
			// 
			// labelGroupUsername
			// 
			this.labelGroupUsername.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.labelGroupUsername.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelGroupUsername.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labelGroupUsername.Appearance.Options.UseFont = true;
			this.labelGroupUsername.Appearance.Options.UseForeColor = true;
			this.labelGroupUsername.AutoEllipsis = true;
			this.labelGroupUsername.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelGroupUsername.Location = new System.Drawing.Point(7, 1);
			this.labelGroupUsername.Name = "labelGroupUsername";
			this.labelGroupUsername.Size = new System.Drawing.Size(184, 15);
			this.labelGroupUsername.TabIndex = 8;
			// 
			// InviteOrTagCloudInfo
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(245, 247, 249);
			this.Controls.Add(this.groupControlCloud);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.Name = "InviteOrTagCloudInfo";
			this.Size = new System.Drawing.Size(192, 105);
			this.Resize += new System.EventHandler(this.InviteOrTagCloudInfo_Resize);
			((System.ComponentModel.ISupportInitialize)(this.groupControlCloud)).EndInit();
			this.groupControlCloud.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelInvite)).EndInit();
			this.panelInvite.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelActivityHeader)).EndInit();
			this.panelActivityHeader.ResumeLayout(false);
			this.xtraScrollableControlChart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelStats)).EndInit();
			this.panelStats.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelChartBand)).EndInit();
			this.panelChartBand.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelChartPlaceholder)).EndInit();
			this.panelChartPlaceholder.ResumeLayout(false);
			this.panelChartPlaceholder.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelCC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelFrom)).EndInit();
			this.flowLayoutCloud.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelGroup)).EndInit();
			this.panelGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxGroups.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraEditors.GroupControl groupControlCloud;
		private DevExpress.XtraEditors.PanelControl panelActivityHeader;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutCloud;
		private DevExpress.XtraEditors.PanelControl panelStats;
		private DevExpress.XtraEditors.PanelControl panelChartBand;
		private DevExpress.XtraEditors.LabelControl labelTotals;
		private DevExpress.XtraEditors.LabelControl labelThinking;
		private DevExpress.XtraEditors.PanelControl panelInvite;
		private System.Windows.Forms.LinkLabel linkInvite;
		private DevExpress.XtraEditors.PanelControl panelGroup;
		private DevExpress.XtraEditors.LabelControl labelGroupUsername;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonStats;
		private DevExpress.XtraEditors.LabelControl labelSleeping;
		private DevExpress.XtraEditors.LabelControl labelChartDisabled;
		private DevExpress.XtraEditors.PanelControl panelChartPlaceholder;
		private DevExpress.XtraEditors.PanelControl panelCC;
		private DevExpress.XtraEditors.PanelControl panelTo;
		private DevExpress.XtraEditors.PanelControl panelFrom;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxGroups;
		private DevExpress.XtraEditors.LabelControl labelFromCount;
		private DevExpress.XtraEditors.LabelControl labelCcCount;
		private DevExpress.XtraEditors.LabelControl labelToCount;
		private StatusInfo statusInfo;
		private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControlChart;
		private DevExpress.XtraEditors.LabelControl labelTagCloudHeader;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonExpando;
		private System.Windows.Forms.LinkLabel linkLabelCC;
		private System.Windows.Forms.LinkLabel linkLabelTo;
		private System.Windows.Forms.LinkLabel linkLabelFrom;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonCloud;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonStatus;
		private DevExpress.Utils.ToolTipController toolTipController;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonTo;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonFrom;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonCc;
	}
}
