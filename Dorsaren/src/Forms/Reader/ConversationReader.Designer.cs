namespace Dorsaren.Forms.Reader
{
    partial class ConversationReader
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
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConversationReader));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            this.webBrowserCollapsed = new System.Windows.Forms.WebBrowser();
            this.buttonClose = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.buttonHelp = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.panelControlToolbar = new DevExpress.XtraEditors.PanelControl();
            this.tagger1 = new Tagger();
            this.checkTagFutureConversations = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlSummary = new DevExpress.XtraEditors.LabelControl();
            this.panelControlSubject = new DevExpress.XtraEditors.PanelControl();
            this.pictureEditWaiting = new DevExpress.XtraEditors.PictureEdit();
            this.panelControlPeople = new DevExpress.XtraEditors.PanelControl();
            this.dorsarenSimpleButtonOpen = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonExpando = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.labelControlBetween = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTotal = new DevExpress.XtraEditors.LabelControl();
            this.checkEditMatchOnSubject = new DevExpress.XtraEditors.CheckEdit();
            this.panelControlFooter = new DevExpress.XtraEditors.PanelControl();
            this.dorsarenSimpleButtonCollapse = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonRefresh = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonMode = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.xtraScrollableTaggerControls = new DevExpress.XtraEditors.XtraScrollableControl();
            this.webBrowserFull = new System.Windows.Forms.WebBrowser();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelImagesBlocked = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonDownloadBlockedImages = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonHowTo = new DevExpress.XtraBars.BarButtonItem();
            this.blockedImagesPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlToolbar)).BeginInit();
            this.panelControlToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkTagFutureConversations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlSubject)).BeginInit();
            this.panelControlSubject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditWaiting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlPeople)).BeginInit();
            this.panelControlPeople.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMatchOnSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.panelControlFooter.SuspendLayout();
            this.xtraScrollableTaggerControls.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blockedImagesPopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // webBrowserCollapsed
            // 
            this.webBrowserCollapsed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserCollapsed.Location = new System.Drawing.Point(0, 0);
            this.webBrowserCollapsed.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserCollapsed.Name = "webBrowserCollapsed";
            this.webBrowserCollapsed.ScriptErrorsSuppressed = true;
            this.webBrowserCollapsed.Size = new System.Drawing.Size(144, 225);
            this.webBrowserCollapsed.TabIndex = 0;
            this.webBrowserCollapsed.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.Navigating);
            // 
            // buttonClose
            // 
            this.buttonClose.AllowFocus = false;
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonClose.Appearance.ForeColor = System.Drawing.Color.Black;
            this.buttonClose.Appearance.Options.UseBackColor = true;
            this.buttonClose.Appearance.Options.UseFont = true;
            this.buttonClose.Appearance.Options.UseForeColor = true;
            this.buttonClose.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.buttonClose.Image = Dorsaren.Properties.Resources.Close11x11;
            this.buttonClose.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonClose.Location = new System.Drawing.Point(380, 2);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(20, 19);
            toolTipItem1.Text = "Close the Dorsaren Conversation Reader";
            superToolTip1.Items.Add(toolTipItem1);
            this.buttonClose.SuperTip = superToolTip1;
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.AllowFocus = false;
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.buttonHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonHelp.Appearance.ForeColor = System.Drawing.Color.Black;
            this.buttonHelp.Appearance.Options.UseBackColor = true;
            this.buttonHelp.Appearance.Options.UseFont = true;
            this.buttonHelp.Appearance.Options.UseForeColor = true;
            this.buttonHelp.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
            this.buttonHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonHelp.Location = new System.Drawing.Point(380, 3);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(20, 21);
            toolTipItem2.Text = "Get help with the Dorsaren Conversation Reader";
            superToolTip2.Items.Add(toolTipItem2);
            this.buttonHelp.SuperTip = superToolTip2;
            this.buttonHelp.TabIndex = 3;
            this.buttonHelp.Click += new System.EventHandler(this.dorsarenSimpleButtonHelp_Click);
            // 
            // panelControlToolbar
            // 
            this.panelControlToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlToolbar.Appearance.BackColor = System.Drawing.Color.FromArgb(245, 245, 150);
            this.panelControlToolbar.Appearance.BackColor2 = System.Drawing.Color.FromArgb(210, 220, 50);
            this.panelControlToolbar.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelControlToolbar.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlToolbar.Appearance.Options.UseBackColor = true;
            this.panelControlToolbar.Appearance.Options.UseBorderColor = true;
            this.panelControlToolbar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlToolbar.Controls.Add(this.tagger1);
            this.panelControlToolbar.Location = new System.Drawing.Point(-2, 0);
            this.panelControlToolbar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlToolbar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlToolbar.Name = "panelControlToolbar";
            this.panelControlToolbar.Size = new System.Drawing.Size(407, 28);
            this.panelControlToolbar.TabIndex = 37;
            // 
            // tagger1
            // 
            this.tagger1.AllowCreateNewTags = true;
            this.tagger1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagger1.BackColor = System.Drawing.Color.Transparent;
            this.tagger1.DependantFormOpened = false;
            this.tagger1.EnableSaveOnLostFocus = true;
            this.tagger1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tagger1.IsInEditInspector = false;
            this.tagger1.Location = new System.Drawing.Point(7, 4);
            this.tagger1.Margin = new System.Windows.Forms.Padding(4);
            this.tagger1.Model = null;
            this.tagger1.Name = "tagger1";
            this.tagger1.ShowShortContextMenu = true;
            this.tagger1.Size = new System.Drawing.Size(392, 20);
            this.tagger1.TabIndex = 0;
            // 
            // checkTagFutureConversations
            // 
            this.checkTagFutureConversations.Location = new System.Drawing.Point(164, 4);
            this.checkTagFutureConversations.Name = "checkTagFutureConversations";
            this.checkTagFutureConversations.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkTagFutureConversations.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.checkTagFutureConversations.Properties.Appearance.Options.UseFont = true;
            this.checkTagFutureConversations.Properties.Appearance.Options.UseForeColor = true;
            this.checkTagFutureConversations.Properties.Caption = "Tag conversation";
            this.checkTagFutureConversations.Size = new System.Drawing.Size(109, 19);
            this.checkTagFutureConversations.TabIndex = 3;
            this.checkTagFutureConversations.CheckedChanged += new System.EventHandler(this.checkTagFutureConversations_CheckedChanged);
            // 
            // labelControlSummary
            // 
            this.labelControlSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlSummary.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControlSummary.Appearance.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlSummary.Appearance.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.labelControlSummary.Appearance.Options.UseBackColor = true;
            this.labelControlSummary.Appearance.Options.UseFont = true;
            this.labelControlSummary.Appearance.Options.UseForeColor = true;
            this.labelControlSummary.AutoEllipsis = true;
            this.labelControlSummary.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlSummary.Location = new System.Drawing.Point(6, 3);
            this.labelControlSummary.Name = "labelControlSummary";
            this.labelControlSummary.Size = new System.Drawing.Size(374, 20);
            this.labelControlSummary.TabIndex = 63;
            this.labelControlSummary.Text = "Dorsaren Conversation Reader";
            this.labelControlSummary.UseMnemonic = false;
            // 
            // panelControlSubject
            // 
            this.panelControlSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlSubject.Appearance.BackColor = System.Drawing.Color.GhostWhite;
            this.panelControlSubject.Appearance.BackColor2 = System.Drawing.Color.White;
            this.panelControlSubject.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelControlSubject.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlSubject.Appearance.Options.UseBackColor = true;
            this.panelControlSubject.Appearance.Options.UseBorderColor = true;
            this.panelControlSubject.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlSubject.Controls.Add(this.labelControlSummary);
            this.panelControlSubject.Controls.Add(this.buttonHelp);
            this.panelControlSubject.Location = new System.Drawing.Point(-1, 22);
            this.panelControlSubject.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlSubject.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlSubject.Name = "panelControlSubject";
            this.panelControlSubject.Size = new System.Drawing.Size(403, 27);
            this.panelControlSubject.TabIndex = 101;
            // 
            // pictureEditWaiting
            // 
            this.pictureEditWaiting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureEditWaiting.EditValue = resources.GetObject("pictureEditWaiting.EditValue");
            this.pictureEditWaiting.Location = new System.Drawing.Point(342, 2);
            this.pictureEditWaiting.Name = "pictureEditWaiting";
            this.pictureEditWaiting.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEditWaiting.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.pictureEditWaiting.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditWaiting.Properties.Appearance.Options.UseFont = true;
            this.pictureEditWaiting.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditWaiting.Size = new System.Drawing.Size(21, 19);
            this.pictureEditWaiting.TabIndex = 103;
            this.pictureEditWaiting.Visible = false;
            // 
            // panelControlPeople
            // 
            this.panelControlPeople.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlPeople.Appearance.BackColor = System.Drawing.Color.FromArgb(245, 245, 150);
            this.panelControlPeople.Appearance.BackColor2 = System.Drawing.Color.FromArgb(210, 220, 50);
            this.panelControlPeople.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelControlPeople.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlPeople.Appearance.Options.UseBackColor = true;
            this.panelControlPeople.Appearance.Options.UseBorderColor = true;
            this.panelControlPeople.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlPeople.Controls.Add(this.dorsarenSimpleButtonOpen);
            this.panelControlPeople.Controls.Add(this.dorsarenSimpleButtonExpando);
            this.panelControlPeople.Controls.Add(this.pictureEditWaiting);
            this.panelControlPeople.Controls.Add(this.buttonClose);
            this.panelControlPeople.Controls.Add(this.labelControlBetween);
            this.panelControlPeople.Location = new System.Drawing.Point(-1, 0);
            this.panelControlPeople.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlPeople.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlPeople.Name = "panelControlPeople";
            this.panelControlPeople.Size = new System.Drawing.Size(404, 23);
            this.panelControlPeople.TabIndex = 105;
            // 
            // dorsarenSimpleButtonOpen
            // 
            this.dorsarenSimpleButtonOpen.AllowFocus = false;
            this.dorsarenSimpleButtonOpen.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonOpen.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonOpen.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.dorsarenSimpleButtonOpen.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonOpen.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonOpen.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonOpen.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonOpen.Enabled = false;
            this.dorsarenSimpleButtonOpen.Image = Dorsaren.Properties.Resources.RightArrow9x9;
            this.dorsarenSimpleButtonOpen.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonOpen.Location = new System.Drawing.Point(2, 2);
            this.dorsarenSimpleButtonOpen.Name = "dorsarenSimpleButtonOpen";
            this.dorsarenSimpleButtonOpen.Size = new System.Drawing.Size(14, 19);
            toolTipItem3.Text = "Open the email";
            superToolTip3.Items.Add(toolTipItem3);
            this.dorsarenSimpleButtonOpen.SuperTip = superToolTip3;
            this.dorsarenSimpleButtonOpen.TabIndex = 106;
            this.dorsarenSimpleButtonOpen.Click += new System.EventHandler(this.dorsarenSimpleButtonOpen_Click);
            // 
            // dorsarenSimpleButtonExpando
            // 
            this.dorsarenSimpleButtonExpando.AllowFocus = false;
            this.dorsarenSimpleButtonExpando.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonExpando.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonExpando.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonExpando.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.dorsarenSimpleButtonExpando.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonExpando.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonExpando.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonExpando.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonExpando.Image = Dorsaren.Properties.Resources.NewNavBarUpButton;
            this.dorsarenSimpleButtonExpando.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonExpando.Location = new System.Drawing.Point(363, 2);
            this.dorsarenSimpleButtonExpando.Name = "dorsarenSimpleButtonExpando";
            this.dorsarenSimpleButtonExpando.Size = new System.Drawing.Size(15, 19);
            toolTipItem4.Text = "Click to show the bottom controls panel";
            superToolTip4.Items.Add(toolTipItem4);
            this.dorsarenSimpleButtonExpando.SuperTip = superToolTip4;
            this.dorsarenSimpleButtonExpando.TabIndex = 105;
            this.dorsarenSimpleButtonExpando.Click += new System.EventHandler(this.dorsarenSimpleButtonExpando_Click);
            // 
            // labelControlBetween
            // 
            this.labelControlBetween.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlBetween.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControlBetween.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlBetween.Appearance.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.labelControlBetween.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.labelControlBetween.Appearance.Options.UseBackColor = true;
            this.labelControlBetween.Appearance.Options.UseFont = true;
            this.labelControlBetween.Appearance.Options.UseForeColor = true;
            this.labelControlBetween.AutoEllipsis = true;
            this.labelControlBetween.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlBetween.Location = new System.Drawing.Point(19, 4);
            this.labelControlBetween.Name = "labelControlBetween";
            this.labelControlBetween.Size = new System.Drawing.Size(342, 15);
            this.labelControlBetween.TabIndex = 104;
            this.labelControlBetween.UseMnemonic = false;
            this.labelControlBetween.Click += new System.EventHandler(this.labelControlBetween_Click);
            this.labelControlBetween.MouseEnter += new System.EventHandler(this.labelControlBetween_MouseEnter);
            this.labelControlBetween.MouseLeave += new System.EventHandler(this.labelControlBetween_MouseLeave);
            // 
            // labelControlTotal
            // 
            this.labelControlTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlTotal.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControlTotal.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlTotal.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.labelControlTotal.Appearance.Options.UseBackColor = true;
            this.labelControlTotal.Appearance.Options.UseFont = true;
            this.labelControlTotal.Appearance.Options.UseForeColor = true;
            this.labelControlTotal.Appearance.Options.UseTextOptions = true;
            this.labelControlTotal.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControlTotal.AutoEllipsis = true;
            this.labelControlTotal.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlTotal.Location = new System.Drawing.Point(227, 3);
            this.labelControlTotal.Name = "labelControlTotal";
            this.labelControlTotal.Size = new System.Drawing.Size(112, 19);
            this.labelControlTotal.TabIndex = 101;
            this.labelControlTotal.Text = "0";
            // 
            // checkEditMatchOnSubject
            // 
            this.checkEditMatchOnSubject.Location = new System.Drawing.Point(4, 4);
            this.checkEditMatchOnSubject.Name = "checkEditMatchOnSubject";
            this.checkEditMatchOnSubject.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditMatchOnSubject.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.checkEditMatchOnSubject.Properties.Appearance.Options.UseFont = true;
            this.checkEditMatchOnSubject.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditMatchOnSubject.Properties.Caption = "Show all with same subject";
            this.checkEditMatchOnSubject.Size = new System.Drawing.Size(158, 19);
            toolTipItem5.Text = resources.GetString("toolTipItem5.Text");
            superToolTip5.Items.Add(toolTipItem5);
            this.checkEditMatchOnSubject.SuperTip = superToolTip5;
            this.checkEditMatchOnSubject.TabIndex = 4;
            this.checkEditMatchOnSubject.CheckedChanged += new System.EventHandler(this.checkEditMatchOnSubject_CheckedChanged);
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlFooter.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelControlFooter.Appearance.BackColor2 = System.Drawing.Color.FromArgb(235, 235, 235);
            this.panelControlFooter.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelControlFooter.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlFooter.Appearance.Options.UseBackColor = true;
            this.panelControlFooter.Appearance.Options.UseBorderColor = true;
            this.panelControlFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlFooter.Controls.Add(this.dorsarenSimpleButtonCollapse);
            this.panelControlFooter.Controls.Add(this.dorsarenSimpleButtonRefresh);
            this.panelControlFooter.Controls.Add(this.dorsarenSimpleButtonMode);
            this.panelControlFooter.Controls.Add(this.checkEditMatchOnSubject);
            this.panelControlFooter.Controls.Add(this.checkTagFutureConversations);
            this.panelControlFooter.Controls.Add(this.labelControlTotal);
            this.panelControlFooter.Location = new System.Drawing.Point(0, 27);
            this.panelControlFooter.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlFooter.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlFooter.Name = "panelControlFooter";
            this.panelControlFooter.Size = new System.Drawing.Size(402, 25);
            this.panelControlFooter.TabIndex = 102;
            // 
            // dorsarenSimpleButtonCollapse
            // 
            this.dorsarenSimpleButtonCollapse.AllowFocus = false;
            this.dorsarenSimpleButtonCollapse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonCollapse.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonCollapse.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonCollapse.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.dorsarenSimpleButtonCollapse.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonCollapse.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonCollapse.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonCollapse.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonCollapse.Image = Dorsaren.Properties.Resources.NewNavBarDownButton;
            this.dorsarenSimpleButtonCollapse.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonCollapse.Location = new System.Drawing.Point(385, 3);
            this.dorsarenSimpleButtonCollapse.Name = "dorsarenSimpleButtonCollapse";
            this.dorsarenSimpleButtonCollapse.Size = new System.Drawing.Size(15, 19);
            toolTipItem6.Text = "Click to hide the controls panel";
            superToolTip6.Items.Add(toolTipItem6);
            this.dorsarenSimpleButtonCollapse.SuperTip = superToolTip6;
            this.dorsarenSimpleButtonCollapse.TabIndex = 111;
            this.dorsarenSimpleButtonCollapse.Click += new System.EventHandler(this.dorsarenSimpleButtonExpando_Click);
            // 
            // dorsarenSimpleButtonRefresh
            // 
            this.dorsarenSimpleButtonRefresh.AllowFocus = false;
            this.dorsarenSimpleButtonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonRefresh.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonRefresh.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonRefresh.Appearance.ForeColor = System.Drawing.Color.Black;
            this.dorsarenSimpleButtonRefresh.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonRefresh.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonRefresh.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonRefresh.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonRefresh.Image = Dorsaren.Properties.Resources.RefreshSmall;
            this.dorsarenSimpleButtonRefresh.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonRefresh.Location = new System.Drawing.Point(344, 3);
            this.dorsarenSimpleButtonRefresh.Name = "dorsarenSimpleButtonRefresh";
            this.dorsarenSimpleButtonRefresh.Size = new System.Drawing.Size(19, 19);
            toolTipItem7.Text = "Refresh the reader to show recent changes";
            superToolTip7.Items.Add(toolTipItem7);
            this.dorsarenSimpleButtonRefresh.SuperTip = superToolTip7;
            this.dorsarenSimpleButtonRefresh.TabIndex = 105;
            this.dorsarenSimpleButtonRefresh.Click += new System.EventHandler(this.dorsarenSimpleButtonRefresh_Click);
            // 
            // dorsarenSimpleButtonMode
            // 
            this.dorsarenSimpleButtonMode.AllowFocus = false;
            this.dorsarenSimpleButtonMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonMode.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonMode.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonMode.Appearance.ForeColor = System.Drawing.Color.Black;
            this.dorsarenSimpleButtonMode.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonMode.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonMode.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonMode.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonMode.Image = Dorsaren.Properties.Resources.ReaderModeNormal16x16;
            this.dorsarenSimpleButtonMode.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonMode.Location = new System.Drawing.Point(365, 3);
            this.dorsarenSimpleButtonMode.Name = "dorsarenSimpleButtonMode";
            this.dorsarenSimpleButtonMode.Size = new System.Drawing.Size(19, 19);
            this.dorsarenSimpleButtonMode.TabIndex = 104;
            this.dorsarenSimpleButtonMode.Tag = "";
            this.dorsarenSimpleButtonMode.Click += new System.EventHandler(this.dorsarenSimpleButtonMode_Click);
            // 
            // xtraScrollableTaggerControls
            // 
            this.xtraScrollableTaggerControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraScrollableTaggerControls.Appearance.BackColor = System.Drawing.Color.White;
            this.xtraScrollableTaggerControls.Appearance.Options.UseBackColor = true;
            this.xtraScrollableTaggerControls.AutoScroll = false;
            this.xtraScrollableTaggerControls.Controls.Add(this.panelControlToolbar);
            this.xtraScrollableTaggerControls.Controls.Add(this.panelControlFooter);
            this.xtraScrollableTaggerControls.Location = new System.Drawing.Point(-1, 275);
            this.xtraScrollableTaggerControls.Name = "xtraScrollableTaggerControls";
            this.xtraScrollableTaggerControls.Size = new System.Drawing.Size(402, _xtraScrollableTaggerControlsNormalHeight);
            this.xtraScrollableTaggerControls.TabIndex = 104;
            // 
            // webBrowserFull
            // 
            this.webBrowserFull.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserFull.Location = new System.Drawing.Point(0, 43);
            this.webBrowserFull.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowserFull.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserFull.Name = "webBrowserFull";
            this.webBrowserFull.ScriptErrorsSuppressed = true;
            this.webBrowserFull.Size = new System.Drawing.Size(253, 182);
            this.webBrowserFull.TabIndex = 106;
            this.webBrowserFull.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.Navigating);
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.BackColor = System.Drawing.Color.LightSteelBlue;
            this.splitContainer.Location = new System.Drawing.Point(0, 49);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer.Panel1.Controls.Add(this.webBrowserCollapsed);
            this.splitContainer.Panel1MinSize = 0;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer.Panel2MinSize = 0;
            this.splitContainer.Size = new System.Drawing.Size(400, 225);
            this.splitContainer.SplitterDistance = 144;
            this.splitContainer.SplitterWidth = 3;
            this.splitContainer.TabIndex = 109;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.webBrowserFull, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelImagesBlocked, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(253, 225);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelImagesBlocked
            // 
            this.labelImagesBlocked.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelImagesBlocked.AutoSize = true;
            this.labelImagesBlocked.BackColor = System.Drawing.Color.FromArgb(194, 217, 240);
            this.labelImagesBlocked.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelImagesBlocked.ForeColor = System.Drawing.Color.FromArgb(94, 65, 158);
            this.labelImagesBlocked.Location = new System.Drawing.Point(0, 0);
            this.labelImagesBlocked.Margin = new System.Windows.Forms.Padding(0);
            this.labelImagesBlocked.Name = "labelImagesBlocked";
            this.labelImagesBlocked.Padding = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.labelImagesBlocked.Size = new System.Drawing.Size(253, 43);
            this.labelImagesBlocked.TabIndex = 104;
            this.labelImagesBlocked.Text = "Click here to download pictures. To help protect your privacy, Dorsaren prevented pictures from downloading.";
            this.labelImagesBlocked.Visible = false;
            this.labelImagesBlocked.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelImagesBlocked_MouseDown);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonDownloadBlockedImages,
            this.barButtonHowTo});
            this.barManager1.MaxItemId = 2;
            // 
            // barButtonDownloadBlockedImages
            // 
            this.barButtonDownloadBlockedImages.Caption = "Download Pictures";
            this.barButtonDownloadBlockedImages.Id = 0;
            this.barButtonDownloadBlockedImages.Name = "barButtonDownloadBlockedImages";
            this.barButtonDownloadBlockedImages.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDownloadBlockedImages_ItemClick);
            // 
            // barButtonHowTo
            // 
            this.barButtonHowTo.Caption = "Want to download automatically?";
            this.barButtonHowTo.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonHowTo.Glyph")));
            this.barButtonHowTo.Id = 1;
            this.barButtonHowTo.Name = "barButtonHowTo";
            this.barButtonHowTo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonHowTo_ItemClick);
            // 
            // blockedImagesPopupMenu
            // 
            this.blockedImagesPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonDownloadBlockedImages),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonHowTo)});
            this.blockedImagesPopupMenu.Manager = this.barManager1;
            this.blockedImagesPopupMenu.Name = "blockedImagesPopupMenu";
            // 
            // ConversationReader
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.xtraScrollableTaggerControls);
            this.Controls.Add(this.panelControlPeople);
            this.Controls.Add(this.panelControlSubject);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ConversationReader";
            this.Size = new System.Drawing.Size(400, 327);
            this.Resize += new System.EventHandler(this.ConversationReader_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlToolbar)).EndInit();
            this.panelControlToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkTagFutureConversations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlSubject)).EndInit();
            this.panelControlSubject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditWaiting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlPeople)).EndInit();
            this.panelControlPeople.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMatchOnSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.panelControlFooter.ResumeLayout(false);
            this.xtraScrollableTaggerControls.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blockedImagesPopupMenu)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.WebBrowser webBrowserCollapsed;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton buttonHelp;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton buttonClose;
        private DevExpress.XtraEditors.PanelControl panelControlToolbar;
        private DevExpress.XtraEditors.LabelControl labelControlSummary;
        private DevExpress.XtraEditors.PanelControl panelControlSubject;
        private DevExpress.XtraEditors.CheckEdit checkEditMatchOnSubject;
        private DevExpress.XtraEditors.LabelControl labelControlTotal;
        private DevExpress.XtraEditors.CheckEdit checkTagFutureConversations;
        private Tagger tagger1;
        private DevExpress.XtraEditors.PanelControl panelControlFooter;
        private DevExpress.XtraEditors.PictureEdit pictureEditWaiting;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableTaggerControls;
        private DevExpress.XtraEditors.PanelControl panelControlPeople;
        private DevExpress.XtraEditors.LabelControl labelControlBetween;
        private System.Windows.Forms.WebBrowser webBrowserFull;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelImagesBlocked;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu blockedImagesPopupMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonDownloadBlockedImages;
        private DevExpress.XtraBars.BarButtonItem barButtonHowTo;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonMode;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonRefresh;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonExpando;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonCollapse;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonOpen;
    }
}
