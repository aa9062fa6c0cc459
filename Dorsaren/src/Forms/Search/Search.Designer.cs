namespace Dorsaren.Forms.Search
{
    partial class Search
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.searchResults = new SearchResults();
            this.tagCloud = new TagCloud();
            this.panelControlResults = new DevExpress.XtraEditors.PanelControl();
            this.splitterControl = new DevExpress.XtraEditors.SplitterControl();
            this.searchBar = new SearchBar();
            this.tagger = new Dorsaren.Forms.Tagger();
            this.textEditKeywords = new DevExpress.XtraEditors.TextEdit();
            this.popupContainerEditLocations = new DevExpress.XtraEditors.PopupContainerEdit();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlResultsCount = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonCreateAlert = new DevExpress.XtraEditors.SimpleButton();
            this.dorsarenSimpleButtonHelp = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonClose = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.panelControlTop = new DevExpress.XtraEditors.PanelControl();
            this.searchLocationsTree = new SearchLocationsTree();
            this.popupContainerControlLocations = new DevExpress.XtraEditors.PopupContainerControl();
            this.panelControlResults.SuspendLayout();
            this.panelControlTop.SuspendLayout();
            this.popupContainerControlLocations.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchResults
            // 
            this.searchResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchResults.Location = new System.Drawing.Point(0, 48);
            this.searchResults.Name = "searchResults";
            this.searchResults.Size = new System.Drawing.Size(527, 416);
            this.searchResults.TabIndex = 1;
            this.searchResults.SelectionChanged += new System.EventHandler(this.searchResults_SelectionChanged);
            // 
            // tagCloud
            // 
            this.tagCloud.Dock = System.Windows.Forms.DockStyle.Top;
            this.tagCloud.Location = new System.Drawing.Point(0, 0);
            this.tagCloud.Name = "tagCloud";
            this.tagCloud.Size = new System.Drawing.Size(527, 48);
            this.tagCloud.TabIndex = 0;
            this.tagCloud.TagClicked += new TagCloud.TagClickedHandler(this.tagCloud_TagClicked);
            // 
            // panelControlResults
            // 
            this.panelControlResults.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlResults.Controls.Add(this.searchResults);
            this.panelControlResults.Controls.Add(this.tagCloud);
            this.panelControlResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlResults.Location = new System.Drawing.Point(208, 52);
            this.panelControlResults.Name = "panelControlResults";
            this.panelControlResults.Size = new System.Drawing.Size(527, 464);
            this.panelControlResults.TabIndex = 3;
            // 
            // splitterControl
            // 
            this.splitterControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitterControl.Location = new System.Drawing.Point(202, 52);
            this.splitterControl.Name = "splitterControl";
            this.splitterControl.Size = new System.Drawing.Size(6, 464);
            this.splitterControl.TabIndex = 4;
            this.splitterControl.TabStop = false;
            // 
            // searchBar
            // 
            this.searchBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.searchBar.Location = new System.Drawing.Point(0, 52);
            this.searchBar.Name = "searchBar";
            this.searchBar.Size = new System.Drawing.Size(202, 464);
            this.searchBar.TabIndex = 2;
            // 
            // tagger
            // 
            this.tagger.AllowCreateNewTags = true;
            this.tagger.BackColor = System.Drawing.Color.Transparent;
            this.tagger.Dock = System.Windows.Forms.DockStyle.Top;
            this.tagger.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tagger.Location = new System.Drawing.Point(0, 30);
            this.tagger.Margin = new System.Windows.Forms.Padding(4);
            this.tagger.Name = "tagger";
            this.tagger.ShowShortContextMenu = true;
            this.tagger.Size = new System.Drawing.Size(735, 22);
            this.tagger.TabIndex = 1;
            // 
            // textEditKeywords
            // 
            this.textEditKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditKeywords.Location = new System.Drawing.Point(6, 5);
            this.textEditKeywords.Name = "textEditKeywords";
            this.textEditKeywords.Size = new System.Drawing.Size(300, 20);
            this.textEditKeywords.TabIndex = 0;
            this.textEditKeywords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditKeywords_KeyDown);
            // 
            // popupContainerEditLocations
            // 
            this.popupContainerEditLocations.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.popupContainerEditLocations.Location = new System.Drawing.Point(312, 5);
            this.popupContainerEditLocations.Name = "popupContainerEditLocations";
            this.popupContainerEditLocations.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupContainerEditLocations.Properties.PopupControl = this.popupContainerControlLocations;
            this.popupContainerEditLocations.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.popupContainerEditLocations.Size = new System.Drawing.Size(170, 20);
            this.popupContainerEditLocations.TabIndex = 1;
            this.popupContainerEditLocations.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.popupContainerEditLocations_QueryPopUp);
            this.popupContainerEditLocations.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.popupContainerEditLocations_Closed);
            // 
            // simpleButtonSearch
            // 
            this.simpleButtonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonSearch.Location = new System.Drawing.Point(488, 4);
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Size = new System.Drawing.Size(70, 21);
            this.simpleButtonSearch.TabIndex = 2;
            this.simpleButtonSearch.Text = "Search";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // labelControlResultsCount
            // 
            this.labelControlResultsCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlResultsCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlResultsCount.Location = new System.Drawing.Point(564, 8);
            this.labelControlResultsCount.Name = "labelControlResultsCount";
            this.labelControlResultsCount.Size = new System.Drawing.Size(40, 13);
            this.labelControlResultsCount.TabIndex = 0;
            this.labelControlResultsCount.Text = "0";
            // 
            // simpleButtonCreateAlert
            // 
            this.simpleButtonCreateAlert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCreateAlert.Location = new System.Drawing.Point(606, 4);
            this.simpleButtonCreateAlert.Name = "simpleButtonCreateAlert";
            this.simpleButtonCreateAlert.Size = new System.Drawing.Size(70, 21);
            this.simpleButtonCreateAlert.TabIndex = 3;
            this.simpleButtonCreateAlert.Text = "New Alert";
            this.simpleButtonCreateAlert.Click += new System.EventHandler(this.simpleButtonCreateAlert_Click);
            // 
            // dorsarenSimpleButtonHelp
            // 
            this.dorsarenSimpleButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonHelp.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.dorsarenSimpleButtonHelp.Location = new System.Drawing.Point(680, 4);
            this.dorsarenSimpleButtonHelp.Name = "dorsarenSimpleButtonHelp";
            this.dorsarenSimpleButtonHelp.Size = new System.Drawing.Size(24, 21);
            this.dorsarenSimpleButtonHelp.TabIndex = 4;
            this.dorsarenSimpleButtonHelp.Click += new System.EventHandler(this.dorsarenSimpleButtonHelp_Click);
            // 
            // dorsarenSimpleButtonClose
            // 
            this.dorsarenSimpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonClose.Image = global::Dorsaren.Properties.Resources.CloseSmall12x12;
            this.dorsarenSimpleButtonClose.Location = new System.Drawing.Point(706, 4);
            this.dorsarenSimpleButtonClose.Name = "dorsarenSimpleButtonClose";
            this.dorsarenSimpleButtonClose.Size = new System.Drawing.Size(24, 21);
            this.dorsarenSimpleButtonClose.TabIndex = 5;
            this.dorsarenSimpleButtonClose.Click += new System.EventHandler(this.dorsarenSimpleButtonClose_Click);
            // 
            // panelControlTop
            // 
            this.panelControlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTop.Controls.Add(this.textEditKeywords);
            this.panelControlTop.Controls.Add(this.popupContainerEditLocations);
            this.panelControlTop.Controls.Add(this.simpleButtonSearch);
            this.panelControlTop.Controls.Add(this.labelControlResultsCount);
            this.panelControlTop.Controls.Add(this.simpleButtonCreateAlert);
            this.panelControlTop.Controls.Add(this.dorsarenSimpleButtonHelp);
            this.panelControlTop.Controls.Add(this.dorsarenSimpleButtonClose);
            this.panelControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlTop.Location = new System.Drawing.Point(0, 0);
            this.panelControlTop.Name = "panelControlTop";
            this.panelControlTop.Size = new System.Drawing.Size(735, 30);
            this.panelControlTop.TabIndex = 0;
            // 
            // searchLocationsTree
            // 
            this.searchLocationsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchLocationsTree.Location = new System.Drawing.Point(0, 0);
            this.searchLocationsTree.Name = "searchLocationsTree";
            this.searchLocationsTree.OutlookFoldersOnlyView = false;
            this.searchLocationsTree.Size = new System.Drawing.Size(260, 200);
            this.searchLocationsTree.TabIndex = 0;
            // 
            // popupContainerControlLocations
            // 
            this.popupContainerControlLocations.Controls.Add(this.searchLocationsTree);
            this.popupContainerControlLocations.Location = new System.Drawing.Point(312, 60);
            this.popupContainerControlLocations.Name = "popupContainerControlLocations";
            this.popupContainerControlLocations.Size = new System.Drawing.Size(260, 200);
            this.popupContainerControlLocations.TabIndex = 5;
            // 
            // Search
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelControlResults);
            this.Controls.Add(this.splitterControl);
            this.Controls.Add(this.searchBar);
            this.Controls.Add(this.tagger);
            this.Controls.Add(this.panelControlTop);
            this.Controls.Add(this.popupContainerControlLocations);
            this.Size = new System.Drawing.Size(735, 516);
            this.Name = "Search";
            this.panelControlResults.ResumeLayout(false);
            this.panelControlTop.ResumeLayout(false);
            this.popupContainerControlLocations.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private SearchResults searchResults;
        private TagCloud tagCloud;
        private DevExpress.XtraEditors.PanelControl panelControlResults;
        private DevExpress.XtraEditors.SplitterControl splitterControl;
        private SearchBar searchBar;
        private Dorsaren.Forms.Tagger tagger;
        private DevExpress.XtraEditors.TextEdit textEditKeywords;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEditLocations;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraEditors.LabelControl labelControlResultsCount;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCreateAlert;
        public Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonHelp;
        public Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonClose;
        private DevExpress.XtraEditors.PanelControl panelControlTop;
        private SearchLocationsTree searchLocationsTree;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControlLocations;
    }
}
