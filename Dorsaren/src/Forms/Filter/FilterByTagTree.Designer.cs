namespace Dorsaren.Forms.Filter
{
	partial class FilterByTagTree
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
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterByTagTree));
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
			this.tagFilter = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
			this.checkStateImageList = new System.Windows.Forms.ImageList(this.components);
			this.tagFilterTree = new DevExpress.XtraTreeList.TreeList();
			this.tagName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.dorsarenSimpleButtonCollapseAll = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.dorsarenSimpleButtonExpandAll = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.tagFilter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tagFilterTree)).BeginInit();
			this.SuspendLayout();
			// 
			// tagFilter
			// 
			this.tagFilter.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, global::Dorsaren.Properties.Resources.EM_GroupsConfig_SendCreateAccountInvites_NotDorsarenUsers_Caption, -1, true, true, true, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(null)), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, "", null, null, false)});
			this.tagFilter.Name = "tagFilter";
			this.tagFilter.PopupSizeable = false;
			this.tagFilter.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;
			this.tagFilter.ShowPopupCloseButton = false;
			// 
			// checkStateImageList
			// 
			this.checkStateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("checkStateImageList.ImageStream")));
			this.checkStateImageList.TransparentColor = System.Drawing.Color.Magenta;
			this.checkStateImageList.Images.SetKeyName(0, "");
			this.checkStateImageList.Images.SetKeyName(1, "");
			this.checkStateImageList.Images.SetKeyName(2, "");
			this.checkStateImageList.Images.SetKeyName(3, "TagsTransBg16x16.png");
			this.checkStateImageList.Images.SetKeyName(4, "TagsTransBgChk16x16.png");
			this.checkStateImageList.Images.SetKeyName(5, "teamFeedTransBg16x16.png");
			this.checkStateImageList.Images.SetKeyName(6, "teamFeedTransBg16x16Checked.png");
			// 
			// tagFilterTree
			// 
			this.tagFilterTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tagFilterTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tagName});
			this.tagFilterTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tagFilterTree.KeyFieldName = "Id";
			this.tagFilterTree.Location = new System.Drawing.Point(0, 0);
			this.tagFilterTree.Name = "tagFilterTree";
			this.tagFilterTree.OptionsBehavior.Editable = false;
			this.tagFilterTree.OptionsBehavior.EnableFiltering = true;
			this.tagFilterTree.OptionsView.ShowColumns = false;
			this.tagFilterTree.OptionsView.ShowHorzLines = false;
			this.tagFilterTree.OptionsView.ShowIndicator = false;
			this.tagFilterTree.OptionsView.ShowVertLines = false;
			this.tagFilterTree.ParentFieldName = "ParentId";
			this.tagFilterTree.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedNode;
			this.tagFilterTree.Size = new System.Drawing.Size(150, 150);
			this.tagFilterTree.StateImageList = this.checkStateImageList;
			this.tagFilterTree.TabIndex = 0;
			this.tagFilterTree.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.None;
			this.tagFilterTree.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.tagFilterTree_GetStateImage);
			this.tagFilterTree.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.tagFilterTree_GetSelectImage);
			this.tagFilterTree.GetNodeDisplayValue += new DevExpress.XtraTreeList.GetNodeDisplayValueEventHandler(this.tagFilterTree_GetNodeDisplayValue);
			this.tagFilterTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.tagFilterTree_CompareNodeValues);
			this.tagFilterTree.NodesReloaded += new System.EventHandler(this.tagFilterTree_NodesReloaded);
			this.tagFilterTree.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.tagFilterTree_FilterNode);
			this.tagFilterTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tagFilterTree_KeyDown);
			this.tagFilterTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tagFilterTree_MouseDown);
			// 
			// tagName
			// 
			this.tagName.Caption = "Tagname";
			this.tagName.FieldName = "Name";
			this.tagName.MinWidth = 27;
			this.tagName.Name = "tagName";
			this.tagName.OptionsColumn.AllowEdit = false;
			this.tagName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.tagName.Visible = true;
			this.tagName.VisibleIndex = 0;
			// 
			// dorsarenSimpleButtonCollapseAll
			// 
			this.dorsarenSimpleButtonCollapseAll.AllowFocus = false;
			this.dorsarenSimpleButtonCollapseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.dorsarenSimpleButtonCollapseAll.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonCollapseAll.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonCollapseAll.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.dorsarenSimpleButtonCollapseAll.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonCollapseAll.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonCollapseAll.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonCollapseAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonCollapseAll.Image = global::Dorsaren.Properties.Resources.MinusNoBrdr9x9;
			this.dorsarenSimpleButtonCollapseAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.dorsarenSimpleButtonCollapseAll.Location = new System.Drawing.Point(118, 135);
			this.dorsarenSimpleButtonCollapseAll.Name = "dorsarenSimpleButtonCollapseAll";
			this.dorsarenSimpleButtonCollapseAll.Size = new System.Drawing.Size(14, 14);
			toolTipTitleItem17.Text = "Collapse All";
			toolTipItem23.LeftIndent = 6;
			toolTipItem23.Text = "Collapse all nodes on the tree";
			superToolTip9.Items.Add(toolTipTitleItem17);
			superToolTip9.Items.Add(toolTipItem23);
			this.dorsarenSimpleButtonCollapseAll.SuperTip = superToolTip9;
			this.dorsarenSimpleButtonCollapseAll.TabIndex = 117;
			this.dorsarenSimpleButtonCollapseAll.Click += new System.EventHandler(this.dorsarenSimpleButtonCollapseAll_Click);
			// 
			// dorsarenSimpleButtonExpandAll
			// 
			this.dorsarenSimpleButtonExpandAll.AllowFocus = false;
			this.dorsarenSimpleButtonExpandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.dorsarenSimpleButtonExpandAll.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonExpandAll.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.dorsarenSimpleButtonExpandAll.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.dorsarenSimpleButtonExpandAll.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonExpandAll.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonExpandAll.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonExpandAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonExpandAll.Image = global::Dorsaren.Properties.Resources.PlusNoBrdr9x9;
			this.dorsarenSimpleButtonExpandAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.dorsarenSimpleButtonExpandAll.Location = new System.Drawing.Point(103, 135);
			this.dorsarenSimpleButtonExpandAll.Name = "dorsarenSimpleButtonExpandAll";
			this.dorsarenSimpleButtonExpandAll.Size = new System.Drawing.Size(14, 14);
			toolTipTitleItem18.Text = "Expand All";
			toolTipItem24.LeftIndent = 6;
			toolTipItem24.Text = "Expand all nodes on the tree";
			superToolTip10.Items.Add(toolTipTitleItem18);
			superToolTip10.Items.Add(toolTipItem24);
			this.dorsarenSimpleButtonExpandAll.SuperTip = superToolTip10;
			this.dorsarenSimpleButtonExpandAll.TabIndex = 116;
			this.dorsarenSimpleButtonExpandAll.Click += new System.EventHandler(this.dorsarenSimpleButtonExpandAll_Click);
			// 
			// FilterByTagTree
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.dorsarenSimpleButtonCollapseAll);
			this.Controls.Add(this.dorsarenSimpleButtonExpandAll);
			this.Controls.Add(this.tagFilterTree);
			this.Name = "FilterByTagTree";
			((System.ComponentModel.ISupportInitialize)(this.tagFilter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tagFilterTree)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ImageList checkStateImageList;
		private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit tagFilter;
		private DevExpress.XtraTreeList.TreeList tagFilterTree;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tagName;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonCollapseAll;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonExpandAll;
	
	}
}
