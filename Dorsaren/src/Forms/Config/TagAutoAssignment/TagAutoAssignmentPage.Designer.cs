namespace Dorsaren.Forms.Config.TagAutoAssignment
{
	partial class TagAutoAssignmentPage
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
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagAutoAssignmentPage));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			this.panelMain = new DevExpress.XtraEditors.PanelControl();
			this.panelTitleBackground = new DevExpress.XtraEditors.PanelControl();
			this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
			this.labelInstructions = new DevExpress.XtraEditors.LabelControl();
			this.labelTitle = new DevExpress.XtraEditors.LabelControl();
			this.panelControlButtonBorder = new DevExpress.XtraEditors.PanelControl();
			this.panelControlButtonBar = new DevExpress.XtraEditors.PanelControl();
			this.labelSubjectFieldTip = new DevExpress.XtraEditors.LabelControl();
			this.button_Remove = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.button_Add = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.panelSectionBorder = new DevExpress.XtraEditors.PanelControl();
			this.panelSectionHeader = new DevExpress.XtraEditors.PanelControl();
			this.labelSectionHeader = new DevExpress.XtraEditors.LabelControl();
			this.gridAutoAssignedTags = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colFieldName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colComparisonType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFieldValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrder = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAssignTags = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRunNow = new DevExpress.XtraGrid.Columns.GridColumn();
			this.runNowButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
			this.panelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelTitleBackground)).BeginInit();
			this.panelTitleBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBorder)).BeginInit();
			this.panelControlButtonBorder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).BeginInit();
			this.panelControlButtonBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelSectionBorder)).BeginInit();
			this.panelSectionBorder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelSectionHeader)).BeginInit();
			this.panelSectionHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridAutoAssignedTags)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runNowButtonEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			this.panelMain.Appearance.BackColor = System.Drawing.Color.White;
			this.panelMain.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelMain.Appearance.Options.UseBackColor = true;
			this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelMain.Controls.Add(this.panelTitleBackground);
			this.panelMain.Controls.Add(this.panelControlButtonBorder);
			this.panelMain.Controls.Add(this.panelSectionBorder);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelMain.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(609, 461);
			this.panelMain.TabIndex = 75;
			// 
			// panelTitleBackground
			// 
			this.panelTitleBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelTitleBackground.Appearance.BackColor = System.Drawing.Color.White;
			this.panelTitleBackground.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelTitleBackground.Appearance.Options.UseBackColor = true;
			this.panelTitleBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelTitleBackground.Controls.Add(this.pictureEdit1);
			this.panelTitleBackground.Controls.Add(this.labelInstructions);
			this.panelTitleBackground.Controls.Add(this.labelTitle);
			this.panelTitleBackground.Location = new System.Drawing.Point(1, 1);
			this.panelTitleBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelTitleBackground.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelTitleBackground.Name = "panelTitleBackground";
			this.panelTitleBackground.Size = new System.Drawing.Size(607, 53);
			this.panelTitleBackground.TabIndex = 82;
			// 
			// pictureEdit1
			// 
			this.pictureEdit1.EditValue = global::Dorsaren.Properties.Resources.DorsarenLogoNoTextTransBgnd54x27;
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
			this.labelInstructions.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelInstructions.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.labelInstructions.Appearance.Options.UseFont = true;
			this.labelInstructions.Appearance.Options.UseForeColor = true;
			this.labelInstructions.Location = new System.Drawing.Point(71, 28);
			this.labelInstructions.Name = "labelInstructions";
			this.labelInstructions.Size = new System.Drawing.Size(313, 13);
			this.labelInstructions.TabIndex = 61;
			this.labelInstructions.Text = "Assign tags automatically to incoming email based on your criteria";
			// 
			// labelTitle
			// 
			this.labelTitle.Appearance.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.labelTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.labelTitle.Appearance.Options.UseFont = true;
			this.labelTitle.Appearance.Options.UseForeColor = true;
			this.labelTitle.Location = new System.Drawing.Point(70, 10);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(246, 18);
			this.labelTitle.TabIndex = 60;
			this.labelTitle.Text = "Your Auto Assigned Dorsaren Tags";
			// 
			// panelControlButtonBorder
			// 
			this.panelControlButtonBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelControlButtonBorder.Appearance.BackColor = System.Drawing.Color.White;
			this.panelControlButtonBorder.Appearance.BorderColor = System.Drawing.Color.Silver;
			this.panelControlButtonBorder.Appearance.Options.UseBackColor = true;
			this.panelControlButtonBorder.Appearance.Options.UseBorderColor = true;
			this.panelControlButtonBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelControlButtonBorder.Controls.Add(this.panelControlButtonBar);
			this.panelControlButtonBorder.Location = new System.Drawing.Point(0, 433);
			this.panelControlButtonBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlButtonBorder.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlButtonBorder.Name = "panelControlButtonBorder";
			this.panelControlButtonBorder.Size = new System.Drawing.Size(608, 28);
			this.panelControlButtonBorder.TabIndex = 81;
			// 
			// panelControlButtonBar
			// 
			this.panelControlButtonBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelControlButtonBar.Appearance.BackColor = System.Drawing.Color.White;
			this.panelControlButtonBar.Appearance.Image = global::Dorsaren.Properties.Resources.GreenPlasticBackground2x26;
			this.panelControlButtonBar.Appearance.Options.UseBackColor = true;
			this.panelControlButtonBar.Appearance.Options.UseImage = true;
			this.panelControlButtonBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlButtonBar.Controls.Add(this.labelSubjectFieldTip);
			this.panelControlButtonBar.Controls.Add(this.button_Remove);
			this.panelControlButtonBar.Controls.Add(this.button_Add);
			this.panelControlButtonBar.Location = new System.Drawing.Point(1, 1);
			this.panelControlButtonBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlButtonBar.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlButtonBar.Name = "panelControlButtonBar";
			this.panelControlButtonBar.Size = new System.Drawing.Size(607, 26);
			this.panelControlButtonBar.TabIndex = 37;
			// 
			// labelSubjectFieldTip
			// 
			this.labelSubjectFieldTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSubjectFieldTip.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelSubjectFieldTip.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.labelSubjectFieldTip.Appearance.Options.UseFont = true;
			this.labelSubjectFieldTip.Appearance.Options.UseForeColor = true;
			this.labelSubjectFieldTip.AutoEllipsis = true;
			this.labelSubjectFieldTip.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelSubjectFieldTip.Location = new System.Drawing.Point(130, 7);
			this.labelSubjectFieldTip.Name = "labelSubjectFieldTip";
			this.labelSubjectFieldTip.Size = new System.Drawing.Size(476, 11);
			this.labelSubjectFieldTip.TabIndex = 63;
			this.labelSubjectFieldTip.Text = "Note: Dorsaren ignores text like FW:, RE:, FWD: in the subject line";
			this.labelSubjectFieldTip.Visible = false;
			// 
			// button_Remove
			// 
			this.button_Remove.AllowFocus = false;
			this.button_Remove.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.button_Remove.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.button_Remove.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
			this.button_Remove.Appearance.Options.UseBackColor = true;
			this.button_Remove.Appearance.Options.UseFont = true;
			this.button_Remove.Appearance.Options.UseForeColor = true;
			this.button_Remove.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.button_Remove.Image = global::Dorsaren.Properties.Resources.Delete;
			this.button_Remove.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.button_Remove.Location = new System.Drawing.Point(31, 1);
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.Size = new System.Drawing.Size(26, 24);
			toolTipItem1.Text = "Delete the selected Auto Assigned Tags criteria";
			superToolTip1.Items.Add(toolTipItem1);
			this.button_Remove.SuperTip = superToolTip1;
			this.button_Remove.TabIndex = 59;
			this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
			// 
			// button_Add
			// 
			this.button_Add.AllowFocus = false;
			this.button_Add.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.button_Add.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.button_Add.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
			this.button_Add.Appearance.Options.UseBackColor = true;
			this.button_Add.Appearance.Options.UseFont = true;
			this.button_Add.Appearance.Options.UseForeColor = true;
			this.button_Add.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.button_Add.Image = global::Dorsaren.Properties.Resources.Add;
			this.button_Add.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.button_Add.Location = new System.Drawing.Point(3, 1);
			this.button_Add.Name = "button_Add";
			this.button_Add.Size = new System.Drawing.Size(26, 24);
			toolTipItem2.Text = "Add a new Auto Assigned Tag criterion";
			superToolTip2.Items.Add(toolTipItem2);
			this.button_Add.SuperTip = superToolTip2;
			this.button_Add.TabIndex = 58;
			this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// panelSectionBorder
			// 
			this.panelSectionBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelSectionBorder.Appearance.BackColor = System.Drawing.Color.White;
			this.panelSectionBorder.Appearance.BorderColor = System.Drawing.Color.Silver;
			this.panelSectionBorder.Appearance.Options.UseBackColor = true;
			this.panelSectionBorder.Appearance.Options.UseBorderColor = true;
			this.panelSectionBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelSectionBorder.Controls.Add(this.panelSectionHeader);
			this.panelSectionBorder.Controls.Add(this.gridAutoAssignedTags);
			this.panelSectionBorder.Location = new System.Drawing.Point(1, 54);
			this.panelSectionBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelSectionBorder.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelSectionBorder.Name = "panelSectionBorder";
			this.panelSectionBorder.Size = new System.Drawing.Size(608, 381);
			this.panelSectionBorder.TabIndex = 80;
			// 
			// panelSectionHeader
			// 
			this.panelSectionHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelSectionHeader.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(150)))));
			this.panelSectionHeader.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(218)))), ((int)(((byte)(42)))));
			this.panelSectionHeader.Appearance.BorderColor = System.Drawing.Color.DarkGray;
			this.panelSectionHeader.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelSectionHeader.Appearance.Options.UseBackColor = true;
			this.panelSectionHeader.Appearance.Options.UseBorderColor = true;
			this.panelSectionHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelSectionHeader.Controls.Add(this.labelSectionHeader);
			this.panelSectionHeader.Location = new System.Drawing.Point(-1, 0);
			this.panelSectionHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelSectionHeader.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelSectionHeader.Margin = new System.Windows.Forms.Padding(0);
			this.panelSectionHeader.Name = "panelSectionHeader";
			this.panelSectionHeader.Size = new System.Drawing.Size(609, 21);
			this.panelSectionHeader.TabIndex = 75;
			// 
			// labelSectionHeader
			// 
			this.labelSectionHeader.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.labelSectionHeader.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.labelSectionHeader.Appearance.Options.UseFont = true;
			this.labelSectionHeader.Appearance.Options.UseForeColor = true;
			this.labelSectionHeader.Location = new System.Drawing.Point(7, 3);
			this.labelSectionHeader.Name = "labelSectionHeader";
			this.labelSectionHeader.Size = new System.Drawing.Size(137, 15);
			this.labelSectionHeader.TabIndex = 1;
			this.labelSectionHeader.Text = "Auto Assign Tag Criteria";
			// 
			// gridAutoAssignedTags
			// 
			this.gridAutoAssignedTags.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gridAutoAssignedTags.Location = new System.Drawing.Point(-1, 20);
			this.gridAutoAssignedTags.MainView = this.gridView1;
			this.gridAutoAssignedTags.Name = "gridAutoAssignedTags";
			this.gridAutoAssignedTags.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.runNowButtonEdit});
			this.gridAutoAssignedTags.ShowOnlyPredefinedDetails = true;
			this.gridAutoAssignedTags.Size = new System.Drawing.Size(609, 361);
			this.gridAutoAssignedTags.TabIndex = 0;
			this.gridAutoAssignedTags.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Appearance.Row.Options.UseTextOptions = true;
			this.gridView1.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFieldName,
            this.colComparisonType,
            this.colFieldValue,
            this.colOrder,
            this.colAssignTags,
            this.colRunNow});
			this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridView1.GridControl = this.gridAutoAssignedTags;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsNavigation.AutoFocusNewRow = true;
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.ShowIndicator = false;
			// 
			// colFieldName
			// 
			this.colFieldName.Caption = "Field Name";
			this.colFieldName.FieldName = "FieldName";
			this.colFieldName.Name = "colFieldName";
			this.colFieldName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.colFieldName.OptionsColumn.FixedWidth = true;
			this.colFieldName.ToolTip = "Run Now";
			this.colFieldName.Visible = true;
			this.colFieldName.VisibleIndex = 0;
			this.colFieldName.Width = 126;
			// 
			// colComparisonType
			// 
			this.colComparisonType.Caption = "Comparison";
			this.colComparisonType.FieldName = "Comparison";
			this.colComparisonType.Name = "colComparisonType";
			this.colComparisonType.OptionsColumn.AllowIncrementalSearch = false;
			this.colComparisonType.OptionsColumn.FixedWidth = true;
			this.colComparisonType.OptionsFilter.AllowAutoFilter = false;
			this.colComparisonType.OptionsFilter.AllowFilter = false;
			this.colComparisonType.Visible = true;
			this.colComparisonType.VisibleIndex = 1;
			this.colComparisonType.Width = 120;
			// 
			// colFieldValue
			// 
			this.colFieldValue.Caption = "Value";
			this.colFieldValue.FieldName = "FieldValue";
			this.colFieldValue.Name = "colFieldValue";
			this.colFieldValue.Visible = true;
			this.colFieldValue.VisibleIndex = 2;
			this.colFieldValue.Width = 165;
			// 
			// colOrder
			// 
			this.colOrder.Caption = "Order";
			this.colOrder.FieldName = "Order";
			this.colOrder.Name = "colOrder";
			this.colOrder.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			this.colOrder.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
			this.colOrder.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// colAssignTags
			// 
			this.colAssignTags.Caption = "Assign Tags";
			this.colAssignTags.FieldName = "AssignTagsString";
			this.colAssignTags.Name = "colAssignTags";
			this.colAssignTags.Visible = true;
			this.colAssignTags.VisibleIndex = 3;
			this.colAssignTags.Width = 172;
			// 
			// colRunNow
			// 
			this.colRunNow.ColumnEdit = this.runNowButtonEdit;
			this.colRunNow.MaxWidth = 100;
			this.colRunNow.Name = "colRunNow";
			this.colRunNow.Visible = true;
			this.colRunNow.VisibleIndex = 4;
			this.colRunNow.Width = 25;
			// 
			// runNowButtonEdit
			// 
			this.runNowButtonEdit.AutoHeight = false;
			toolTipItem3.Text = "Run tag auto assignments now";
			superToolTip3.Items.Add(toolTipItem3);
			this.runNowButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("runNowButtonEdit.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, superToolTip3, true)});
			this.runNowButtonEdit.Name = "runNowButtonEdit";
			this.runNowButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.runNowButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.runNowButtonEdit_ButtonClick);
			// 
			// colDescription
			// 
			this.colDescription.Caption = "Search Criteria";
			this.colDescription.Name = "colDescription";
			this.colDescription.Visible = true;
			this.colDescription.VisibleIndex = 1;
			// 
			// TagAutoAssignmentPage
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.panelMain);
			this.Name = "TagAutoAssignmentPage";
			this.Size = new System.Drawing.Size(609, 461);
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
			this.panelMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelTitleBackground)).EndInit();
			this.panelTitleBackground.ResumeLayout(false);
			this.panelTitleBackground.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBorder)).EndInit();
			this.panelControlButtonBorder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).EndInit();
			this.panelControlButtonBar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelSectionBorder)).EndInit();
			this.panelSectionBorder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelSectionHeader)).EndInit();
			this.panelSectionHeader.ResumeLayout(false);
			this.panelSectionHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridAutoAssignedTags)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runNowButtonEdit)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.PanelControl panelMain;
		private DevExpress.XtraEditors.PanelControl panelTitleBackground;
		private DevExpress.XtraEditors.PictureEdit pictureEdit1;
		private DevExpress.XtraEditors.LabelControl labelInstructions;
		private DevExpress.XtraEditors.LabelControl labelTitle;
		private DevExpress.XtraEditors.PanelControl panelControlButtonBorder;
		private DevExpress.XtraEditors.PanelControl panelControlButtonBar;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton button_Remove;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton button_Add;
		private DevExpress.XtraEditors.PanelControl panelSectionBorder;
		private DevExpress.XtraEditors.PanelControl panelSectionHeader;
		private DevExpress.XtraEditors.LabelControl labelSectionHeader;
		private DevExpress.XtraGrid.GridControl gridAutoAssignedTags;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colFieldName;
		private DevExpress.XtraGrid.Columns.GridColumn colComparisonType;
		private DevExpress.XtraGrid.Columns.GridColumn colFieldValue;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colOrder;
		private DevExpress.XtraGrid.Columns.GridColumn colAssignTags;
		private DevExpress.XtraEditors.LabelControl labelSubjectFieldTip;
		private DevExpress.XtraGrid.Columns.GridColumn colRunNow;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit runNowButtonEdit;
	}
}
