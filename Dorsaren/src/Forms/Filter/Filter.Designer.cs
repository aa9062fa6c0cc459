using System;
using System.Drawing;
using System.Windows.Forms;
using Dorsaren.Forms.Controls;
using Dorsaren.Forms.Search;

namespace Dorsaren.Forms.Filter
{
    public partial class Filter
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Filter));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem3 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            this.radioGroupTagged = new DevExpress.XtraEditors.RadioGroup();
            this.panelControlButtonBar = new DevExpress.XtraEditors.PanelControl();
            this.dorsarenSimpleButtonClear = new DorsarenSimpleButton();
            this.dorsarenSimpleButtonClose = new DorsarenSimpleButton();
            this.dorsarenSimpleButtonSearchFolder = new DorsarenSimpleButton();
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.tagTextBoxSelector = new TagTextBoxSelector();
            this.panelSelectorBorder = new DevExpress.XtraEditors.PanelControl();
            this.tagCloud = new TagCloud();
            this.filterByTagTree = new FilterByTagTree();
            this.panelControlFilterBoxBorder = new DevExpress.XtraEditors.PanelControl();
            this.labelControlMustHave = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupAndOr = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupNotTagged = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupThese = new DevExpress.XtraEditors.RadioGroup();
            this.panelControlTagBoxPanel = new DevExpress.XtraEditors.PanelControl();
            this.dorsarenSimpleButtonCloud = new DorsarenSimpleButton();
            this.dorsarenSimpleButtonTree = new DorsarenSimpleButton();
            this.buttonRefresh = new DorsarenSimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTagged.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).BeginInit();
            this.panelControlButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSelectorBorder)).BeginInit();
            this.panelSelectorBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFilterBoxBorder)).BeginInit();
            this.panelControlFilterBoxBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAndOr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupNotTagged.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupThese.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTagBoxPanel)).BeginInit();
            this.panelControlTagBoxPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioGroupTagged
            // 
            this.radioGroupTagged.Location = new System.Drawing.Point(1, 5);
            this.radioGroupTagged.Name = "radioGroupTagged";
            this.radioGroupTagged.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupTagged.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radioGroupTagged.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.radioGroupTagged.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupTagged.Properties.Appearance.Options.UseFont = true;
            this.radioGroupTagged.Properties.Appearance.Options.UseForeColor = true;
            this.radioGroupTagged.Properties.Appearance.Options.UseTextOptions = true;
            this.radioGroupTagged.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.radioGroupTagged.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupTagged.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Tagged")});
            this.radioGroupTagged.Size = new System.Drawing.Size(65, 22);
            toolTipTitleItem1.Text = "Tagged";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Show all items in the current Outlook view that have any tags (or categories) assigned";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.radioGroupTagged.SuperTip = superToolTip1;
            this.radioGroupTagged.TabIndex = 1;
            this.radioGroupTagged.Click += new System.EventHandler(this.radioGroupTagged_Click);
            // 
            // panelControlButtonBar
            // 
            this.panelControlButtonBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlButtonBar.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelControlButtonBar.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
            this.panelControlButtonBar.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelControlButtonBar.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlButtonBar.Appearance.Options.UseBackColor = true;
            this.panelControlButtonBar.Appearance.Options.UseBorderColor = true;
            this.panelControlButtonBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonClear);
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonClose);
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonSearchFolder);
            this.panelControlButtonBar.Controls.Add(this.labelTitle);
            this.panelControlButtonBar.Location = new System.Drawing.Point(-1, -1);
            this.panelControlButtonBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlButtonBar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlButtonBar.Name = "panelControlButtonBar";
            this.panelControlButtonBar.Size = new System.Drawing.Size(244, 24);
            this.panelControlButtonBar.TabIndex = 37;
            // 
            // dorsarenSimpleButtonClear
            // 
            this.dorsarenSimpleButtonClear.AllowFocus = false;
            this.dorsarenSimpleButtonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonClear.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonClear.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonClear.Appearance.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.dorsarenSimpleButtonClear.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("dorsarenSimpleButtonClear.Appearance.Image")));
            this.dorsarenSimpleButtonClear.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonClear.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonClear.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonClear.Appearance.Options.UseImage = true;
            this.dorsarenSimpleButtonClear.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonClear.Image = Dorsaren.Properties.Resources.RefreshSmall;
            this.dorsarenSimpleButtonClear.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonClear.Location = new System.Drawing.Point(178, 2);
            this.dorsarenSimpleButtonClear.Name = "dorsarenSimpleButtonClear";
            this.dorsarenSimpleButtonClear.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem2.Text = "Clear";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Reset the filter";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.dorsarenSimpleButtonClear.SuperTip = superToolTip2;
            this.dorsarenSimpleButtonClear.TabIndex = 4;
            this.dorsarenSimpleButtonClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // dorsarenSimpleButtonClose
            // 
            this.dorsarenSimpleButtonClose.AllowFocus = false;
            this.dorsarenSimpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonClose.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonClose.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonClose.Appearance.ForeColor = System.Drawing.Color.FromArgb(92, 82, 50);
            this.dorsarenSimpleButtonClose.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonClose.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonClose.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonClose.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonClose.Image = Dorsaren.Properties.Resources.Close11x11;
            this.dorsarenSimpleButtonClose.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonClose.Location = new System.Drawing.Point(220, 2);
            this.dorsarenSimpleButtonClose.Name = "dorsarenSimpleButtonClose";
            this.dorsarenSimpleButtonClose.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem3.Text = "Hide";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Hide the Tag Filter\r\n\r\nNote: Your filter is not cleared when the Tag Filter is hidden.";
            toolTipTitleItem4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            toolTipTitleItem4.Appearance.Options.UseImage = true;
            toolTipTitleItem4.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem4.Image")));
            toolTipTitleItem4.LeftIndent = 6;
            toolTipTitleItem4.Text = "Click the Tag Filter label for Help";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            superToolTip3.Items.Add(toolTipSeparatorItem1);
            superToolTip3.Items.Add(toolTipTitleItem4);
            this.dorsarenSimpleButtonClose.SuperTip = superToolTip3;
            this.dorsarenSimpleButtonClose.TabIndex = 6;
            this.dorsarenSimpleButtonClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // dorsarenSimpleButtonSearchFolder
            // 
            this.dorsarenSimpleButtonSearchFolder.AllowFocus = false;
            this.dorsarenSimpleButtonSearchFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonSearchFolder.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonSearchFolder.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonSearchFolder.Appearance.ForeColor = System.Drawing.Color.FromArgb(92, 82, 50);
            this.dorsarenSimpleButtonSearchFolder.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonSearchFolder.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonSearchFolder.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonSearchFolder.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonSearchFolder.Image = ((System.Drawing.Image)(resources.GetObject("dorsarenSimpleButtonSearchFolder.Image")));
            this.dorsarenSimpleButtonSearchFolder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonSearchFolder.Location = new System.Drawing.Point(199, 2);
            this.dorsarenSimpleButtonSearchFolder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.dorsarenSimpleButtonSearchFolder.Name = "dorsarenSimpleButtonSearchFolder";
            this.dorsarenSimpleButtonSearchFolder.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem5.Text = "Search Folder";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Create an Outlook Search Folder based on the current filter";
            toolTipTitleItem6.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            toolTipTitleItem6.Appearance.Options.UseImage = true;
            toolTipTitleItem6.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem6.Image")));
            toolTipTitleItem6.LeftIndent = 6;
            toolTipTitleItem6.Text = "Click the Tag Filter label for Help";
            superToolTip4.Items.Add(toolTipTitleItem5);
            superToolTip4.Items.Add(toolTipItem4);
            superToolTip4.Items.Add(toolTipSeparatorItem2);
            superToolTip4.Items.Add(toolTipTitleItem6);
            this.dorsarenSimpleButtonSearchFolder.SuperTip = superToolTip4;
            this.dorsarenSimpleButtonSearchFolder.TabIndex = 5;
            this.dorsarenSimpleButtonSearchFolder.Click += new System.EventHandler(this.dorsarenSimpleButtonSearchFolder_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.labelTitle.Appearance.Options.UseFont = true;
            this.labelTitle.Appearance.Options.UseForeColor = true;
            this.labelTitle.Appearance.Options.UseTextOptions = true;
            this.labelTitle.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelTitle.AutoEllipsis = true;
            this.labelTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelTitle.Location = new System.Drawing.Point(7, 5);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(169, 17);
            toolTipTitleItem7.Text = "Dorsaren Tag Filter";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Filter the current view with Dorsaren tags and Outlook categories.\r\n\r\nNote: If you change folders in Outlook, your filter is remembered when you return.";
            toolTipTitleItem8.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            toolTipTitleItem8.Appearance.Options.UseImage = true;
            toolTipTitleItem8.Image = ((System.Drawing.Image)(resources.GetObject("toolTipTitleItem8.Image")));
            toolTipTitleItem8.LeftIndent = 6;
            toolTipTitleItem8.Text = "Click for Help";
            superToolTip5.Items.Add(toolTipTitleItem7);
            superToolTip5.Items.Add(toolTipItem5);
            superToolTip5.Items.Add(toolTipSeparatorItem3);
            superToolTip5.Items.Add(toolTipTitleItem8);
            this.labelTitle.SuperTip = superToolTip5;
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Tag Filter";
            this.labelTitle.Click += new System.EventHandler(this.labelTitle_Click);
            this.labelTitle.MouseEnter += new System.EventHandler(this.labelTitle_MouseEnter);
            this.labelTitle.MouseLeave += new System.EventHandler(this.labelTitle_MouseLeave);
            // 
            // tagTextBoxSelector
            // 
            this.tagTextBoxSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagTextBoxSelector.BackColor = System.Drawing.Color.White;
            this.tagTextBoxSelector.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tagTextBoxSelector.DividerChars = new char[] {
        ','};
            this.tagTextBoxSelector.Edited = false;
            this.tagTextBoxSelector.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tagTextBoxSelector.ForeColor = System.Drawing.Color.Gray;
            this.tagTextBoxSelector.HierarchyDividers = "/\\";
            this.tagTextBoxSelector.Location = new System.Drawing.Point(5, 3);
            this.tagTextBoxSelector.Margin = new System.Windows.Forms.Padding(0);
            this.tagTextBoxSelector.MaxShownSuggestions = 128;
            this.tagTextBoxSelector.Multiline = false;
            this.tagTextBoxSelector.Name = "tagTextBoxSelector";
            this.tagTextBoxSelector.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.tagTextBoxSelector.Size = new System.Drawing.Size(225, 15);
            toolTipItem6.Text = "Type here to select tags quickly";
            superToolTip6.Items.Add(toolTipItem6);
            this.toolTipController.SetSuperTip(this.tagTextBoxSelector, superToolTip6);
            this.tagTextBoxSelector.TabIndex = 0;
            this.tagTextBoxSelector.TagsNotOnAllItems = null;
            this.tagTextBoxSelector.Text = "";
            this.tagTextBoxSelector.WatermarkText = "";
            this.tagTextBoxSelector.WordWrap = false;
            // 
            // panelSelectorBorder
            // 
            this.panelSelectorBorder.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSelectorBorder.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelSelectorBorder.Appearance.Options.UseBorderColor = true;
            this.panelSelectorBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSelectorBorder.Controls.Add(this.tagCloud);
            this.panelSelectorBorder.Controls.Add(this.filterByTagTree);
            this.panelSelectorBorder.Location = new System.Drawing.Point(0, 94);
            this.panelSelectorBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelSelectorBorder.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelSelectorBorder.Name = "panelSelectorBorder";
            this.panelSelectorBorder.Size = new System.Drawing.Size(240, 135);
            this.panelSelectorBorder.TabIndex = 69;
            // 
            // tagCloud
            // 
            this.tagCloud.AllowNotSelection = true;
            this.tagCloud.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagCloud.Appearance.BackColor = System.Drawing.Color.White;
            this.tagCloud.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tagCloud.Appearance.Options.UseBackColor = true;
            this.tagCloud.Appearance.Options.UseFont = true;
            this.tagCloud.ControlTooltip = null;
            this.tagCloud.FilteredTags = null;
            this.tagCloud.Location = new System.Drawing.Point(0, 1);
            this.tagCloud.MustContainTagTooltip = null;
            this.tagCloud.MustNotContainTagTooltip = null;
            this.tagCloud.Name = "tagCloud";
            this.tagCloud.Size = new System.Drawing.Size(240, 134);
            this.tagCloud.TabIndex = 8;
            this.tagCloud.TagWithCountTooltip = null;
            // 
            // filterByTagTree
            // 
            this.filterByTagTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filterByTagTree.BackColor = System.Drawing.Color.Transparent;
            this.filterByTagTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.filterByTagTree.Location = new System.Drawing.Point(0, 1);
            this.filterByTagTree.Name = "filterByTagTree";
            this.filterByTagTree.Size = new System.Drawing.Size(240, 134);
            this.filterByTagTree.TabIndex = 7;
            // 
            // panelControlFilterBoxBorder
            // 
            this.panelControlFilterBoxBorder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlFilterBoxBorder.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControlFilterBoxBorder.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelControlFilterBoxBorder.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlFilterBoxBorder.Appearance.Options.UseBackColor = true;
            this.panelControlFilterBoxBorder.Appearance.Options.UseBorderColor = true;
            this.panelControlFilterBoxBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlFilterBoxBorder.Controls.Add(this.tagTextBoxSelector);
            this.panelControlFilterBoxBorder.Location = new System.Drawing.Point(5, 27);
            this.panelControlFilterBoxBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlFilterBoxBorder.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlFilterBoxBorder.Margin = new System.Windows.Forms.Padding(0);
            this.panelControlFilterBoxBorder.Name = "panelControlFilterBoxBorder";
            this.panelControlFilterBoxBorder.Size = new System.Drawing.Size(231, 20);
            this.panelControlFilterBoxBorder.TabIndex = 77;
            // 
            // labelControlMustHave
            // 
            this.labelControlMustHave.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlMustHave.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.labelControlMustHave.Appearance.Options.UseFont = true;
            this.labelControlMustHave.Appearance.Options.UseForeColor = true;
            this.labelControlMustHave.Location = new System.Drawing.Point(87, 54);
            this.labelControlMustHave.Name = "labelControlMustHave";
            this.labelControlMustHave.Size = new System.Drawing.Size(50, 12);
            this.labelControlMustHave.TabIndex = 15;
            this.labelControlMustHave.Text = "Must have:";
            this.labelControlMustHave.Visible = false;
            // 
            // radioGroupAndOr
            // 
            this.radioGroupAndOr.EditValue = "all";
            this.radioGroupAndOr.Location = new System.Drawing.Point(138, 50);
            this.radioGroupAndOr.Name = "radioGroupAndOr";
            this.radioGroupAndOr.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupAndOr.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radioGroupAndOr.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.radioGroupAndOr.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupAndOr.Properties.Appearance.Options.UseFont = true;
            this.radioGroupAndOr.Properties.Appearance.Options.UseForeColor = true;
            this.radioGroupAndOr.Properties.Appearance.Options.UseTextOptions = true;
            this.radioGroupAndOr.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.radioGroupAndOr.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupAndOr.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("all", "All"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("oneOf", "Any")});
            this.radioGroupAndOr.Size = new System.Drawing.Size(81, 22);
            toolTipTitleItem9.Text = "Must Have Options";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Specify if the items you want to see must have all the selected tags, or just any one or more of them";
            superToolTip7.Items.Add(toolTipTitleItem9);
            superToolTip7.Items.Add(toolTipItem7);
            this.radioGroupAndOr.SuperTip = superToolTip7;
            this.radioGroupAndOr.TabIndex = 11;
            this.radioGroupAndOr.EditValueChanged += new System.EventHandler(this.radioGroupAndOr_EditValueChanged);
            // 
            // radioGroupNotTagged
            // 
            this.radioGroupNotTagged.Location = new System.Drawing.Point(59, 5);
            this.radioGroupNotTagged.Name = "radioGroupNotTagged";
            this.radioGroupNotTagged.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupNotTagged.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radioGroupNotTagged.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.radioGroupNotTagged.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupNotTagged.Properties.Appearance.Options.UseFont = true;
            this.radioGroupNotTagged.Properties.Appearance.Options.UseForeColor = true;
            this.radioGroupNotTagged.Properties.Appearance.Options.UseTextOptions = true;
            this.radioGroupNotTagged.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.radioGroupNotTagged.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupNotTagged.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Not Tagged")});
            this.radioGroupNotTagged.Size = new System.Drawing.Size(81, 22);
            toolTipTitleItem10.Text = "Not Tagged";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Show all items in the current Outlook view that do not have at least one tag (or category) assigned";
            superToolTip8.Items.Add(toolTipTitleItem10);
            superToolTip8.Items.Add(toolTipItem8);
            this.radioGroupNotTagged.SuperTip = superToolTip8;
            this.radioGroupNotTagged.TabIndex = 2;
            this.radioGroupNotTagged.Click += new System.EventHandler(this.radioGroupNotTagged_Click);
            // 
            // radioGroupThese
            // 
            this.radioGroupThese.Location = new System.Drawing.Point(136, 5);
            this.radioGroupThese.Name = "radioGroupThese";
            this.radioGroupThese.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupThese.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radioGroupThese.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.radioGroupThese.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupThese.Properties.Appearance.Options.UseFont = true;
            this.radioGroupThese.Properties.Appearance.Options.UseForeColor = true;
            this.radioGroupThese.Properties.Appearance.Options.UseTextOptions = true;
            this.radioGroupThese.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.radioGroupThese.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupThese.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "These:")});
            this.radioGroupThese.Size = new System.Drawing.Size(56, 22);
            toolTipTitleItem11.Text = "These";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Show all items in the current Outlook view that are assigned the tag(s) selected below";
            superToolTip9.Items.Add(toolTipTitleItem11);
            superToolTip9.Items.Add(toolTipItem9);
            this.radioGroupThese.SuperTip = superToolTip9;
            this.radioGroupThese.TabIndex = 3;
            this.radioGroupThese.Click += new System.EventHandler(this.radioGroupThese_Click);
            // 
            // panelControlTagBoxPanel
            // 
            this.panelControlTagBoxPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlTagBoxPanel.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelControlTagBoxPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.panelControlTagBoxPanel.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelControlTagBoxPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlTagBoxPanel.Appearance.Options.UseBackColor = true;
            this.panelControlTagBoxPanel.Appearance.Options.UseBorderColor = true;
            this.panelControlTagBoxPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlTagBoxPanel.Controls.Add(this.radioGroupThese);
            this.panelControlTagBoxPanel.Controls.Add(this.labelControlMustHave);
            this.panelControlTagBoxPanel.Controls.Add(this.radioGroupNotTagged);
            this.panelControlTagBoxPanel.Controls.Add(this.dorsarenSimpleButtonCloud);
            this.panelControlTagBoxPanel.Controls.Add(this.radioGroupTagged);
            this.panelControlTagBoxPanel.Controls.Add(this.dorsarenSimpleButtonTree);
            this.panelControlTagBoxPanel.Controls.Add(this.buttonRefresh);
            this.panelControlTagBoxPanel.Controls.Add(this.panelControlFilterBoxBorder);
            this.panelControlTagBoxPanel.Controls.Add(this.radioGroupAndOr);
            this.panelControlTagBoxPanel.Location = new System.Drawing.Point(-1, 22);
            this.panelControlTagBoxPanel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlTagBoxPanel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlTagBoxPanel.Margin = new System.Windows.Forms.Padding(0);
            this.panelControlTagBoxPanel.Name = "panelControlTagBoxPanel";
            this.panelControlTagBoxPanel.Size = new System.Drawing.Size(242, 72);
            this.panelControlTagBoxPanel.TabIndex = 78;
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
            this.dorsarenSimpleButtonCloud.Location = new System.Drawing.Point(5, 52);
            this.dorsarenSimpleButtonCloud.Name = "dorsarenSimpleButtonCloud";
            this.dorsarenSimpleButtonCloud.Size = new System.Drawing.Size(39, 23);
            this.dorsarenSimpleButtonCloud.TabIndex = 105;
            this.dorsarenSimpleButtonCloud.Text = "Cloud";
            this.dorsarenSimpleButtonCloud.Click += new System.EventHandler(this.dorsarenSimpleButtonCloud_Click);
            // 
            // dorsarenSimpleButtonTree
            // 
            this.dorsarenSimpleButtonTree.AllowFocus = false;
            this.dorsarenSimpleButtonTree.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonTree.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonTree.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.dorsarenSimpleButtonTree.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonTree.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonTree.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonTree.Appearance.Options.UseTextOptions = true;
            this.dorsarenSimpleButtonTree.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.dorsarenSimpleButtonTree.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonTree.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonTree.Location = new System.Drawing.Point(45, 52);
            this.dorsarenSimpleButtonTree.Name = "dorsarenSimpleButtonTree";
            this.dorsarenSimpleButtonTree.Size = new System.Drawing.Size(39, 23);
            this.dorsarenSimpleButtonTree.TabIndex = 104;
            this.dorsarenSimpleButtonTree.Text = "Tree";
            this.dorsarenSimpleButtonTree.Click += new System.EventHandler(this.dorsarenSimpleButtonTree_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.AllowFocus = false;
            this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefresh.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.buttonRefresh.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonRefresh.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonRefresh.Appearance.Options.UseBackColor = true;
            this.buttonRefresh.Appearance.Options.UseFont = true;
            this.buttonRefresh.Appearance.Options.UseForeColor = true;
            this.buttonRefresh.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.buttonRefresh.Image = Dorsaren.Properties.Resources.RefreshAlt16x16;
            this.buttonRefresh.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonRefresh.Location = new System.Drawing.Point(220, 52);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(18, 18);
            toolTipTitleItem12.Text = "Refresh";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Rebuild the tag cloud";
            superToolTip10.Items.Add(toolTipTitleItem12);
            superToolTip10.Items.Add(toolTipItem10);
            this.buttonRefresh.SuperTip = superToolTip10;
            this.buttonRefresh.TabIndex = 12;
            this.buttonRefresh.TabStop = false;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // Filter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelControlButtonBar);
            this.Controls.Add(this.panelControlTagBoxPanel);
            this.Controls.Add(this.panelSelectorBorder);
            this.Name = "Filter";
            this.Size = new System.Drawing.Size(240, 229);
            this.Load += new System.EventHandler(this.Filter_Load);
            this.Resize += new System.EventHandler(this.Filter_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTagged.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).EndInit();
            this.panelControlButtonBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSelectorBorder)).EndInit();
            this.panelSelectorBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFilterBoxBorder)).EndInit();
            this.panelControlFilterBoxBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAndOr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupNotTagged.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupThese.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTagBoxPanel)).EndInit();
            this.panelControlTagBoxPanel.ResumeLayout(false);
            this.panelControlTagBoxPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private TagTextBoxSelector tagTextBoxSelector;
        private FilterByTagTree filterByTagTree;
        private DevExpress.XtraEditors.RadioGroup radioGroupTagged;
        private DevExpress.XtraEditors.PanelControl panelControlButtonBar;
        private DevExpress.XtraEditors.LabelControl labelTitle;
        private DorsarenSimpleButton dorsarenSimpleButtonSearchFolder;
        private DorsarenSimpleButton dorsarenSimpleButtonClear;
        private DorsarenSimpleButton dorsarenSimpleButtonClose;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.PanelControl panelSelectorBorder;
        private DevExpress.XtraEditors.RadioGroup radioGroupAndOr;
        private TagCloud tagCloud;
        private DorsarenSimpleButton buttonRefresh;
        private DevExpress.XtraEditors.RadioGroup radioGroupNotTagged;
        private DevExpress.XtraEditors.RadioGroup radioGroupThese;
        private DevExpress.XtraEditors.PanelControl panelControlFilterBoxBorder;
        private DevExpress.XtraEditors.PanelControl panelControlTagBoxPanel;
        private DevExpress.XtraEditors.LabelControl labelControlMustHave;
        private DorsarenSimpleButton dorsarenSimpleButtonCloud;
        private DorsarenSimpleButton dorsarenSimpleButtonTree;
    }
}
