using Dorsaren.Forms.Config.Tags;

namespace Dorsaren.Forms.Config
{
    partial class TagsConfigContent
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
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagsConfigContent));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            this.panelTagsHeader = new DevExpress.XtraEditors.PanelControl();
            this.labelTagsHeader = new DevExpress.XtraEditors.LabelControl();
            this.panelControlButtonBar = new DevExpress.XtraEditors.PanelControl();
            this.dorsarenSimpleButtonCollapseAll = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonSearchTag = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonExpandAll = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonUp = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonRenameTag = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.labelControlFilterSummary = new DevExpress.XtraEditors.LabelControl();
            this.dorsarenSimpleButtonAddTag = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonDeleteTag = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonAddChildTag = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonDown = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.panelControlButtonBorder = new DevExpress.XtraEditors.PanelControl();
            this.panelTags = new DevExpress.XtraEditors.PanelControl();
            this.tagBundler = new TagBundler();
            this.tagProperties = new Dorsaren.Forms.Config.Tags.TagProperties();
            ((System.ComponentModel.ISupportInitialize)(this.panelTagsHeader)).BeginInit();
            this.panelTagsHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).BeginInit();
            this.panelControlButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBorder)).BeginInit();
            this.panelControlButtonBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTags)).BeginInit();
            this.panelTags.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTagsHeader
            // 
            this.panelTagsHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTagsHeader.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(150)))));
            this.panelTagsHeader.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(218)))), ((int)(((byte)(42)))));
            this.panelTagsHeader.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelTagsHeader.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelTagsHeader.Appearance.Options.UseBackColor = true;
            this.panelTagsHeader.Appearance.Options.UseBorderColor = true;
            this.panelTagsHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelTagsHeader.Controls.Add(this.labelTagsHeader);
            this.panelTagsHeader.Location = new System.Drawing.Point(0, 0);
            this.panelTagsHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelTagsHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelTagsHeader.Margin = new System.Windows.Forms.Padding(0);
            this.panelTagsHeader.Name = "panelTagsHeader";
            this.panelTagsHeader.Size = new System.Drawing.Size(239, 21);
            this.panelTagsHeader.TabIndex = 4;
            // 
            // labelTagsHeader
            // 
            this.labelTagsHeader.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelTagsHeader.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelTagsHeader.Appearance.Options.UseFont = true;
            this.labelTagsHeader.Appearance.Options.UseForeColor = true;
            this.labelTagsHeader.Location = new System.Drawing.Point(7, 3);
            this.labelTagsHeader.Name = "labelTagsHeader";
            this.labelTagsHeader.Size = new System.Drawing.Size(28, 15);
            toolTipTitleItem1.Text = "Select one or more Tags to manage";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.labelTagsHeader.SuperTip = superToolTip1;
            this.labelTagsHeader.TabIndex = 1;
            this.labelTagsHeader.Text = "Tags";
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
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonCollapseAll);
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonSearchTag);
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonExpandAll);
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonDeleteTagAndAllChildTags);
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonUp);
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonRenameTag);
            this.panelControlButtonBar.Controls.Add(this.labelControlFilterSummary);
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonAddTag);
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonDeleteTag);
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonAddChildTag);
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonDown);
            this.panelControlButtonBar.Location = new System.Drawing.Point(1, 1);
            this.panelControlButtonBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlButtonBar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlButtonBar.Name = "panelControlButtonBar";
            this.panelControlButtonBar.Size = new System.Drawing.Size(237, 26);
            this.panelControlButtonBar.TabIndex = 2;
            // 
            // dorsarenSimpleButtonCollapseAll
            // 
            this.dorsarenSimpleButtonCollapseAll.AllowFocus = false;
            this.dorsarenSimpleButtonCollapseAll.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonCollapseAll.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonCollapseAll.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.dorsarenSimpleButtonCollapseAll.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonCollapseAll.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonCollapseAll.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonCollapseAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonCollapseAll.Image = global::Dorsaren.Properties.Resources.Minus16x16;
            this.dorsarenSimpleButtonCollapseAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonCollapseAll.Location = new System.Drawing.Point(220, 1);
            this.dorsarenSimpleButtonCollapseAll.Name = "dorsarenSimpleButtonCollapseAll";
            this.dorsarenSimpleButtonCollapseAll.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem2.Text = "Collapse All";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Collapse all nodes on the tree";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.dorsarenSimpleButtonCollapseAll.SuperTip = superToolTip2;
            this.dorsarenSimpleButtonCollapseAll.TabIndex = 3;
            this.dorsarenSimpleButtonCollapseAll.Click += new System.EventHandler(this.dorsarenSimpleButtonCollapseAll_Click);
            // 
            // dorsarenSimpleButtonSearchTag
            // 
            this.dorsarenSimpleButtonSearchTag.AllowFocus = false;
            this.dorsarenSimpleButtonSearchTag.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonSearchTag.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonSearchTag.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.dorsarenSimpleButtonSearchTag.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonSearchTag.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonSearchTag.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonSearchTag.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonSearchTag.Image = global::Dorsaren.Properties.Resources.MagGlassSmall;
            this.dorsarenSimpleButtonSearchTag.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonSearchTag.Location = new System.Drawing.Point(172, 1);
            this.dorsarenSimpleButtonSearchTag.Name = "dorsarenSimpleButtonSearchTag";
            this.dorsarenSimpleButtonSearchTag.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem3.Text = "Search for this Tag";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Open Search to automatically show everything tagged with the selected tag(s) in your default search locations.\r\n\r\nTip: To find tags in the list, click in it at the top and start typing the tag name.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.dorsarenSimpleButtonSearchTag.SuperTip = superToolTip3;
            this.dorsarenSimpleButtonSearchTag.TabIndex = 63;
            this.dorsarenSimpleButtonSearchTag.TabStop = false;
            this.dorsarenSimpleButtonSearchTag.Click += new System.EventHandler(this.dorsarenSimpleButtonSearchTag_Click);
            // 
            // dorsarenSimpleButtonExpandAll
            // 
            this.dorsarenSimpleButtonExpandAll.AllowFocus = false;
            this.dorsarenSimpleButtonExpandAll.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonExpandAll.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonExpandAll.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.dorsarenSimpleButtonExpandAll.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonExpandAll.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonExpandAll.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonExpandAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonExpandAll.Image = global::Dorsaren.Properties.Resources.Plus16x16;
            this.dorsarenSimpleButtonExpandAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonExpandAll.Location = new System.Drawing.Point(196, 1);
            this.dorsarenSimpleButtonExpandAll.Name = "dorsarenSimpleButtonExpandAll";
            this.dorsarenSimpleButtonExpandAll.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem4.Text = "Expand All";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Expand all nodes on the tree";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.dorsarenSimpleButtonExpandAll.SuperTip = superToolTip4;
            this.dorsarenSimpleButtonExpandAll.TabIndex = 2;
            this.dorsarenSimpleButtonExpandAll.Click += new System.EventHandler(this.dorsarenSimpleButtonExpandAll_Click);
            // 
            // dorsarenSimpleButtonDeleteTagAndAllChildTags
            // 
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.AllowFocus = false;
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.Image = global::Dorsaren.Properties.Resources.DeleteChildTags;
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.Location = new System.Drawing.Point(76, 1);
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.Name = "dorsarenSimpleButtonDeleteTagAndAllChildTags";
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem5.Text = "Delete Tag(s) and All Child Tags";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Delete the selected Tag(s) and all child Tags";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.SuperTip = superToolTip5;
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.TabIndex = 3;
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.TabStop = false;
            this.dorsarenSimpleButtonDeleteTagAndAllChildTags.Click += new System.EventHandler(this.dorsarenSimpleButtonDeleteTagAndAllChildTags_Click);
            // 
            // dorsarenSimpleButtonUp
            // 
            this.dorsarenSimpleButtonUp.AllowFocus = false;
            this.dorsarenSimpleButtonUp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonUp.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonUp.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.dorsarenSimpleButtonUp.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonUp.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonUp.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonUp.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonUp.Image = global::Dorsaren.Properties.Resources.UpArrow11x10;
            this.dorsarenSimpleButtonUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonUp.Location = new System.Drawing.Point(124, 1);
            this.dorsarenSimpleButtonUp.Name = "dorsarenSimpleButtonUp";
            this.dorsarenSimpleButtonUp.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem6.Text = "Move Tag Up";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Move the current Tag up the list";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.dorsarenSimpleButtonUp.SuperTip = superToolTip6;
            this.dorsarenSimpleButtonUp.TabIndex = 5;
            this.dorsarenSimpleButtonUp.TabStop = false;
            this.dorsarenSimpleButtonUp.Click += new System.EventHandler(this.dorsarenSimpleButtonUp_Click);
            // 
            // dorsarenSimpleButtonRenameTag
            // 
            this.dorsarenSimpleButtonRenameTag.AllowFocus = false;
            this.dorsarenSimpleButtonRenameTag.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonRenameTag.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonRenameTag.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.dorsarenSimpleButtonRenameTag.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonRenameTag.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonRenameTag.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonRenameTag.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonRenameTag.Image = global::Dorsaren.Properties.Resources.rename;
            this.dorsarenSimpleButtonRenameTag.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonRenameTag.Location = new System.Drawing.Point(100, 1);
            this.dorsarenSimpleButtonRenameTag.Name = "dorsarenSimpleButtonRenameTag";
            this.dorsarenSimpleButtonRenameTag.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem7.Text = "Rename Tag";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Rename the current Tag";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.dorsarenSimpleButtonRenameTag.SuperTip = superToolTip7;
            this.dorsarenSimpleButtonRenameTag.TabIndex = 4;
            this.dorsarenSimpleButtonRenameTag.TabStop = false;
            this.dorsarenSimpleButtonRenameTag.Click += new System.EventHandler(this.dorsarenSimpleButtonRenameTag_Click);
            // 
            // labelControlFilterSummary
            // 
            this.labelControlFilterSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlFilterSummary.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.labelControlFilterSummary.Appearance.Options.UseForeColor = true;
            this.labelControlFilterSummary.AutoEllipsis = true;
            this.labelControlFilterSummary.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlFilterSummary.Location = new System.Drawing.Point(280, 1);
            this.labelControlFilterSummary.Name = "labelControlFilterSummary";
            this.labelControlFilterSummary.Size = new System.Drawing.Size(105, 20);
            this.labelControlFilterSummary.TabIndex = 37;
            // 
            // dorsarenSimpleButtonAddTag
            // 
            this.dorsarenSimpleButtonAddTag.AllowFocus = false;
            this.dorsarenSimpleButtonAddTag.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonAddTag.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonAddTag.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.dorsarenSimpleButtonAddTag.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonAddTag.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonAddTag.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonAddTag.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonAddTag.Image = global::Dorsaren.Properties.Resources.Add;
            this.dorsarenSimpleButtonAddTag.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonAddTag.Location = new System.Drawing.Point(2, 1);
            this.dorsarenSimpleButtonAddTag.Name = "dorsarenSimpleButtonAddTag";
            this.dorsarenSimpleButtonAddTag.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem8.Text = "Add Tag";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Create a new Tag";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.dorsarenSimpleButtonAddTag.SuperTip = superToolTip8;
            this.dorsarenSimpleButtonAddTag.TabIndex = 0;
            this.dorsarenSimpleButtonAddTag.TabStop = false;
            this.dorsarenSimpleButtonAddTag.Click += new System.EventHandler(this.dorsarenSimpleButtonAddTag_Click);
            // 
            // dorsarenSimpleButtonDeleteTag
            // 
            this.dorsarenSimpleButtonDeleteTag.AllowFocus = false;
            this.dorsarenSimpleButtonDeleteTag.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonDeleteTag.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonDeleteTag.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.dorsarenSimpleButtonDeleteTag.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonDeleteTag.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonDeleteTag.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonDeleteTag.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonDeleteTag.Image = global::Dorsaren.Properties.Resources.Delete;
            this.dorsarenSimpleButtonDeleteTag.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonDeleteTag.Location = new System.Drawing.Point(52, 1);
            this.dorsarenSimpleButtonDeleteTag.Name = "dorsarenSimpleButtonDeleteTag";
            this.dorsarenSimpleButtonDeleteTag.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem9.Text = "Delete Tag(s)";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Delete the selected Tag(s)\r\n\r\nTip: Hold the Ctrl key while selecting tags for multiple selections";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.dorsarenSimpleButtonDeleteTag.SuperTip = superToolTip9;
            this.dorsarenSimpleButtonDeleteTag.TabIndex = 2;
            this.dorsarenSimpleButtonDeleteTag.TabStop = false;
            this.dorsarenSimpleButtonDeleteTag.Click += new System.EventHandler(this.dorsarenSimpleButtonDeleteTag_Click);
            // 
            // dorsarenSimpleButtonAddChildTag
            // 
            this.dorsarenSimpleButtonAddChildTag.AllowFocus = false;
            this.dorsarenSimpleButtonAddChildTag.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonAddChildTag.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonAddChildTag.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.dorsarenSimpleButtonAddChildTag.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonAddChildTag.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonAddChildTag.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonAddChildTag.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonAddChildTag.Image = global::Dorsaren.Properties.Resources.import;
            this.dorsarenSimpleButtonAddChildTag.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonAddChildTag.Location = new System.Drawing.Point(26, 1);
            this.dorsarenSimpleButtonAddChildTag.Name = "dorsarenSimpleButtonAddChildTag";
            this.dorsarenSimpleButtonAddChildTag.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem10.Text = "Add Child Tag";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Create a new child Tag";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem10);
            this.dorsarenSimpleButtonAddChildTag.SuperTip = superToolTip10;
            this.dorsarenSimpleButtonAddChildTag.TabIndex = 1;
            this.dorsarenSimpleButtonAddChildTag.TabStop = false;
            this.dorsarenSimpleButtonAddChildTag.Click += new System.EventHandler(this.dorsarenSimpleButtonAddChildTag_Click);
            // 
            // dorsarenSimpleButtonDown
            // 
            this.dorsarenSimpleButtonDown.AllowFocus = false;
            this.dorsarenSimpleButtonDown.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonDown.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonDown.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.dorsarenSimpleButtonDown.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonDown.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonDown.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonDown.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonDown.Image = global::Dorsaren.Properties.Resources.DownArrow11x10;
            this.dorsarenSimpleButtonDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonDown.Location = new System.Drawing.Point(148, 1);
            this.dorsarenSimpleButtonDown.Name = "dorsarenSimpleButtonDown";
            this.dorsarenSimpleButtonDown.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem11.Text = "Move Tag Down";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Move the current Tag down the list";
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem11);
            this.dorsarenSimpleButtonDown.SuperTip = superToolTip11;
            this.dorsarenSimpleButtonDown.TabIndex = 6;
            this.dorsarenSimpleButtonDown.TabStop = false;
            this.dorsarenSimpleButtonDown.Click += new System.EventHandler(this.dorsarenSimpleButtonDown_Click);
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
            this.panelControlButtonBorder.Location = new System.Drawing.Point(0, 385);
            this.panelControlButtonBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlButtonBorder.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlButtonBorder.Name = "panelControlButtonBorder";
            this.panelControlButtonBorder.Size = new System.Drawing.Size(238, 28);
            this.panelControlButtonBorder.TabIndex = 2;
            // 
            // panelTags
            // 
            this.panelTags.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTags.Appearance.BackColor = System.Drawing.Color.White;
            this.panelTags.Appearance.Options.UseBackColor = true;
            this.panelTags.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelTags.Controls.Add(this.panelTagsHeader);
            this.panelTags.Controls.Add(this.tagBundler);
            this.panelTags.Location = new System.Drawing.Point(0, 0);
            this.panelTags.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelTags.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelTags.Name = "panelTags";
            this.panelTags.Size = new System.Drawing.Size(239, 388);
            this.panelTags.TabIndex = 0;
            // 
            // tagBundler
            // 
            this.tagBundler.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagBundler.BackColor = System.Drawing.Color.White;
            this.tagBundler.InstantCategoryRemoval = true;
            this.tagBundler.Location = new System.Drawing.Point(1, 23);
            this.tagBundler.Name = "tagBundler";
            this.tagBundler.Size = new System.Drawing.Size(237, 362);
            this.tagBundler.TabIndex = 0;
            // 
            // tagProperties
            // 
            this.tagProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagProperties.Appearance.BackColor = System.Drawing.Color.White;
            this.tagProperties.Appearance.BorderColor = System.Drawing.Color.White;
            this.tagProperties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tagProperties.Appearance.Options.UseBackColor = true;
            this.tagProperties.Appearance.Options.UseBorderColor = true;
            this.tagProperties.Appearance.Options.UseFont = true;
            this.tagProperties.Location = new System.Drawing.Point(237, 0);
            this.tagProperties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.tagProperties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tagProperties.MasterConfiguration = null;
            this.tagProperties.Name = "tagProperties";
            this.tagProperties.Size = new System.Drawing.Size(251, 413);
            this.tagProperties.TabIndex = 1;
            // 
            // TagsConfigContent
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelControlButtonBorder);
            this.Controls.Add(this.panelTags);
            this.Controls.Add(this.tagProperties);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "TagsConfigContent";
            this.Size = new System.Drawing.Size(488, 413);
            ((System.ComponentModel.ISupportInitialize)(this.panelTagsHeader)).EndInit();
            this.panelTagsHeader.ResumeLayout(false);
            this.panelTagsHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).EndInit();
            this.panelControlButtonBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBorder)).EndInit();
            this.panelControlButtonBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTags)).EndInit();
            this.panelTags.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelTagsHeader;
        private DevExpress.XtraEditors.LabelControl labelTagsHeader;
        private DevExpress.XtraEditors.PanelControl panelControlButtonBar;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonUp;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonDown;
        private DevExpress.XtraEditors.LabelControl labelControlFilterSummary;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonRenameTag;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonAddTag;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonDeleteTag;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonAddChildTag;
        private DevExpress.XtraEditors.PanelControl panelControlButtonBorder;
        private DevExpress.XtraEditors.PanelControl panelTags;
        private TagBundler tagBundler;
        private Dorsaren.Forms.Config.Tags.TagProperties tagProperties;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonDeleteTagAndAllChildTags;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonSearchTag;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonCollapseAll;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonExpandAll;
    }
}
