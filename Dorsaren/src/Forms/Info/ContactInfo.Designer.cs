namespace Dorsaren.Forms.Info
{
    partial class ContactInfo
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactInfo));
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.lookUpEditContacts = new DevExpress.XtraEditors.LookUpEdit();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.linkLabelPhone2 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPhone1 = new System.Windows.Forms.LinkLabel();
            this.pictureBoxFace = new System.Windows.Forms.PictureBox();
            this.panelControlDetail = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonCall2 = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.simpleButtonCall1 = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.buttonEditSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.labelDisplayName = new DevExpress.XtraEditors.LabelControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barButtonSendEmail = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonEditContact = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonShowTeamFeedProfile = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonLock = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonExpando = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonTags = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSearchFrom = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSearchTo = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPhone1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPhone2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonHelp = new DevExpress.XtraBars.BarButtonItem();
            this.PopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditContacts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlDetail)).BeginInit();
            this.panelControlDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl
            // 
            this.groupControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.groupControl.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.groupControl.Appearance.Options.UseBackColor = true;
            this.groupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl.Controls.Add(this.lookUpEditContacts);
            this.groupControl.Controls.Add(this.panelControlDetail);
            this.groupControl.Controls.Add(this.pictureBoxFace);
            this.groupControl.Controls.Add(this.labelDisplayName);
            this.groupControl.Location = new System.Drawing.Point(0, 0);
            this.groupControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.groupControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl.Name = "groupControl";
            this.groupControl.ShowCaption = false;
            this.groupControl.Size = new System.Drawing.Size(190, 95);
            this.groupControl.TabIndex = 2;
            this.groupControl.Text = "Contact";
            // 
            // lookUpEditContacts
            // 
            this.lookUpEditContacts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEditContacts.EditValue = "";
            this.lookUpEditContacts.Location = new System.Drawing.Point(6, 6);
            this.lookUpEditContacts.Name = "lookUpEditContacts";
            this.lookUpEditContacts.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditContacts.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lookUpEditContacts.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lookUpEditContacts.Properties.Appearance.Options.UseFont = true;
            this.lookUpEditContacts.Properties.Appearance.Options.UseForeColor = true;
            this.lookUpEditContacts.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpEditContacts.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lookUpEditContacts.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lookUpEditContacts.Properties.AppearanceFocused.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lookUpEditContacts.Properties.AppearanceFocused.ForeColor = System.Drawing.Color.Black;
            this.lookUpEditContacts.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.lookUpEditContacts.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.lookUpEditContacts.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.lookUpEditContacts.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lookUpEditContacts.Properties.AppearanceFocused.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            toolTipItem1.Text = "Select another Contact";
            superToolTip1.Items.Add(toolTipItem1);
            toolTipItem2.Text = Properties.Resources.EM_ContactInfo_Unlock;
            superToolTip2.Items.Add(toolTipItem2);
            toolTipItem3.Text = "More Actions";
            superToolTip3.Items.Add(toolTipItem3);
            this.lookUpEditContacts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, superToolTip1, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Properties.Resources.LockClosed6x9TransBg, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Click to unlock current contact from the Dorsaren Contact Bar", "lock", superToolTip2, false),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", "menu", superToolTip3, false)});
            this.lookUpEditContacts.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Names", 65, DevExpress.Utils.FormatType.None, Properties.Resources.EM_TagConfig_DeleteTags_Caption, true, DevExpress.Utils.HorzAlignment.Near, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.lookUpEditContacts.Properties.DropDownRows = 12;
            this.lookUpEditContacts.Properties.NullText = Properties.Resources.EM_GroupsConfig_SendCreateAccountInvites_NotDorsarenUsers_Caption;
            this.lookUpEditContacts.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.lookUpEditContacts.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.lookUpEditContacts.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lookUpEditContacts_ButtonClick);
            this.lookUpEditContacts.Size = new System.Drawing.Size(178, 20);
            toolTipItem4.Text = "Select Contact";
            superToolTip4.Items.Add(toolTipItem4);
            this.lookUpEditContacts.SuperTip = superToolTip4;
            this.lookUpEditContacts.TabIndex = 103;
            this.lookUpEditContacts.ToolTipController = this.toolTipController;
            this.lookUpEditContacts.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.lookUpEditContacts_CloseUp);
            this.lookUpEditContacts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lookUpEditContacts_KeyDown);
            this.lookUpEditContacts.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lookUpEditContacts_KeyUp);
            this.lookUpEditContacts.Leave += new System.EventHandler(this.lookUpEditContacts_Leave);
            // 
            // toolTipController
            // 
            this.toolTipController.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.toolTipController.Appearance.Options.UseFont = true;
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // linkLabelPhone2
            // 
            this.linkLabelPhone2.ActiveLinkColor = System.Drawing.Color.Olive;
            this.linkLabelPhone2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelPhone2.AutoEllipsis = true;
            this.linkLabelPhone2.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelPhone2.DisabledLinkColor = System.Drawing.Color.LightGray;
            this.linkLabelPhone2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.linkLabelPhone2.ForeColor = System.Drawing.Color.White;
            this.linkLabelPhone2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelPhone2.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linkLabelPhone2.Location = new System.Drawing.Point(26, 23);
            this.linkLabelPhone2.Name = "linkLabelPhone2";
            this.linkLabelPhone2.Size = new System.Drawing.Size(163, 16);
            this.linkLabelPhone2.TabIndex = 109;
            this.linkLabelPhone2.TabStop = true;
            this.linkLabelPhone2.Text = "555 555 5555";
            this.toolTipController.SetToolTip(this.linkLabelPhone2, "Click to add this person to your Contacts list");
            this.linkLabelPhone2.Visible = false;
            this.linkLabelPhone2.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linkLabelPhone2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPhone2_LinkClicked);
            // 
            // linkLabelPhone1
            // 
            this.linkLabelPhone1.ActiveLinkColor = System.Drawing.Color.Olive;
            this.linkLabelPhone1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelPhone1.AutoEllipsis = true;
            this.linkLabelPhone1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelPhone1.DisabledLinkColor = System.Drawing.Color.LightGray;
            this.linkLabelPhone1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.linkLabelPhone1.ForeColor = System.Drawing.Color.White;
            this.linkLabelPhone1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelPhone1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linkLabelPhone1.Location = new System.Drawing.Point(26, 4);
            this.linkLabelPhone1.Name = "linkLabelPhone1";
            this.linkLabelPhone1.Size = new System.Drawing.Size(163, 16);
            this.linkLabelPhone1.TabIndex = 101;
            this.linkLabelPhone1.TabStop = true;
            this.linkLabelPhone1.Text = "Add to Contacts";
            this.toolTipController.SetToolTip(this.linkLabelPhone1, "Click to add this person to your Contacts list");
            this.linkLabelPhone1.Visible = false;
            this.linkLabelPhone1.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linkLabelPhone1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPhone1_LinkClicked);
            // 
            // pictureBoxFace
            // 
            this.pictureBoxFace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxFace.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxFace.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFace.Image")));
            this.pictureBoxFace.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxFace.InitialImage")));
            this.pictureBoxFace.Location = new System.Drawing.Point(131, 32);
            this.pictureBoxFace.MaximumSize = new System.Drawing.Size(54, 58);
            this.pictureBoxFace.Name = "pictureBoxFace";
            this.pictureBoxFace.Size = new System.Drawing.Size(54, 58);
            this.pictureBoxFace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            toolTipItem5.Text = "Click to change...";
            superToolTip5.Items.Add(toolTipItem5);
            this.toolTipController.SetSuperTip(this.pictureBoxFace, superToolTip5);
            this.pictureBoxFace.TabIndex = 8;
            this.pictureBoxFace.TabStop = false;
            this.pictureBoxFace.Visible = false;
            this.pictureBoxFace.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxFace_MouseClick);
            // 
            // panelControlDetail
            // 
            this.panelControlDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlDetail.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControlDetail.Appearance.Options.UseBackColor = true;
            this.panelControlDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlDetail.Controls.Add(this.simpleButtonCall2);
            this.panelControlDetail.Controls.Add(this.simpleButtonCall1);
            this.panelControlDetail.Controls.Add(this.buttonEditSearch);
            this.panelControlDetail.Controls.Add(this.linkLabelPhone2);
            this.panelControlDetail.Controls.Add(this.linkLabelPhone1);
            this.panelControlDetail.Location = new System.Drawing.Point(0, 28);
            this.panelControlDetail.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlDetail.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlDetail.Name = "panelControlDetail";
            this.panelControlDetail.Size = new System.Drawing.Size(190, 67);
            this.panelControlDetail.TabIndex = 108;
            // 
            // simpleButtonCall2
            // 
            this.simpleButtonCall2.AllowFocus = false;
            this.simpleButtonCall2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.simpleButtonCall2.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.simpleButtonCall2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.simpleButtonCall2.Appearance.Options.UseBackColor = true;
            this.simpleButtonCall2.Appearance.Options.UseFont = true;
            this.simpleButtonCall2.Appearance.Options.UseForeColor = true;
            this.simpleButtonCall2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButtonCall2.Image = Properties.Resources.PhoneMobile12x16;
            this.simpleButtonCall2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonCall2.Location = new System.Drawing.Point(4, 20);
            this.simpleButtonCall2.Name = "simpleButtonCall2";
            this.simpleButtonCall2.Size = new System.Drawing.Size(22, 20);
            this.simpleButtonCall2.TabIndex = 107;
            this.simpleButtonCall2.Visible = false;
            this.simpleButtonCall2.Click += new System.EventHandler(this.simpleButtonCall2_Click);
            // 
            // simpleButtonCall1
            // 
            this.simpleButtonCall1.AllowFocus = false;
            this.simpleButtonCall1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.simpleButtonCall1.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.simpleButtonCall1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.simpleButtonCall1.Appearance.Options.UseBackColor = true;
            this.simpleButtonCall1.Appearance.Options.UseFont = true;
            this.simpleButtonCall1.Appearance.Options.UseForeColor = true;
            this.simpleButtonCall1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.simpleButtonCall1.Image = Properties.Resources.PhoneOffice16x16;
            this.simpleButtonCall1.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonCall1.Location = new System.Drawing.Point(4, 0);
            this.simpleButtonCall1.Name = "simpleButtonCall1";
            this.simpleButtonCall1.Size = new System.Drawing.Size(22, 20);
            this.simpleButtonCall1.TabIndex = 105;
            this.simpleButtonCall1.Visible = false;
            this.simpleButtonCall1.Click += new System.EventHandler(this.simpleButtonCall1_Click);
            // 
            // buttonEditSearch
            // 
            this.buttonEditSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditSearch.EditValue = "";
            this.buttonEditSearch.Location = new System.Drawing.Point(6, 42);
            this.buttonEditSearch.Name = "buttonEditSearch";
            this.buttonEditSearch.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonEditSearch.Properties.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.buttonEditSearch.Properties.Appearance.Options.UseFont = true;
            this.buttonEditSearch.Properties.Appearance.Options.UseForeColor = true;
            serializableAppearanceObject4.Image = Properties.Resources.CloseSmall12x12;
            serializableAppearanceObject4.Options.UseImage = true;
            toolTipItem6.Text = "Search Contact";
            superToolTip6.Items.Add(toolTipItem6);
            toolTipItem7.Text = "Clear search keywords";
            superToolTip7.Items.Add(toolTipItem7);
            this.buttonEditSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Properties.Resources.Mag13x13, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "", "go", superToolTip6, false),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, "", "clear", superToolTip7, false)});
            this.buttonEditSearch.Size = new System.Drawing.Size(178, 20);
            this.buttonEditSearch.TabIndex = 9;
            this.buttonEditSearch.ToolTipController = this.toolTipController;
            this.buttonEditSearch.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditSearch_ButtonClick);
            this.buttonEditSearch.EditValueChanged += new System.EventHandler(this.buttonEditSearch_EditValueChanged);
            this.buttonEditSearch.GotFocus += new System.EventHandler(this.buttonEditSearch_GotFocus);
            this.buttonEditSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonEditSearch_KeyDown);
            this.buttonEditSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.buttonEditSearch_KeyUp);
            this.buttonEditSearch.LostFocus += new System.EventHandler(this.buttonEditSearch_LostFocus);
            // 
            // labelDisplayName
            // 
            this.labelDisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDisplayName.Appearance.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelDisplayName.Appearance.Options.UseFont = true;
            this.labelDisplayName.AutoEllipsis = true;
            this.labelDisplayName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelDisplayName.Location = new System.Drawing.Point(10, 6);
            this.labelDisplayName.Name = "labelDisplayName";
            this.labelDisplayName.Size = new System.Drawing.Size(23, 19);
            this.labelDisplayName.TabIndex = 0;
            this.labelDisplayName.ToolTip = "Click to edit";
            // 
            // barManager
            // 
            this.barManager.DockingEnabled = false;
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonSendEmail,
            this.barButtonEditContact,
            this.barButtonShowTeamFeedProfile,
            this.barButtonLock,
            this.barButtonExpando,
            this.barButtonTags,
            this.barButtonSearchFrom,
            this.barButtonSearchTo,
            this.barButtonPhone1,
            this.barButtonPhone2,
            this.barButtonHelp});
            this.barManager.MaxItemId = 25;
            this.barManager.ToolTipController = this.toolTipController;
            // 
            // barButtonSendEmail
            // 
            this.barButtonSendEmail.Caption = "Compose new E-mail";
            this.barButtonSendEmail.Glyph = Properties.Resources.MailNew16x16;
            this.barButtonSendEmail.Id = 15;
            this.barButtonSendEmail.Name = "barButtonSendEmail";
            this.barButtonSendEmail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSendEmail_ItemClick);
            // 
            // barButtonEditContact
            // 
            this.barButtonEditContact.Caption = "Open Contact";
            this.barButtonEditContact.Glyph = Properties.Resources.ContactIcon16x16;
            this.barButtonEditContact.Id = 12;
            this.barButtonEditContact.Name = "barButtonEditContact";
            this.barButtonEditContact.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonEditContact_ItemClick);
            // 
            // barButtonShowTeamFeedProfile
            // 
            this.barButtonShowTeamFeedProfile.Caption = "See TeamFeed Profile";
            this.barButtonShowTeamFeedProfile.Glyph = Properties.Resources.teamFeedWhtBg16x16;
            this.barButtonShowTeamFeedProfile.Id = 13;
            this.barButtonShowTeamFeedProfile.Name = "barButtonShowTeamFeedProfile";
            this.barButtonShowTeamFeedProfile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonShowTeamFeedProfile_ItemClick);
            // 
            // barButtonLock
            // 
            this.barButtonLock.Caption = Properties.Resources.EM_ContactInfo_Lock;
            this.barButtonLock.Glyph = Properties.Resources.LockClosed16x16TransBg;
            this.barButtonLock.Id = 17;
            this.barButtonLock.Name = "barButtonLock";
            this.barButtonLock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonLock_ItemClick);
            // 
            // barButtonExpando
            // 
            this.barButtonExpando.Caption = "Collapse this section";
            this.barButtonExpando.Glyph = Properties.Resources.NewNavBarUpButton;
            this.barButtonExpando.Id = 11;
            this.barButtonExpando.Name = "barButtonExpando";
            this.barButtonExpando.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExpando_ItemClick);
            // 
            // barButtonTags
            // 
            this.barButtonTags.Caption = "Tags:";
            this.barButtonTags.Glyph = Properties.Resources.TagsSmlTransBg16x16;
            this.barButtonTags.Id = 18;
            this.barButtonTags.Name = "barButtonTags";
            this.barButtonTags.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonTags_ItemClick);
            // 
            // barButtonSearchFrom
            // 
            this.barButtonSearchFrom.Caption = "See all e-mail from Contact...";
            this.barButtonSearchFrom.Glyph = Properties.Resources.MagGlassSmall;
            this.barButtonSearchFrom.Id = 19;
            this.barButtonSearchFrom.Name = "barButtonSearchFrom";
            this.barButtonSearchFrom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSearchFrom_ItemClick);
            // 
            // barButtonSearchTo
            // 
            this.barButtonSearchTo.Caption = "See all e-mail fo Contact..";
            this.barButtonSearchTo.Glyph = Properties.Resources.MagGlassSmall;
            this.barButtonSearchTo.Id = 20;
            this.barButtonSearchTo.Name = "barButtonSearchTo";
            this.barButtonSearchTo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSearchTo_ItemClick);
            // 
            // barButtonPhone1
            // 
            this.barButtonPhone1.Glyph = Properties.Resources.PhoneOffice16x14;
            this.barButtonPhone1.Id = 21;
            this.barButtonPhone1.Name = "barButtonPhone1";
            this.barButtonPhone1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonPhone1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPhone1_ItemClick);
            // 
            // barButtonPhone2
            // 
            this.barButtonPhone2.Glyph = Properties.Resources.PhoneOffice16x14;
            this.barButtonPhone2.Id = 22;
            this.barButtonPhone2.Name = "barButtonPhone2";
            this.barButtonPhone2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonPhone2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPhone2_ItemClick);
            // 
            // barButtonHelp
            // 
            this.barButtonHelp.Caption = "Open Help for the Contact Bar";
            this.barButtonHelp.Glyph = Properties.Resources.HelpButton16x16;
            this.barButtonHelp.Id = 24;
            this.barButtonHelp.Name = "barButtonHelp";
            this.barButtonHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonHelp_ItemClick);
            // 
            // PopupMenu
            // 
            this.PopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSendEmail),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonEditContact),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonTags),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonShowTeamFeedProfile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSearchFrom, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSearchTo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPhone1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPhone2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonLock, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonExpando, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonHelp, true)});
            this.PopupMenu.Manager = this.barManager;
            this.PopupMenu.Name = "PopupMenu";
            // 
            // ContactInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.Controls.Add(this.groupControl);
            this.Name = "ContactInfo";
            this.Size = new System.Drawing.Size(190, 95);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditContacts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlDetail)).EndInit();
            this.panelControlDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PopupMenu)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.LabelControl labelDisplayName;
        private System.Windows.Forms.PictureBox pictureBoxFace;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditContacts;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton simpleButtonCall1;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.PanelControl panelControlDetail;
        private DevExpress.XtraEditors.ButtonEdit buttonEditSearch;
        private System.Windows.Forms.LinkLabel linkLabelPhone1;
        private System.Windows.Forms.LinkLabel linkLabelPhone2;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton simpleButtonCall2;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.PopupMenu PopupMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonExpando;
        private DevExpress.XtraBars.BarButtonItem barButtonEditContact;
        private DevExpress.XtraBars.BarButtonItem barButtonShowTeamFeedProfile;
        private DevExpress.XtraBars.BarButtonItem barButtonSendEmail;
        private DevExpress.XtraBars.BarButtonItem barButtonLock;
        private DevExpress.XtraBars.BarButtonItem barButtonTags;
        private DevExpress.XtraBars.BarButtonItem barButtonSearchFrom;
        private DevExpress.XtraBars.BarButtonItem barButtonSearchTo;
        private DevExpress.XtraBars.BarButtonItem barButtonPhone1;
        private DevExpress.XtraBars.BarButtonItem barButtonPhone2;
        private DevExpress.XtraBars.BarButtonItem barButtonHelp;
    }
}
