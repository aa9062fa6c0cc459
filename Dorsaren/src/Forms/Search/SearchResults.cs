/*
 * Shows search results in a DevExpress grid bound to the model's ResultsList, with a reading pane
 * in a WebBrowser and buttons and context-menu actions that work on the Outlook items behind the
 * rows. Setting Model binds the grid and restores the saved grid layout and reading pane position
 * from ApplicationConfiguration; closing the parent form writes both back. Each grid selection
 * change rebuilds SelectedItems, raises SelectionChanged and, for a single row, schedules a
 * debounced render into the reading pane. Open, reply, forward and delete resolve each selected
 * row to an Outlook item through a SearchHandler, call its methods by name, then release the COM
 * reference. Conversation view groups rows by ConversationID, orders groups by their latest date
 * and paints each group row by hand.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Text;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using Dorsaren.Forms.Controls;
using Dorsaren.Inf;
using Dorsaren.Domain.Group.Message;
using Redemption;
using Dorsaren.Forms.Reader;
using Dorsaren.Domain.Search;
using Dorsaren.Domain;
using Dorsaren.Forms;
using Dorsaren.Model.Search;
using log4net;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Forms.Search
{
	/// <summary>
	/// Summary description for SearchResults.
	/// </summary>
	public class SearchResults : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// One logger shared by every instance, named after the declaring type.
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panelControlSearchResults;
		private DevExpress.XtraEditors.LabelControl labelControlSearchResults;
		private DevExpress.XtraGrid.GridControl searchResultsGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colTo;
		private DevExpress.XtraGrid.Columns.GridColumn colFrom;
		private DevExpress.XtraGrid.Columns.GridColumn colSubject;
		private DevExpress.XtraGrid.Columns.GridColumn colTags;
		private DevExpress.XtraGrid.Columns.GridColumn colItemDate;
		private DevExpress.XtraGrid.Columns.GridColumn colLocation;
		private DorsarenSimpleButton dorsarenSimpleButtonOpen;
		private DevExpress.XtraEditors.CheckEdit checkEditShowPreview;
		private DorsarenSimpleButton dorsarenSimpleButtonDelete;
		private DevExpress.XtraEditors.CheckEdit checkEditGroupByConversation;
		/// <summary>
		/// Hidden column used as the group key in conversation view; it is found by its field name
		/// "ConversationID" rather than through this field.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colConversationID;
		/// <summary>
		/// Image list shared by the grid (assigned in the constructor) and the bar manager, so both
		/// the column ImageIndex and the menu ImageIndex values index into it.
		/// </summary>
		private DevExpress.Utils.ImageCollection imageCollection1;
		private DorsarenSimpleButton dorsarenSimpleButtonConversation;
		/// <summary>
		/// Its cells are painted by gridView1_CustomDrawCell, which draws an icon instead of the
		/// bound IsAttachment value.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colIsAttachment;
		private DevExpress.XtraGrid.Columns.GridColumn colItemTypeText;
		private DevExpress.XtraEditors.PanelControl panelControlResults;
		/// <summary>
		/// Filled by MessageRenderer for the single selected item; its Navigating handler decides
		/// which links may load.
		/// </summary>
		private System.Windows.Forms.WebBrowser webBrowserReadingPane;
		private DevExpress.XtraEditors.SplitterControl splitterControlReadingPane;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.PopupMenu searchResultPopupMenu;
		private DevExpress.XtraBars.BarButtonItem barButtonCopy;
		private DevExpress.XtraBars.BarButtonItem barButtonReply;
		private DevExpress.XtraBars.BarButtonItem barButtonForward;
		private DevExpress.XtraBars.BarButtonItem barButtonDelete;
		private DevExpress.XtraBars.BarButtonItem barButtonReplyAll;
		private DevExpress.XtraBars.BarButtonItem barButtonForwardAttachment;
		private DevExpress.XtraBars.BarButtonItem barButtonOpen;
		private DevExpress.XtraBars.BarButtonItem barButtonOpenConversation;
		private DevExpress.XtraEditors.PanelControl panelControlSubject;
		private DevExpress.XtraEditors.LabelControl labelControlSubject;
		private DevExpress.XtraEditors.PanelControl panelControlReadingPane;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// Shown or hidden from the return value of MessageRenderer.RenderFullItem; clicking it
		/// opens blockedImagesPopupMenu.
		/// </summary>
		private System.Windows.Forms.Label labelImagesBlocked;
		private DevExpress.XtraBars.PopupMenu blockedImagesPopupMenu;
		private DevExpress.XtraBars.BarButtonItem barButtonDownloadBlockedImages;
		private DevExpress.XtraBars.BarButtonItem barButtonHowToDownload;
		private DevExpress.XtraBars.PopupMenu readingPanePopupMenu;
		/// <summary>
		/// These three check items mirror currentPanePosition; ShowReadingPane sets them and
		/// ParentForm_FormClosing reads them to persist the position.
		/// </summary>
		private DevExpress.XtraBars.BarCheckItem barCheckItemReadingPaneOff;
		private DevExpress.XtraBars.BarCheckItem barCheckItemReadingPaneRight;
		private DevExpress.XtraBars.BarCheckItem barCheckItemReadingPaneBottom;
		private DorsarenSimpleButton dorsarenSimpleButtonReadingPane;

		/// <summary>
		/// Supplies ResultsList for binding and the SearchHandler used by open, delete and forward
		/// as attachment, so those actions expect Model to have been set first.
		/// </summary>
		private SearchModel model;

		private MoreSearchModel moreCriteriaModel;

		/// <summary>
		/// A Windows Forms timer, so its Tick runs on the UI thread where the browser and labels
		/// can be updated.
		/// </summary>
		private Timer previewDisplayTimer1 = new Timer();

		/// <summary>
		/// The numeric values match the integers stored in SearchReadingPanePosition and passed to
		/// ShowReadingPane.
		/// </summary>
		private enum ReadingPanePosition : int
		{
			Off = 0,
			Right = 1,
			Bottom = 2
		}

		/// <summary>
		/// Starts as Right to match barCheckItemReadingPaneRight being checked in the designer;
		/// only ShowReadingPane changes it afterwards.
		/// </summary>
		private ReadingPanePosition currentPanePosition = ReadingPanePosition.Right;

		/// <summary>
		/// Stays null when the current add-in module is not an AddinModule.
		/// </summary>
		SearchHandler searchHandler;

		/// <summary>
		/// Gets or sets the grid control
		/// </summary>
		public DevExpress.XtraGrid.GridControl SearchResultsGrid
		{
			get { return searchResultsGrid; }
			set { searchResultsGrid = value; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the image collection, bar manager and popup menus created with it,
			// so disposing it disposes them too.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchResults));
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
			this.panelControlSearchResults = new DevExpress.XtraEditors.PanelControl();
			this.dorsarenSimpleButtonDelete = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.dorsarenSimpleButtonReadingPane = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.dorsarenSimpleButtonConversation = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.checkEditGroupByConversation = new DevExpress.XtraEditors.CheckEdit();
			this.dorsarenSimpleButtonOpen = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.checkEditShowPreview = new DevExpress.XtraEditors.CheckEdit();
			this.labelControlSearchResults = new DevExpress.XtraEditors.LabelControl();
			this.panelControlResults = new DevExpress.XtraEditors.PanelControl();
			this.panelControlReadingPane = new DevExpress.XtraEditors.PanelControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panelControlSubject = new DevExpress.XtraEditors.PanelControl();
			this.labelControlSubject = new DevExpress.XtraEditors.LabelControl();
			this.webBrowserReadingPane = new System.Windows.Forms.WebBrowser();
			this.labelImagesBlocked = new System.Windows.Forms.Label();
			this.splitterControlReadingPane = new DevExpress.XtraEditors.SplitterControl();
			this.searchResultsGrid = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colTo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFrom = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSubject = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTags = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colConversationID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsAttachment = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemTypeText = new DevExpress.XtraGrid.Columns.GridColumn();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barButtonCopy = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonReply = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonForward = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonDelete = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonReplyAll = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonForwardAttachment = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonOpen = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonOpenConversation = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonDownloadBlockedImages = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonHowToDownload = new DevExpress.XtraBars.BarButtonItem();
			this.barCheckItemReadingPaneOff = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemReadingPaneRight = new DevExpress.XtraBars.BarCheckItem();
			this.barCheckItemReadingPaneBottom = new DevExpress.XtraBars.BarCheckItem();
			this.searchResultPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			this.blockedImagesPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			this.readingPanePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.panelControlSearchResults)).BeginInit();
			this.panelControlSearchResults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditGroupByConversation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowPreview.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlResults)).BeginInit();
			this.panelControlResults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlReadingPane)).BeginInit();
			this.panelControlReadingPane.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlSubject)).BeginInit();
			this.panelControlSubject.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.searchResultsGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.searchResultPopupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.blockedImagesPopupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.readingPanePopupMenu)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControlSearchResults
			// 
			this.panelControlSearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelControlSearchResults.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(150)))));
			this.panelControlSearchResults.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(220)))), ((int)(((byte)(50)))));
			this.panelControlSearchResults.Appearance.BorderColor = System.Drawing.Color.Silver;
			this.panelControlSearchResults.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelControlSearchResults.Appearance.Options.UseBackColor = true;
			this.panelControlSearchResults.Appearance.Options.UseBorderColor = true;
			this.panelControlSearchResults.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelControlSearchResults.Controls.Add(this.dorsarenSimpleButtonDelete);
			this.panelControlSearchResults.Controls.Add(this.dorsarenSimpleButtonReadingPane);
			this.panelControlSearchResults.Controls.Add(this.dorsarenSimpleButtonConversation);
			this.panelControlSearchResults.Controls.Add(this.checkEditGroupByConversation);
			this.panelControlSearchResults.Controls.Add(this.dorsarenSimpleButtonOpen);
			this.panelControlSearchResults.Controls.Add(this.checkEditShowPreview);
			this.panelControlSearchResults.Controls.Add(this.labelControlSearchResults);
			this.panelControlSearchResults.Location = new System.Drawing.Point(0, 0);
			this.panelControlSearchResults.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlSearchResults.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlSearchResults.Margin = new System.Windows.Forms.Padding(0);
			this.panelControlSearchResults.Name = "panelControlSearchResults";
			this.panelControlSearchResults.Size = new System.Drawing.Size(612, 23);
			this.panelControlSearchResults.TabIndex = 42;
			// 
			// dorsarenSimpleButtonDelete
			// 
			this.dorsarenSimpleButtonDelete.AllowFocus = false;
			this.dorsarenSimpleButtonDelete.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonDelete.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonDelete.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.dorsarenSimpleButtonDelete.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonDelete.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonDelete.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonDelete.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonDelete.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.dorsarenSimpleButtonDelete.Location = new System.Drawing.Point(245, 2);
			this.dorsarenSimpleButtonDelete.Margin = new System.Windows.Forms.Padding(0);
			this.dorsarenSimpleButtonDelete.Name = "dorsarenSimpleButtonDelete";
			this.dorsarenSimpleButtonDelete.Size = new System.Drawing.Size(43, 19);
			toolTipTitleItem1.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			toolTipTitleItem1.Appearance.Options.UseFont = true;
			toolTipTitleItem1.Text = "Delete Outlook Items";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Note: Anything deleted will be moved to the Deleted Items folder and remain in yo" +
				"ur search results unless you exclude the Deleted Items folder in the Locations d" +
				"rop-list above.";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.dorsarenSimpleButtonDelete.SuperTip = superToolTip1;
			this.dorsarenSimpleButtonDelete.TabIndex = 21;
			this.dorsarenSimpleButtonDelete.TabStop = false;
			this.dorsarenSimpleButtonDelete.Text = "Delete";
			this.dorsarenSimpleButtonDelete.Click += new System.EventHandler(this.dorsarenSimpleButtonDelete_Click);
			// 
			// dorsarenSimpleButtonReadingPane
			// 
			this.dorsarenSimpleButtonReadingPane.AllowFocus = false;
			this.dorsarenSimpleButtonReadingPane.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonReadingPane.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonReadingPane.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.dorsarenSimpleButtonReadingPane.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonReadingPane.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonReadingPane.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonReadingPane.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonReadingPane.Image = global::Dorsaren.Properties.Resources.DropDownArrow;
			this.dorsarenSimpleButtonReadingPane.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
			this.dorsarenSimpleButtonReadingPane.Location = new System.Drawing.Point(291, 2);
			this.dorsarenSimpleButtonReadingPane.Margin = new System.Windows.Forms.Padding(0);
			this.dorsarenSimpleButtonReadingPane.Name = "dorsarenSimpleButtonReadingPane";
			this.dorsarenSimpleButtonReadingPane.Size = new System.Drawing.Size(85, 19);
			toolTipTitleItem2.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			toolTipTitleItem2.Appearance.Options.UseFont = true;
			toolTipTitleItem2.Text = "Reading Pane";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "Determine the Reading Pane position";
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem2);
			this.dorsarenSimpleButtonReadingPane.SuperTip = superToolTip2;
			this.dorsarenSimpleButtonReadingPane.TabIndex = 45;
			this.dorsarenSimpleButtonReadingPane.TabStop = false;
			this.dorsarenSimpleButtonReadingPane.Text = "Reading Pane";
			this.dorsarenSimpleButtonReadingPane.Click += new System.EventHandler(this.dorsarenSimpleButtonReadingPane_Click);
			// 
			// dorsarenSimpleButtonConversation
			// 
			this.dorsarenSimpleButtonConversation.AllowFocus = false;
			this.dorsarenSimpleButtonConversation.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonConversation.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonConversation.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.dorsarenSimpleButtonConversation.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonConversation.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonConversation.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonConversation.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonConversation.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.dorsarenSimpleButtonConversation.Location = new System.Drawing.Point(138, 2);
			this.dorsarenSimpleButtonConversation.Margin = new System.Windows.Forms.Padding(0);
			this.dorsarenSimpleButtonConversation.Name = "dorsarenSimpleButtonConversation";
			this.dorsarenSimpleButtonConversation.Size = new System.Drawing.Size(104, 19);
			toolTipTitleItem3.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			toolTipTitleItem3.Appearance.Options.UseFont = true;
			toolTipTitleItem3.Text = "Open Conversation";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = @"See all messages related to the conversation even if they are not in the Search Results grid.";
			superToolTip3.Items.Add(toolTipTitleItem3);
			superToolTip3.Items.Add(toolTipItem3);
			this.dorsarenSimpleButtonConversation.SuperTip = superToolTip3;
			this.dorsarenSimpleButtonConversation.TabIndex = 22;
			this.dorsarenSimpleButtonConversation.TabStop = false;
			this.dorsarenSimpleButtonConversation.Text = "Open Conversation";
			this.dorsarenSimpleButtonConversation.Click += new System.EventHandler(this.dorsarenSimpleButtonConversation_Click);
			// 
			// checkEditGroupByConversation
			// 
			this.checkEditGroupByConversation.Location = new System.Drawing.Point(443, 3);
			this.checkEditGroupByConversation.Name = "checkEditGroupByConversation";
			this.checkEditGroupByConversation.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.checkEditGroupByConversation.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.checkEditGroupByConversation.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.checkEditGroupByConversation.Properties.Appearance.Options.UseBackColor = true;
			this.checkEditGroupByConversation.Properties.Appearance.Options.UseFont = true;
			this.checkEditGroupByConversation.Properties.Appearance.Options.UseForeColor = true;
			this.checkEditGroupByConversation.Properties.Caption = "Group by Conversation";
			this.checkEditGroupByConversation.Size = new System.Drawing.Size(137, 19);
			this.checkEditGroupByConversation.TabIndex = 43;
			this.checkEditGroupByConversation.CheckedChanged += new System.EventHandler(this.checkEditGroupByConversation_CheckedChanged);
			// 
			// dorsarenSimpleButtonOpen
			// 
			this.dorsarenSimpleButtonOpen.AllowFocus = false;
			this.dorsarenSimpleButtonOpen.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonOpen.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonOpen.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.dorsarenSimpleButtonOpen.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonOpen.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonOpen.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonOpen.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonOpen.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.dorsarenSimpleButtonOpen.Location = new System.Drawing.Point(96, 2);
			this.dorsarenSimpleButtonOpen.Margin = new System.Windows.Forms.Padding(0);
			this.dorsarenSimpleButtonOpen.Name = "dorsarenSimpleButtonOpen";
			this.dorsarenSimpleButtonOpen.Size = new System.Drawing.Size(38, 19);
			toolTipTitleItem4.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			toolTipTitleItem4.Appearance.Options.UseFont = true;
			toolTipTitleItem4.Text = "Open Item";
			toolTipItem4.LeftIndent = 6;
			toolTipItem4.Text = @"Open the selected items to see more or do other things with Outlook.";
			superToolTip4.Items.Add(toolTipTitleItem4);
			superToolTip4.Items.Add(toolTipItem4);
			this.dorsarenSimpleButtonOpen.SuperTip = superToolTip4;
			this.dorsarenSimpleButtonOpen.TabIndex = 17;
			this.dorsarenSimpleButtonOpen.TabStop = false;
			this.dorsarenSimpleButtonOpen.Text = "Open";
			this.dorsarenSimpleButtonOpen.Click += new System.EventHandler(this.dorsarenSimpleButtonOpen_Click);
			// 
			// checkEditShowPreview
			// 
			this.checkEditShowPreview.EditValue = true;
			this.checkEditShowPreview.Location = new System.Drawing.Point(379, 3);
			this.checkEditShowPreview.Name = "checkEditShowPreview";
			this.checkEditShowPreview.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.checkEditShowPreview.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.checkEditShowPreview.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.checkEditShowPreview.Properties.Appearance.Options.UseBackColor = true;
			this.checkEditShowPreview.Properties.Appearance.Options.UseFont = true;
			this.checkEditShowPreview.Properties.Appearance.Options.UseForeColor = true;
			this.checkEditShowPreview.Properties.Caption = "Preview";
			this.checkEditShowPreview.Size = new System.Drawing.Size(62, 19);
			this.checkEditShowPreview.TabIndex = 22;
			this.checkEditShowPreview.CheckedChanged += new System.EventHandler(this.checkEditShowPreview_CheckedChanged);
			// 
			// labelControlSearchResults
			// 
			this.labelControlSearchResults.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.labelControlSearchResults.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.labelControlSearchResults.Appearance.Options.UseFont = true;
			this.labelControlSearchResults.Appearance.Options.UseForeColor = true;
			this.labelControlSearchResults.Location = new System.Drawing.Point(5, 4);
			this.labelControlSearchResults.Name = "labelControlSearchResults";
			this.labelControlSearchResults.Size = new System.Drawing.Size(87, 15);
			toolTipTitleItem5.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			toolTipTitleItem5.Appearance.Options.UseFont = true;
			toolTipTitleItem5.Text = "Search Results";
			toolTipItem5.LeftIndent = 6;
			toolTipItem5.Text = resources.GetString("toolTipItem5.Text");
			toolTipTitleItem6.LeftIndent = 6;
			toolTipTitleItem6.Text = "Tip: Right click the results for more actions";
			superToolTip5.Items.Add(toolTipTitleItem5);
			superToolTip5.Items.Add(toolTipItem5);
			superToolTip5.Items.Add(toolTipTitleItem6);
			superToolTip5.MaxWidth = 350;
			this.labelControlSearchResults.SuperTip = superToolTip5;
			this.labelControlSearchResults.TabIndex = 16;
			this.labelControlSearchResults.Text = "Search Results";
			// 
			// panelControlResults
			// 
			this.panelControlResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelControlResults.Appearance.BackColor = System.Drawing.Color.White;
			this.panelControlResults.Appearance.Options.UseBackColor = true;
			this.panelControlResults.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlResults.Controls.Add(this.panelControlReadingPane);
			this.panelControlResults.Controls.Add(this.splitterControlReadingPane);
			this.panelControlResults.Controls.Add(this.searchResultsGrid);
			this.panelControlResults.Location = new System.Drawing.Point(0, 23);
			this.panelControlResults.Name = "panelControlResults";
			this.panelControlResults.Size = new System.Drawing.Size(612, 257);
			this.panelControlResults.TabIndex = 43;
			// 
			// panelControlReadingPane
			// 
			this.panelControlReadingPane.Appearance.BackColor = System.Drawing.Color.White;
			this.panelControlReadingPane.Appearance.Options.UseBackColor = true;
			this.panelControlReadingPane.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlReadingPane.Controls.Add(this.tableLayoutPanel1);
			this.panelControlReadingPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControlReadingPane.Location = new System.Drawing.Point(327, 0);
			this.panelControlReadingPane.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlReadingPane.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlReadingPane.Name = "panelControlReadingPane";
			this.panelControlReadingPane.Size = new System.Drawing.Size(285, 257);
			this.panelControlReadingPane.TabIndex = 103;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.panelControlSubject, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.webBrowserReadingPane, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.labelImagesBlocked, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 144F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(285, 257);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// panelControlSubject
			// 
			this.panelControlSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.panelControlSubject.Appearance.BackColor = System.Drawing.Color.GhostWhite;
			this.panelControlSubject.Appearance.BorderColor = System.Drawing.Color.Silver;
			this.panelControlSubject.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelControlSubject.Appearance.Options.UseBackColor = true;
			this.panelControlSubject.Appearance.Options.UseBorderColor = true;
			this.panelControlSubject.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelControlSubject.Controls.Add(this.labelControlSubject);
			this.panelControlSubject.Location = new System.Drawing.Point(1, 1);
			this.panelControlSubject.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlSubject.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlSubject.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
			this.panelControlSubject.Name = "panelControlSubject";
			this.panelControlSubject.Size = new System.Drawing.Size(284, 24);
			this.panelControlSubject.TabIndex = 102;
			// 
			// labelControlSubject
			// 
			this.labelControlSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControlSubject.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelControlSubject.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.labelControlSubject.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.labelControlSubject.Appearance.Options.UseBackColor = true;
			this.labelControlSubject.Appearance.Options.UseFont = true;
			this.labelControlSubject.Appearance.Options.UseForeColor = true;
			this.labelControlSubject.AutoEllipsis = true;
			this.labelControlSubject.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControlSubject.Location = new System.Drawing.Point(5, 3);
			this.labelControlSubject.Name = "labelControlSubject";
			this.labelControlSubject.Size = new System.Drawing.Size(275, 19);
			this.labelControlSubject.TabIndex = 63;
			this.labelControlSubject.Text = "Reading Pane";
			this.labelControlSubject.UseMnemonic = false;
			// 
			// webBrowserReadingPane
			// 
			this.webBrowserReadingPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowserReadingPane.Location = new System.Drawing.Point(0, 57);
			this.webBrowserReadingPane.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.webBrowserReadingPane.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserReadingPane.Name = "webBrowserReadingPane";
			this.webBrowserReadingPane.Size = new System.Drawing.Size(285, 200);
			this.webBrowserReadingPane.TabIndex = 93;
			this.webBrowserReadingPane.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.Navigating);
			// 
			// labelImagesBlocked
			// 
			this.labelImagesBlocked.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.labelImagesBlocked.AutoSize = true;
			this.labelImagesBlocked.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(240)))));
			this.labelImagesBlocked.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.labelImagesBlocked.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(65)))), ((int)(((byte)(158)))));
			this.labelImagesBlocked.Location = new System.Drawing.Point(1, 26);
			this.labelImagesBlocked.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
			this.labelImagesBlocked.Name = "labelImagesBlocked";
			this.labelImagesBlocked.Padding = new System.Windows.Forms.Padding(1, 3, 1, 1);
			this.labelImagesBlocked.Size = new System.Drawing.Size(284, 30);
			this.labelImagesBlocked.TabIndex = 103;
			this.labelImagesBlocked.Text = "Click here to download pictures. To help protect your privacy, Dorsaren prevente" +
				"d pictures from downloading.\r\n";
			this.labelImagesBlocked.Visible = false;
			this.labelImagesBlocked.MouseLeave += new System.EventHandler(this.labelImagesBlocked_MouseLeave);
			this.labelImagesBlocked.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelImagesBlocked_MouseDown);
			this.labelImagesBlocked.MouseEnter += new System.EventHandler(this.labelImagesBlocked_MouseEnter);
			// 
			// splitterControlReadingPane
			// 
			this.splitterControlReadingPane.Location = new System.Drawing.Point(321, 0);
			this.splitterControlReadingPane.Name = "splitterControlReadingPane";
			this.splitterControlReadingPane.Size = new System.Drawing.Size(6, 257);
			this.splitterControlReadingPane.TabIndex = 94;
			this.splitterControlReadingPane.TabStop = false;
			// 
			// searchResultsGrid
			// 
			this.searchResultsGrid.Dock = System.Windows.Forms.DockStyle.Left;
			this.searchResultsGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.searchResultsGrid.Location = new System.Drawing.Point(0, 0);
			this.searchResultsGrid.MainView = this.gridView1;
			this.searchResultsGrid.Name = "searchResultsGrid";
			this.searchResultsGrid.Size = new System.Drawing.Size(321, 257);
			this.searchResultsGrid.TabIndex = 0;
			this.searchResultsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Appearance.Preview.ForeColor = System.Drawing.Color.RoyalBlue;
			this.gridView1.Appearance.Preview.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.gridView1.Appearance.Preview.Options.UseForeColor = true;
			this.gridView1.Appearance.Row.BackColor = System.Drawing.Color.WhiteSmoke;
			this.gridView1.Appearance.Row.Options.UseBackColor = true;
			this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTo,
            this.colFrom,
            this.colSubject,
            this.colTags,
            this.colItemDate,
            this.colLocation,
            this.colConversationID,
            this.colIsAttachment,
            this.colItemTypeText});
			this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridView1.GridControl = this.searchResultsGrid;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			this.gridView1.OptionsLayout.LayoutVersion = "2.0";
			this.gridView1.OptionsNavigation.UseTabKey = false;
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.OptionsView.AutoCalcPreviewLineCount = true;
			this.gridView1.OptionsView.ColumnAutoWidth = false;
			this.gridView1.OptionsView.ShowHorzLines = false;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.OptionsView.ShowPreview = true;
			this.gridView1.PreviewFieldName = "Preview";
			this.gridView1.PreviewLineCount = 3;
			this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemDate, DevExpress.Data.ColumnSortOrder.Descending)});
			this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
			this.gridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.searchResultsGrid_MouseUp);
			// 
			// colTo
			// 
			this.colTo.Caption = "To";
			this.colTo.FieldName = "To";
			this.colTo.MinWidth = 50;
			this.colTo.Name = "colTo";
			this.colTo.Visible = true;
			this.colTo.VisibleIndex = 2;
			this.colTo.Width = 57;
			// 
			// colFrom
			// 
			this.colFrom.Caption = "From";
			this.colFrom.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.colFrom.FieldName = "From";
			this.colFrom.MinWidth = 50;
			this.colFrom.Name = "colFrom";
			this.colFrom.Visible = true;
			this.colFrom.VisibleIndex = 3;
			this.colFrom.Width = 66;
			// 
			// colSubject
			// 
			this.colSubject.Caption = "Subject";
			this.colSubject.FieldName = "Subject";
			this.colSubject.MinWidth = 50;
			this.colSubject.Name = "colSubject";
			this.colSubject.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colSubject.OptionsFilter.AllowAutoFilter = false;
			this.colSubject.OptionsFilter.AllowFilter = false;
			this.colSubject.Visible = true;
			this.colSubject.VisibleIndex = 4;
			this.colSubject.Width = 94;
			// 
			// colTags
			// 
			this.colTags.Caption = "Tags";
			this.colTags.FieldName = "Tags";
			this.colTags.MinWidth = 30;
			this.colTags.Name = "colTags";
			this.colTags.Visible = true;
			this.colTags.VisibleIndex = 6;
			this.colTags.Width = 53;
			// 
			// colItemDate
			// 
			this.colItemDate.Caption = "Date";
			this.colItemDate.DisplayFormat.FormatString = "g";
			this.colItemDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colItemDate.FieldName = "ItemDate";
			this.colItemDate.MinWidth = 50;
			this.colItemDate.Name = "colItemDate";
			this.colItemDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colItemDate.Visible = true;
			this.colItemDate.VisibleIndex = 1;
			this.colItemDate.Width = 60;
			// 
			// colLocation
			// 
			this.colLocation.Caption = "Location";
			this.colLocation.FieldName = "Location";
			this.colLocation.MinWidth = 50;
			this.colLocation.Name = "colLocation";
			this.colLocation.Visible = true;
			this.colLocation.VisibleIndex = 5;
			this.colLocation.Width = 56;
			// 
			// colConversationID
			// 
			this.colConversationID.Caption = "ConversationID";
			this.colConversationID.FieldName = "ConversationID";
			this.colConversationID.Name = "colConversationID";
			this.colConversationID.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// colIsAttachment
			// 
			this.colIsAttachment.FieldName = "IsAttachment";
			this.colIsAttachment.ImageAlignment = System.Drawing.StringAlignment.Center;
			this.colIsAttachment.ImageIndex = 0;
			this.colIsAttachment.MinWidth = 32;
			this.colIsAttachment.Name = "colIsAttachment";
			this.colIsAttachment.OptionsColumn.AllowEdit = false;
			this.colIsAttachment.OptionsColumn.AllowIncrementalSearch = false;
			this.colIsAttachment.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colIsAttachment.OptionsColumn.FixedWidth = true;
			this.colIsAttachment.OptionsColumn.ReadOnly = true;
			this.colIsAttachment.ToolTip = @"The paperclip icon means the item has attachments | Other icons represent the actual attachment";
			this.colIsAttachment.Visible = true;
			this.colIsAttachment.VisibleIndex = 0;
			this.colIsAttachment.Width = 32;
			// 
			// colItemTypeText
			// 
			this.colItemTypeText.Caption = "Type";
			this.colItemTypeText.FieldName = "FileTypeText";
			this.colItemTypeText.MinWidth = 100;
			this.colItemTypeText.Name = "colItemTypeText";
			this.colItemTypeText.Visible = true;
			this.colItemTypeText.VisibleIndex = 7;
			this.colItemTypeText.Width = 194;
			// 
			// imageCollection1
			// 
			this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.AllowMoveBarOnToolbar = false;
			this.barManager1.AllowQuickCustomization = false;
			this.barManager1.AllowShowToolbarsPopup = false;
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Images = this.imageCollection1;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonCopy,
            this.barButtonReply,
            this.barButtonForward,
            this.barButtonDelete,
            this.barButtonReplyAll,
            this.barButtonForwardAttachment,
            this.barButtonOpen,
            this.barButtonOpenConversation,
            this.barButtonDownloadBlockedImages,
            this.barButtonHowToDownload,
            this.barCheckItemReadingPaneOff,
            this.barCheckItemReadingPaneRight,
            this.barCheckItemReadingPaneBottom});
			this.barManager1.MaxItemId = 14;
			// 
			// barButtonCopy
			// 
			this.barButtonCopy.Caption = "Copy";
			this.barButtonCopy.Id = 1;
			this.barButtonCopy.ImageIndex = 7;
			this.barButtonCopy.Name = "barButtonCopy";
			this.barButtonCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCopy_ItemClick);
			// 
			// barButtonReply
			// 
			this.barButtonReply.Caption = "Reply";
			this.barButtonReply.Id = 2;
			this.barButtonReply.ImageIndex = 2;
			this.barButtonReply.Name = "barButtonReply";
			this.barButtonReply.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonReply_ItemClick);
			// 
			// barButtonForward
			// 
			this.barButtonForward.Caption = "Forward";
			this.barButtonForward.Id = 3;
			this.barButtonForward.ImageIndex = 3;
			this.barButtonForward.Name = "barButtonForward";
			this.barButtonForward.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonForward_ItemClick);
			// 
			// barButtonDelete
			// 
			this.barButtonDelete.Caption = "Delete";
			this.barButtonDelete.Id = 4;
			this.barButtonDelete.ImageIndex = 4;
			this.barButtonDelete.Name = "barButtonDelete";
			this.barButtonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDelete_ItemClick);
			// 
			// barButtonReplyAll
			// 
			this.barButtonReplyAll.Caption = "Reply All";
			this.barButtonReplyAll.Id = 5;
			this.barButtonReplyAll.ImageIndex = 8;
			this.barButtonReplyAll.Name = "barButtonReplyAll";
			this.barButtonReplyAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonReplyAll_ItemClick);
			// 
			// barButtonForwardAttachment
			// 
			this.barButtonForwardAttachment.Caption = "Forward As Attachment";
			this.barButtonForwardAttachment.Id = 6;
			this.barButtonForwardAttachment.ImageIndex = 6;
			this.barButtonForwardAttachment.Name = "barButtonForwardAttachment";
			this.barButtonForwardAttachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonForwardAttachment_ItemClick);
			// 
			// barButtonOpen
			// 
			this.barButtonOpen.Caption = "Open";
			this.barButtonOpen.Id = 7;
			this.barButtonOpen.ImageIndex = 5;
			this.barButtonOpen.Name = "barButtonOpen";
			this.barButtonOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOpen_ItemClick);
			// 
			// barButtonOpenConversation
			// 
			this.barButtonOpenConversation.Caption = "Open Conversation";
			this.barButtonOpenConversation.Id = 8;
			this.barButtonOpenConversation.ImageIndex = 1;
			this.barButtonOpenConversation.Name = "barButtonOpenConversation";
			this.barButtonOpenConversation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOpenConversation_ItemClick);
			// 
			// barButtonDownloadBlockedImages
			// 
			this.barButtonDownloadBlockedImages.Caption = "Download Pictures";
			this.barButtonDownloadBlockedImages.Id = 9;
			this.barButtonDownloadBlockedImages.Name = "barButtonDownloadBlockedImages";
			this.barButtonDownloadBlockedImages.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDownloadBlockedImages_ItemClick);
			// 
			// barButtonHowToDownload
			// 
			this.barButtonHowToDownload.Caption = "Want to automatically download?";
			this.barButtonHowToDownload.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonHowToDownload.Glyph")));
			this.barButtonHowToDownload.Id = 10;
			this.barButtonHowToDownload.Name = "barButtonHowToDownload";
			this.barButtonHowToDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonHowToDownload_ItemClick);
			// 
			// barCheckItemReadingPaneOff
			// 
			this.barCheckItemReadingPaneOff.Caption = "Off";
			this.barCheckItemReadingPaneOff.Glyph = global::Dorsaren.Properties.Resources.SearchReadingPaneOff16x16;
			this.barCheckItemReadingPaneOff.Id = 11;
			this.barCheckItemReadingPaneOff.Name = "barCheckItemReadingPaneOff";
			this.barCheckItemReadingPaneOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemReadingPaneOff_ItemClick);
			// 
			// barCheckItemReadingPaneRight
			// 
			this.barCheckItemReadingPaneRight.Caption = "Right";
			this.barCheckItemReadingPaneRight.Checked = true;
			this.barCheckItemReadingPaneRight.Glyph = global::Dorsaren.Properties.Resources.SearchReadingPaneRight16x16;
			this.barCheckItemReadingPaneRight.Id = 12;
			this.barCheckItemReadingPaneRight.Name = "barCheckItemReadingPaneRight";
			this.barCheckItemReadingPaneRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemReadingPaneRight_ItemClick);
			// 
			// barCheckItemReadingPaneBottom
			// 
			this.barCheckItemReadingPaneBottom.Caption = "Bottom";
			this.barCheckItemReadingPaneBottom.Glyph = global::Dorsaren.Properties.Resources.SearchReadingPaneBottom16x16;
			this.barCheckItemReadingPaneBottom.Id = 13;
			this.barCheckItemReadingPaneBottom.Name = "barCheckItemReadingPaneBottom";
			this.barCheckItemReadingPaneBottom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItemReadingPaneBottom_ItemClick);
			// 
			// searchResultPopupMenu
			// 
			this.searchResultPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonOpen, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonOpenConversation),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonReply, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonReplyAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonForward),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonForwardAttachment)});
			this.searchResultPopupMenu.Manager = this.barManager1;
			this.searchResultPopupMenu.Name = "searchResultPopupMenu";
			this.searchResultPopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu1_BeforePopup);
			// 
			// blockedImagesPopupMenu
			// 
			this.blockedImagesPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonDownloadBlockedImages),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonHowToDownload)});
			this.blockedImagesPopupMenu.Manager = this.barManager1;
			this.blockedImagesPopupMenu.Name = "blockedImagesPopupMenu";
			// 
			// readingPanePopupMenu
			// 
			this.readingPanePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemReadingPaneOff, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemReadingPaneRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemReadingPaneBottom)});
			this.readingPanePopupMenu.Manager = this.barManager1;
			this.readingPanePopupMenu.Name = "readingPanePopupMenu";
			// 
			// SearchResults
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panelControlSearchResults);
			this.Controls.Add(this.panelControlResults);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "SearchResults";
			this.Size = new System.Drawing.Size(612, 282);
			this.Load += new System.EventHandler(this.SearchResults_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelControlSearchResults)).EndInit();
			this.panelControlSearchResults.ResumeLayout(false);
			this.panelControlSearchResults.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditGroupByConversation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowPreview.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlResults)).EndInit();
			this.panelControlResults.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlReadingPane)).EndInit();
			this.panelControlReadingPane.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlSubject)).EndInit();
			this.panelControlSubject.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.searchResultsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.searchResultPopupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.blockedImagesPopupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.readingPanePopupMenu)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// A snapshot of the grid selection taken by OnSelectionChanged; Copy, forward as
		/// attachment, the popup menu and the reading pane read this list instead of querying the
		/// grid.
		/// </summary>
		public IList<SearchItem> SelectedItems { get; private set; }

		/// <summary>
		/// Raised with null event args after SelectedItems has been rebuilt.
		/// </summary>
		public event EventHandler SelectionChanged;

		public SearchResults()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Created before any grid event is wired, because OnSelectionChanged reads its Count
			// before clearing it.
			SelectedItems = new List<SearchItem>();
			// With the grid using the same collection as the bar manager, ImageIndex 0 on the
			// IsAttachment column refers to the first image in imageCollection1.
			this.gridView1.Images = this.imageCollection1;
			//set defaults:
			this.gridView1.Columns["IsAttachment"].ImageIndex = 0;
			// These handlers are wired here in addition to those set in InitializeComponent:
			// double-click opens the item, the click sets the Reply menu state, and the draw
			// handlers paint conversation groups and the attachment column.
			this.SearchResultsGrid.DoubleClick += new EventHandler(searchResultsGrid_DoubleClick);
			this.SearchResultsGrid.MouseClick += new MouseEventHandler(searchResultsGrid_MouseClick);
			gridView1.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(gridView1_CustomDrawGroupRow);
			gridView1.StartSorting += new System.EventHandler(gridView1_StartSorting);
			gridView1.CustomDrawCell += new RowCellCustomDrawEventHandler(gridView1_CustomDrawCell);
			gridView1.GroupRowExpanding += new RowAllowEventHandler(gridView1_GroupRowExpanding);
			gridView1.SelectionChanged += new SelectionChangedEventHandler(gridView1_SelectionChanged);
			
			// searchHandler is only created when the current add-in module is an AddinModule. The
			// reading pane, copy and the open link use it, while open, delete and forward use
			// model.SearchHandler.
			AddinModule cm = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
			// With no AddinModule the handler is not built, and the reading pane, Copy and the
			// open-item link then receive a null searchHandler.
			if (cm != null)
			{
				this.searchHandler = new SearchHandler();
				this.searchHandler.WebServiceProxy = cm.WebServices;
				this.searchHandler.MasterConfiguration = cm.MasterConfiguration;
				this.searchHandler.DefaultLocationStoreName = cm.DefaultLocationStorename;
				this.searchHandler.FolderNames = cm.OutlookFolderNames;
			}

			labelControlSubject.Text = "Reading Pane";
			// The header label and subject label share the fore colour from GetForeColor(true);
			// the buttons and check boxes share the one from GetForeColor(false).
			ColorScheme.ApplyColorToGradientPanel(this.panelControlSearchResults, false);
			ColorScheme.ApplyColorToGradientPanel(this.panelControlSubject, false);
			this.labelControlSearchResults.ForeColor = ColorScheme.GetForeColor(true);
			this.labelControlSubject.ForeColor = labelControlSearchResults.ForeColor;
			this.dorsarenSimpleButtonReadingPane.ForeColor = ColorScheme.GetForeColor(false);
			this.dorsarenSimpleButtonConversation.ForeColor = dorsarenSimpleButtonReadingPane.ForeColor;
			this.dorsarenSimpleButtonDelete.ForeColor = dorsarenSimpleButtonReadingPane.ForeColor;
			this.dorsarenSimpleButtonOpen.ForeColor = dorsarenSimpleButtonReadingPane.ForeColor;
			this.checkEditShowPreview.ForeColor = dorsarenSimpleButtonReadingPane.ForeColor;
			this.checkEditGroupByConversation.ForeColor = dorsarenSimpleButtonReadingPane.ForeColor;
		}

		public MoreSearchModel MoreSearchModel
		{
			get { return moreCriteriaModel; }
			set { moreCriteriaModel = value; }
		}

		private void gridView1_GroupRowExpanding(object sender, RowAllowEventArgs e)
		{
		}

		/// <summary>
		/// Reply and Reply All are disabled when more than one row is selected.
		/// </summary>
		private void searchResultsGrid_MouseClick(object sender, MouseEventArgs e)
		{
			ColumnView currentView = this.SearchResultsGrid.DefaultView as ColumnView;
			// barButtonReply and barButtonReplyAll belong to searchResultPopupMenu, so the state
			// set here is what the right-click menu offers.
			if (currentView.SelectedRowsCount > 1)
			{
				barButtonReplyAll.Enabled = false;
				barButtonReply.Enabled = false;
				return;
			}
			barButtonReplyAll.Enabled = true;;
			barButtonReply.Enabled = true;
		}

		/// <summary>
		/// Local items are moved to the Deleted Items folder. Non-local items are collected by
		/// ItemURL and deleted through the web service after the loop. The selected rows are then
		/// removed from the view.
		/// </summary>
		private void ItemDelete()
		{
			log.Info("Item Delete");
			object currentOutlookItem = null;
			Outlook.NameSpace currentMapiNamespace = null;
			Outlook.MAPIFolder deletedItemsFolder = null;
			List<string> groupMessageURIs = new List<string>();
			try
			{
				// The CurrencyManager is only checked for null; the rows to delete come from the
				// view's selection.
				CurrencyManager cm = (CurrencyManager)SearchResultsGrid.BindingContext[SearchResultsGrid.DataSource, SearchResultsGrid.DataMember];
				ColumnView currentView = this.SearchResultsGrid.DefaultView as ColumnView;
				if (cm != null && currentView.SelectedRowsCount > 0)
				{
					// One selected row uses the plain confirmation text; for example three rows
					// format the count 3 into the multi-item text.
					string confirmationMsg = currentView.SelectedRowsCount == 1 ?
						Properties.Resources.Search_DeleteConfirmation : string.Format(Properties.Resources.Search_DeleteMultiConfirmation, currentView.SelectedRowsCount);
					if (MessageAndProgressForm.Show(confirmationMsg, Properties.Resources.Search_DeleteTitle,
						MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question) == DialogResultEx.Yes)
					{
						// Handles are captured once and DeleteSelectedRows runs only after the
						// loop, so the handles still point at the same rows while each item is
						// processed.
						int[] selectedRows = currentView.GetSelectedRows();
						for (int i = 0; i < currentView.SelectedRowsCount; i++)
						{
							try
							{
								SearchItem searchItem = currentView.GetRow(selectedRows[i]) as SearchItem;
								if (searchItem.IsLocal)
								{
									//Get the Outlook item based on the row in the datatable
									currentOutlookItem = this.model.SearchHandler.OutlookItemFromSearchItem(searchItem);
									if (currentOutlookItem != null)
									{
										//Just move item to Outlooks deleted items
										AddinModule addinModule = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
										currentMapiNamespace = addinModule.OutlookApp.Session;
										deletedItemsFolder = currentMapiNamespace.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDeletedItems);
										object[] localParameters = new object[1] { deletedItemsFolder };
										// Move is called late-bound with the Deleted Items folder
										// as its only argument, so any Outlook item type that has
										// a Move method is handled the same way.
										Utils.OLLateBoundMethodHelper(currentOutlookItem, "Move", localParameters);
									}
								}
								else
								{
									// A non-local row has no Outlook item to move; its ItemURL is
									// queued for the web service call made after the finally
									// block.
									groupMessageURIs.Add(searchItem.ItemURL);
								}
							}
							catch (COMException ex)
							{
								//this item should be recoverable from the deleted items folder
								MessageAndProgressForm.Show(Properties.Resources.Search_ItemError,
									Properties.Resources.Search_ItemErrorTitle, MessageBoxButtonsEx.OK, MessageBoxIcon.Asterisk);
								// Only COMException is caught per row; any other exception leaves
								// the loop, skips DeleteSelectedRows and the group delete, while
								// the finally block still releases the COM objects.
								log.Error("Item Outlook action fail", ex);
							}
						}
						// Every selected row is removed from the view, including rows whose
						// Outlook call failed in the loop above.
						currentView.DeleteSelectedRows();
					}
				}
			}
			finally
			{
				Utils.ReleaseCOMIfNotNull(currentOutlookItem);
				Utils.ReleaseCOMIfNotNull(deletedItemsFolder);
				Utils.ReleaseCOMIfNotNull(currentMapiNamespace);
			}

			// Runs after the COM objects are released. It is called with an empty list when
			// nothing non-local was selected or the user declined.
			DeleteGroupMessages(groupMessageURIs);
		}

		private static void DeleteGroupMessages(List<string> uris)
		{
			// A new service is built on each call, given the add-in's web service proxy, and
			// handed the whole list in one call.
			GroupMessageDeleteService deleteService = new GroupMessageDeleteService();
			deleteService.WebServices = ((AddinModule)AddinExpress.MSO.ADXAddinModule.CurrentInstance).WebServices;
			deleteService.DeleteGroupMessages(uris);
		}

		/// <summary>
		/// action is invoked by name on the Outlook item. "Display" opens it; any other action
		/// creates a new item, copies the tags onto it and displays it. Each selected row is
		/// handled separately, and a failing row shows an error without stopping the rest.
		/// </summary>
		private void ItemOpen(string action)
		{
			object currentOutlookItem = null;
			try
			{
				log.Info("Item Open entered");
				CurrencyManager cm = (CurrencyManager)SearchResultsGrid.BindingContext[SearchResultsGrid.DataSource, SearchResultsGrid.DataMember];
				ColumnView currentView = this.SearchResultsGrid.DefaultView as ColumnView;
				// The guard checks the bound row count, not the selection; with nothing selected
				// the loop below runs zero times.
				if (cm != null && cm.Count > 0)
				{
					int[] selectedRows = currentView.GetSelectedRows();

					for (int i = 0; i < currentView.SelectedRowsCount; i++)
					{
						try
						{
							SearchItem searchItem = currentView.GetRow(selectedRows[i]) as SearchItem;
							//Get the Outlook item based on the row in the datatable
							currentOutlookItem = this.model.SearchHandler.OutlookItemFromSearchItem(searchItem);
							// A row that resolves to no Outlook item, or an empty action, shows
							// the item error message for that row and moves on.
							if (currentOutlookItem != null && !String.IsNullOrEmpty(action))
							{
								//Action is either "Display", "Forward", "Reply" or "ReplyAll"
								if (action == "Display")
								{
									Utils.OLLateBoundMethodHelper(currentOutlookItem, "Display", null);
								}
								else
								{
									//Create a replyForward item and set the tags, then 'Display' it:
									object replyForwardItem = Utils.OLLateBoundMethodHelper(currentOutlookItem, action, null);
									// The source item's tags are read and written onto the new
									// item so the reply or forward carries the same tags.
									String tagsString = Dorsaren.Domain.Tags.GetTagsFromItem(currentOutlookItem);
									Dorsaren.Domain.Tags.SetTagsToItem(replyForwardItem, tagsString);
									Utils.OLLateBoundMethodHelper(replyForwardItem, "Display", null);

									// For non-local results, the group properties are removed from
									// the reply or forward, and the source Outlook item is
									// hard-deleted once the new item is displayed.
									if(!searchItem.IsLocal)
									{
										//remove dorsaren props so the message is not mistaken for a group message
										MAPIProperty.OLRemoveDorsarenProperty(replyForwardItem, 
											MAPIProperty.DorsarenMapiPropertiesId.GroupMessageId,
											MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);
										MAPIProperty.OLRemoveDorsarenProperty(replyForwardItem,
											MAPIProperty.DorsarenMapiPropertiesId.GroupEmail,
											MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);
										Utils.OLLateBoundHardDeleteMailItem(currentOutlookItem);
									}
								}
							}
							else
							{
								MessageAndProgressForm.Show(Properties.Resources.Search_ItemError,
									Properties.Resources.Search_ItemErrorTitle, MessageBoxButtonsEx.OK, MessageBoxIcon.Asterisk);
							}
						}
						catch (COMException ex)
						{
							MessageAndProgressForm.Show(Properties.Resources.Search_ItemError,
								Properties.Resources.Search_ItemErrorTitle, MessageBoxButtonsEx.OK, MessageBoxIcon.Asterisk);
							log.Error("Item Outlook action fail", ex);
						}
					}
				}
			}
			finally
			{
				Utils.ReleaseCOMIfNotNull(currentOutlookItem);
			}
		}

		private void searchResultsGrid_DoubleClick(object sender, System.EventArgs e)
		{
			// DoubleClick carries no coordinates, so the current mouse position is converted to
			// grid client coordinates to find the row under it.
			GridHitInfo hitInfo = gridView1.CalcHitInfo((sender as Control).PointToClient(Control.MousePosition));
			// Group rows have negative handles, so double-clicking a group header opens nothing.
			if (hitInfo.RowHandle >= 0)
			{
				ItemOpen("Display");
			}
		}

		/// <summary>
		/// Gets or sets the search model whose results are shown in the grid.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchModel Model
		{
			get { return this.model; }
			set
			{
				this.model = value;
				if (this.model != null)
				{
					// Layout is restored after the data source is bound. Each assignment adds
					// another NewSearch subscription.
					this.model.NewSearch += new SearchModelNewSearchHandler(model_NewSearch);
					// Binding comes before RestoreSavedLayout so the restored layout applies to
					// columns that already have data.
					this.SearchResultsGrid.DataSource = this.model.ResultsList;	//Bind the data on the grid
					RestoreSavedLayout();
				}
			}
		}

		private void model_NewSearch(EventArgs e)
		{
			
		}

		/// <summary>
		/// Restores the grid layout saved at form closing, then derives the checkboxes from it.
		/// Only a layout grouped by exactly one column, ConversationID, counts as conversation
		/// view.
		/// </summary>
		private void RestoreSavedLayout()
		{
			try
			{
				// The layout is stored as a Base64 string and converted back to a stream before
				// restoring.
				string gridXMLLayout = ApplicationConfiguration.GetInstance().SearchLayout;
				if (!String.IsNullOrEmpty(gridXMLLayout))
				{
					using (Stream layoutStream = Dorsaren.Inf.Base64StringStreamConvertor.ConvertFromBase64String(gridXMLLayout))
					{
						// Restoring replaces the view's column visibility, sorting, grouping and
						// view options, so the check boxes below are read back from the view
						// afterwards.
						searchResultsGrid.MainView.RestoreLayoutFromStream(layoutStream);
					}
				}
				// Keeps the Preview check box in step with the restored ShowPreview option; its
				// CheckedChanged handler then sets the row lines to match.
				this.checkEditShowPreview.Checked = this.gridView1.OptionsView.ShowPreview;
				if (this.gridView1.GroupedColumns.Count == 1 && this.gridView1.GroupedColumns.Contains(this.gridView1.Columns["ConversationID"]))
				{
					// Setting Checked raises CheckedChanged only when the value changes. The
					// explicit call below covers the case where it was already at this value.
					checkEditGroupByConversation.Checked = true;
					ChangeByConversationView(true);
				}
				else
				{
					checkEditGroupByConversation.Checked = false;
					ChangeByConversationView(false);				
				}
			} 
			catch(Exception ex)
			{
				//true ~ if invalid or existent LayoutXML is set, may happen after an dorsaren update or roll back
				log.Error("Exception restoring saved search grid layout - resetting" , ex );
				// Clearing the stored layout makes the next start fall back to the designer layout
				// instead of failing again.
				ApplicationConfiguration.GetInstance().SearchLayout = string.Empty;
			}
			//this occurs after restoring the grid layout which happens before data is bound to the grid, so ReadingPane updates here
			//also note grid's and panel's properties are lost after restoring the layout
			ApplicationConfiguration conf = ApplicationConfiguration.GetInstance();
			// Runs whether or not the layout restore succeeded. For example, a stored position of
			// 2 with 180 gives a top-docked grid 180 px high.
			ShowReadingPane(conf.SearchReadingPanePosition, conf.SearchResultsGridWidth);
		}

		/// <summary>
		/// panePosition uses the persisted values 0 (off), 2 (bottom), and anything else means
		/// right. In bottom mode xOrY is the grid height, otherwise it is the grid width.
		/// </summary>
		private void ShowReadingPane(int panePosition, int xOrY)
		{
			if (panePosition == 0) //turn off
			{
				this.currentPanePosition = ReadingPanePosition.Off;
				splitterControlReadingPane.Visible = false;
				webBrowserReadingPane.Visible = false;
				panelControlReadingPane.Visible = false;
				// With the pane hidden, the grid fills the whole results panel.
				searchResultsGrid.Dock = DockStyle.Fill;
				this.barCheckItemReadingPaneOff.Checked = true;
				this.barCheckItemReadingPaneRight.Checked = false;
				this.barCheckItemReadingPaneBottom.Checked = false;
			}
			else						//turn on
			{
				if(panePosition == 2)	//bottom
				{
					this.currentPanePosition = ReadingPanePosition.Bottom;
					this.searchResultsGrid.Dock = DockStyle.Top;
					//heres where we we restore the grid height, but - default to half of our size if size is invalid
					this.searchResultsGrid.Height = xOrY < 25 ? this.panelControlResults.Height / 2 : xOrY;
					// The splitter is docked to the same side as the grid so dragging it resizes
					// the grid, and the Fill-docked reading panel takes the remaining space.
					this.splitterControlReadingPane.Dock = DockStyle.Top;
					this.barCheckItemReadingPaneOff.Checked = false;
					this.barCheckItemReadingPaneRight.Checked = false;
					this.barCheckItemReadingPaneBottom.Checked = true;
				}
				else					//right
				{
					this.currentPanePosition = ReadingPanePosition.Right;
					this.searchResultsGrid.Dock = DockStyle.Left;
					//heres where we we restore the grid width, but - default to half of our size if size is invalid
					this.searchResultsGrid.Width = xOrY < 25 ? this.panelControlResults.Width / 2 : xOrY;
					this.splitterControlReadingPane.Dock = DockStyle.Left;
					this.barCheckItemReadingPaneOff.Checked = false;
					this.barCheckItemReadingPaneRight.Checked = true;
					this.barCheckItemReadingPaneBottom.Checked = false;
				}
				this.splitterControlReadingPane.Visible = true;
				this.webBrowserReadingPane.Visible = true;
				// The outer panel holds the subject bar, blocked-pictures bar and browser, so all
				// three reappear together.
				this.panelControlReadingPane.Visible = true;
			}			
		}

		private void dorsarenSimpleButtonForward_Click(object sender, System.EventArgs e)
		{
			ItemOpen("Forward");
		}

		private void dorsarenSimpleButtonReplyAll_Click(object sender, System.EventArgs e)
		{
			if (this.SearchResultsGrid.DefaultView.RowCount > 0)
			{
				ItemOpen("ReplyAll");
			}
		}

		private void dorsarenSimpleButtonReply_Click(object sender, System.EventArgs e)
		{
			if (this.SearchResultsGrid.DefaultView.RowCount > 0)
			{
				ItemOpen("Reply");
			}
		}

		private void dorsarenSimpleButtonOpen_Click(object sender, System.EventArgs e)
		{
			// RowCount counts rows currently in the view, so an empty or fully filtered grid makes
			// the button do nothing.
			if (this.SearchResultsGrid.DefaultView.RowCount > 0)
			{
				ItemOpen("Display");
			}
		}

		private void dorsarenSimpleButtonDelete_Click(object sender, System.EventArgs e)
		{
			if (this.SearchResultsGrid.DefaultView.RowCount > 0)
			{
				ItemDelete();
			}
		}

		/// <summary>
		/// Horizontal row lines are shown only when the preview text is off.
		/// </summary>
		private void checkEditShowPreview_CheckedChanged(object sender, System.EventArgs e)
		{
			// The preview text comes from each row's Preview field, as set by PreviewFieldName in
			// the designer.
			this.gridView1.OptionsView.ShowPreview = this.checkEditShowPreview.Checked;
			this.gridView1.OptionsView.ShowHorzLines = !this.checkEditShowPreview.Checked;
		}

		private void SearchResults_Load(object sender, System.EventArgs e)
		{
			//hookup events to form
			if (this.ParentForm != null)
			{
				// Subscribed here because the control must already be placed on a form for
				// ParentForm to be set.
				this.ParentForm.FormClosing += new FormClosingEventHandler(ParentForm_FormClosing);
			}
		}

		/// <summary>
		/// Hooked in SearchResults_Load because ParentForm is not available while the constructor
		/// runs.
		/// </summary>
		private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			//save layout:
			try
			{
				using (MemoryStream layoutStream = new MemoryStream())
				{
					this.SearchResultsGrid.MainView.SaveLayoutToStream(layoutStream);
					// Stored as Base64 so RestoreSavedLayout can turn it back into a stream on the
					// next start.
					string gridXMLLayout = Dorsaren.Inf.Base64StringStreamConvertor.ConvertToBase64String(layoutStream);
					ApplicationConfiguration.GetInstance().SearchLayout = gridXMLLayout;
				}
			}
			catch(Exception ex)
			{
				log.Error("Error saving search results layout", ex);
			}
			//save reading pane conf
			ApplicationConfiguration conf = ApplicationConfiguration.GetInstance();
			// Position is read from the menu check items. In bottom mode the grid height is stored
			// in SearchResultsGridWidth.
			if(this.barCheckItemReadingPaneOff.Checked)
			{
				// A width of 0 is stored for Off; when read back, any value under 25 falls back to
				// half the panel size.
				conf.SearchReadingPanePosition = 0;
				conf.SearchResultsGridWidth = 0;
			}
			else if(this.barCheckItemReadingPaneBottom.Checked)
			{
				conf.SearchReadingPanePosition = 2;
				// In bottom mode the height is stored in the width setting, which ShowReadingPane
				// reads back as its xOrY value.
				conf.SearchResultsGridWidth = this.searchResultsGrid.Height;
			}
			else
			{
				conf.SearchReadingPanePosition = 1;
				conf.SearchResultsGridWidth = this.searchResultsGrid.Width;
			}
		}

		private void checkEditGroupByConversation_CheckedChanged(object sender, System.EventArgs e)
		{
			log.Info("checkEditGroupByConversation_CheckedChanged entered");
			// Also runs when RestoreSavedLayout changes Checked, in addition to that method's own
			// explicit call.
			ChangeByConversationView(checkEditGroupByConversation.Checked);
		}

		/// <summary>
		/// Grouping uses ConversationID as the single group column, with ItemDate descending inside
		/// each group. The group panel is hidden while grouped and shown again when grouping is
		/// turned off.
		/// </summary>
		private void ChangeByConversationView(bool enableByConversationView)
		{
			if (enableByConversationView)
			{
				GridColumn conversationIDColumn = gridView1.Columns["ConversationID"];
				GridColumn itemDateColumn = gridView1.Columns["ItemDate"];
				//We can't move forward if we don't have a ConversationID
				if (conversationIDColumn == null)
				{
					log.Error("Couldn't find ConversationID, can't group..");
					return;
				}
				if (itemDateColumn == null)
				{
					log.Error("Couldn't find ItemDate column");
					return;
				}
				// While grouping is set in code the group-by box above the grid is hidden; turning
				// conversation view off shows it again.
				gridView1.OptionsView.ShowGroupPanel = false;
				// ConversationID gets sort order None, so rows are grouped by it but the order of
				// the groups comes from the summary sort applied next.
				GridColumnSortInfo sortConversationID = new GridColumnSortInfo(conversationIDColumn, DevExpress.Data.ColumnSortOrder.None);
				GridColumnSortInfo sortDescendingITemDate = new GridColumnSortInfo(itemDateColumn, DevExpress.Data.ColumnSortOrder.Descending);
				GridColumnSortInfo[] sorts = {sortConversationID, sortDescendingITemDate};
				// The 1 makes only the first sort entry, ConversationID, a grouping column.
				// ItemDate stays an ordinary sort.
				gridView1.SortInfo.ClearAndAddRange(sorts, 1);
				// Descending puts the conversation with the newest item first.
				ApplySummaryItemSort(DevExpress.Data.ColumnSortOrder.Descending);
			}
			else
			{
				// Removes the ConversationID grouping before the column is hidden below.
				gridView1.ClearGrouping();
				gridView1.OptionsView.ShowGroupPanel = true;
				GridColumn conversationIDColumn = gridView1.Columns["ConversationID"];
				if (conversationIDColumn != null)
				{
					conversationIDColumn.Visible = false;	//LayoutXML will have already hidden this anyway
				}		
			}
		}

		/// <summary>
		/// Orders conversation groups by the maximum ItemDate of their rows. ColumnSortOrder.None
		/// is treated as Descending.
		/// </summary>
		private void ApplySummaryItemSort(DevExpress.Data.ColumnSortOrder dateSortOrder)
		{
			GridColumn conversationIDColumn = gridView1.Columns["ConversationID"];
			//We can't move forward if we don't have a ConversationID
			if (conversationIDColumn == null)
			{
				log.Error("Couldn't find ConversationID, can't group..");
				return;
			}
			
			if (dateSortOrder == DevExpress.Data.ColumnSortOrder.None)
				dateSortOrder = DevExpress.Data.ColumnSortOrder.Descending; //Default to descending date sort

			// Detached while the summary sort is rebuilt, so that changing it does not re-enter
			// this method through gridView1_StartSorting.
			gridView1.StartSorting -= new System.EventHandler(gridView1_StartSorting);
			gridView1.GroupSummary.Clear();
			gridView1.GroupSummarySortInfo.Clear();
			// A Max summary over ItemDate gives each group a single date to sort on; for example a
			// conversation whose newest item is later than another's comes first under Descending.
			GridGroupSummaryItem item = new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Max, "ItemDate", null, string.Empty);
			gridView1.GroupSummary.Add(item);
			// Ties the summary sort to the ConversationID group level, so it orders those groups
			// rather than the rows within them.
			gridView1.GroupSummarySortInfo.Add(item, dateSortOrder, conversationIDColumn);
			gridView1.StartSorting += new System.EventHandler(gridView1_StartSorting);

		}

		/// <summary>
		/// Draws a conversation group row by hand: people on the left, then subject, then date,
		/// with the expand button painted last. Setting e.Handled suppresses the grid's own group
		/// row, so anything not drawn here does not appear.
		/// </summary>
		private void gridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
		{
			// Only conversation view is painted by hand; any other grouping the user builds
			// through the group panel keeps the grid's default group rows.
			if (this.checkEditGroupByConversation.Checked)
			{
				GridGroupRowInfo info = e.Info as GridGroupRowInfo;
				if (info == null) return; // not a group row
				// Counts only the direct children of this group row.
				int count = gridView1.GetChildRowCount(info.RowHandle);
				string tagSeparators = Tagger.TagSeparators;
				// A group with no child rows keeps the grid's default drawing, because e.Handled
				// is set only inside this branch.
				if (count > 0)
				{
					// The start values make the first item replace both dates, so a single-item
					// group shows that item's date and subject.
					DateTime minDate = DateTime.MinValue;
					DateTime maxDate = DateTime.MaxValue;
					string minSubject = "";
					// Only the keys are used, as a set of distinct senders. Hashtable key order is
					// unspecified, so the order of names can differ between paints.
					Hashtable people = new Hashtable();
					for (int i = 0; i < count; i++)
					{
						int childRowHandle = gridView1.GetChildRowHandle(info.RowHandle, i);
						object currentItem = gridView1.GetRow(childRowHandle);
						if (currentItem != null)
						{
							SearchItem item = currentItem as SearchItem;
							if (item != null)
							{
								string from = item.From;
								//Split string into people
								string[] originators = from.Split(tagSeparators.ToCharArray());
								foreach (string originator in originators)
								{
									string trimmedOriginator = originator.Trim();
									if (!String.IsNullOrEmpty(trimmedOriginator))
									{
										if (!people.ContainsKey(trimmedOriginator))
										{
											people.Add(trimmedOriginator, null);
										}
									}
								}

								DateTime itemDateTime = item.ItemDate;
								// Despite the names, minDate ends up holding the latest ItemDate
								// in the group and maxDate the earliest. minSubject is the subject
								// of that earliest item.
								if (itemDateTime > minDate)
									minDate = itemDateTime;
								if (itemDateTime < maxDate)
								{
									maxDate = itemDateTime;
									minSubject = item.Subject;
								}
							}
						}
					}

					StringBuilder peopleInConverationSB = new StringBuilder();
					foreach (object key in people.Keys)
					{
						peopleInConverationSB.AppendFormat("{0}, ", key);
					}

					// The string is built as "a, b, ". This first trims the trailing whitespace,
					// then trims any trailing separator characters.
					string people1 = peopleInConverationSB.ToString().TrimEnd(null);
					people1 = people1.TrimEnd(tagSeparators.ToCharArray());

					// Column widths are derived from the whole grid's width, not from the group
					// row's bounds.
					int myWidth = this.SearchResultsGrid.Width;
					float myPeoplePct = 0.3f;
					float mySubjectPct = 0.7f;

					string dateFormatString = GetDateFormat(minDate);
					// The date text is measured in the same grid font it is drawn with below, so
					// its width budget fits the shown string.
					int dtWidth = System.Windows.Forms.TextRenderer.MeasureText(minDate.ToString(dateFormatString), this.SearchResultsGrid.Font).Width;
					// The date gets its text width plus 100 px. The rest is split 30/70 between
					// people and subject. For example, a 600 px grid with 40 px of date text gives
					// 140 px for the date, 138 px for people and 322 px for subject.
					int myDateWidth = dtWidth + 100;

					int peopleStrWidth = (int)System.Math.Round((double)((myWidth - myDateWidth) * myPeoplePct), 0);
					int subjectStrWidth = (int)System.Math.Round((double)((myWidth - myDateWidth) * mySubjectPct), 0);

					string myMessageCountStartPortion = string.Format(" ({0})", count);
					int countWidth = System.Windows.Forms.TextRenderer.MeasureText(myMessageCountStartPortion, this.SearchResultsGrid.Font).Width;
					// The " (n)" count is measured first and subtracted from the people budget, so
					// it stays visible after the names are shortened.
					string peopleStr = ReduceStringLenth(people1, peopleStrWidth - countWidth, this.SearchResultsGrid.Font, true);
					peopleStr = peopleStr + myMessageCountStartPortion;

					// The subject is shortened at its end, unlike the people list, which is
					// shortened between names.
					string subjectStr = ReduceStringLenth(minSubject, subjectStrWidth, this.SearchResultsGrid.Font, false);

					Rectangle cr = info.Bounds;
					// Text starts 4 px right of the expand button and one pixel above it; people,
					// subject and date rectangles then follow each other left to right.
					cr.X = info.ButtonBounds.X + info.ButtonBounds.Width + 4;
					cr.Y = info.ButtonBounds.Y - 1;
					cr.Width = peopleStrWidth;

					Rectangle subjectRectangle = cr;
					subjectRectangle.X += peopleStrWidth;
					subjectRectangle.Width = subjectStrWidth;

					Rectangle dateRect = subjectRectangle;
					dateRect.X += subjectStrWidth;
					dateRect.Width = myDateWidth;

					info.Graphics.DrawString(peopleStr, this.SearchResultsGrid.Font, Brushes.Black, cr);
					info.Graphics.DrawString(subjectStr, this.SearchResultsGrid.Font, Brushes.Black, subjectRectangle);
					info.Graphics.DrawString(minDate.ToString(dateFormatString), this.SearchResultsGrid.Font, Brushes.Black, dateRect);
					gridView1 = sender as GridView;
					info = e.Info as GridGroupRowInfo;
					// The button state comes from the group's expanded flag, so the drawn [+] or
					// [-] matches the group.
					DevExpress.Utils.Drawing.OpenCloseButtonInfoArgs bi = new DevExpress.Utils.Drawing.OpenCloseButtonInfoArgs(
						e.Cache, info.ButtonBounds, info.GroupExpanded, info.AppearanceGroupButton, DevExpress.Utils.Drawing.ObjectState.Normal
						);
					// draw a [+] button...
					if (!info.ButtonBounds.IsEmpty)
					{
						DevExpress.XtraGrid.Drawing.GridGroupRowPainter painter = e.Painter as DevExpress.XtraGrid.Drawing.GridGroupRowPainter;
						painter.ElementsPainter.OpenCloseButton.DrawObject(bi);
					}
					// Marks the row as drawn so the grid does not paint its own group text over
					// the custom layout.
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Today gives a short time, less than 365 days ago gives "MMM dd", and anything older
		/// gives a short date. Future dates also fall into the "MMM dd" case.
		/// </summary>
		private string GetDateFormat(DateTime date)
		{
			// Compared in local time, so a date late yesterday is not treated as today.
			DateTime curDate = DateTime.Now;
			if (date.Date.Equals(curDate.Date))
				return "t";

			// TotalDays is fractional, so an item 364.9 days old still gets "MMM dd" while one 400
			// days old gets "d".
			if (curDate.Subtract(date).TotalDays < 365)
				return "MMM dd";

			return "d";
		}

		/// <summary>
		/// Shortens text to fit maxLengthPx, keeping room for ".." plus a 10 px margin. Null or
		/// empty input is returned unchanged. Text that already fits is returned as is.
		/// </summary>
		private string ReduceStringLenth(string input, int maxLengthPx, Font textFont, bool removeFromTheMiddle)
		{
			string ElipsesStr = "..";
			// The budget is computed before the null check; for example, with maxLengthPx 150 and
			// ".." measuring 12 px, the usable width is 128 px.
			int adjustedMaxLengthPx = maxLengthPx - System.Windows.Forms.TextRenderer.MeasureText(ElipsesStr, textFont).Width - 10;
			if (String.IsNullOrEmpty(input))
				return input;

			string tagSeparators = Tagger.TagSeparators;
			string result = input;
			// The text is measured once in full; later steps work from this width instead of
			// re-measuring the shortened result.
			Size textSize = System.Windows.Forms.TextRenderer.MeasureText(input, textFont);
			int textWidth = textSize.Width;
			//only redact if we have too 
			if (textWidth > adjustedMaxLengthPx)
			{
				if (removeFromTheMiddle)
				{
					// Middle mode keeps the first part and appends "..". It then drops following
					// parts while the running width exceeds the budget, and re-joins the remaining
					// parts with the first separator and a space. For example, with a budget of
					// 100, a total of 160 and parts of 50, 40, 30 and 30: the second and third
					// parts are dropped (160 to 120 to 90), and the fourth is kept.
					string[] parts = input.Split(tagSeparators.ToCharArray());
					// itLen starts at the full width and only drops when a part is skipped.
					int itLen = textWidth;
					for (int i = 0; i < parts.Length; i++)
					{
						if (i == 0) //always show first period
						{
							result = parts[i];
							if (parts.Length > 1)
								result += ElipsesStr;
						}
						else
						{
							// Parts are judged in order: once enough width has been dropped, every
							// later part is kept.
							if (itLen > adjustedMaxLengthPx)
							{
								itLen -= System.Windows.Forms.TextRenderer.MeasureText(parts[i], textFont).Width;
							}
							else
							{
								result = result + tagSeparators[0] + " " + parts[i];
							}
						}
					}
				}
				else
				{
					// End mode cuts characters in proportion to the width. A budget of 100 for a
					// 200 px, 30-character string keeps 15 characters plus "..". A budget of zero
					// or less leaves only "..".
					int numDisplayChars = (adjustedMaxLengthPx * input.Length) / textWidth;
					if (numDisplayChars > 0)
					{
						result = input.Substring(0, numDisplayChars) + ElipsesStr;
					}
					else
					{
						result = ElipsesStr;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// When the user re-sorts by date while grouped, the group order follows the same date
		/// direction.
		/// </summary>
		private void gridView1_StartSorting(object sender, System.EventArgs e)
		{
			GridColumn itemDateColumn = gridView1.Columns["ItemDate"];
			// SortIndex -1 means ItemDate is not among the sort columns, and then the group order
			// is left as it is.
			if (itemDateColumn != null && itemDateColumn.SortIndex != -1 && this.checkEditGroupByConversation.Checked)
			{
				ApplySummaryItemSort(itemDateColumn.SortOrder);
			}
		}

		private void dorsarenSimpleButtonConversation_Click(object sender, System.EventArgs e)
		{
			OpenConversation();
		}

		/// <summary>
		/// Only the first selected row is used. The reader form is shown before the conversation is
		/// built into it.
		/// </summary>
		private void OpenConversation()
		{
			ColumnView currentView = this.SearchResultsGrid.DefaultView as ColumnView;
			if ((currentView != null) && (currentView.SelectedRowsCount > 0))
			{
				// GetSelectedRows is read again here, and only its first handle is used.
				SearchItem searchItem = currentView.GetRow(currentView.GetSelectedRows()[0]) as SearchItem;
				if(searchItem != null)
				{
					//Start loading the reader form asap
					ReaderForm readerFormInstance = new ReaderForm();
					readerFormInstance.Show();

					// The entry ID is passed along with the conversation ID so the reader can
					// place the selected message in the conversation.
					string entryID = Utils.GetEntryIdFromSearchItem(searchItem);

					readerFormInstance.BuildConversationById(searchItem.ConversationID, entryID);
				}
			}
		}

		/// <summary>
		/// Draws the attachment column by hand with a 16 px icon, 3 px in. Attachment results show
		/// their file-type icon, and items with attachments show the flag. If no icon exists for
		/// the extension, the method returns without Handled, so the grid draws the cell itself.
		/// </summary>
		private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.Column == this.colIsAttachment)
			{
				// A row that is not a SearchItem skips the custom drawing, and the grid paints the
				// cell itself.
				SearchItem si = gridView1.GetRow(e.RowHandle) as SearchItem;
				if(si != null)
			    {
					// All icons are drawn at 16 by 16 px at the top of the cell, 3 px from its
					// left edge.
					int iLen = 16;
					if(si.IsAttachment)
					{												
						//Paint the FileType Image
						Image imgCurrent = Utils.GetImageForExtension(si.FileType);
						if(imgCurrent == null)
						{
							return;
						}
						
						e.Graphics.DrawImage(imgCurrent,new Rectangle(e.Bounds.X+3,e.Bounds.Y, iLen, iLen));
					}
					else if(si.HasAttachments)
					{
						Bitmap image = Dorsaren.Properties.Resources.AttachmentFlag;
						e.Graphics.DrawImage(image,new Rectangle(e.Bounds.X+3,e.Bounds.Y, iLen, iLen));
					}
					else
					{
						// The target rectangle has zero size, so a row with neither an attachment
						// nor attachments shows an empty cell.
						e.Graphics.DrawImage(Dorsaren.Properties.Resources.fileIcon16x16TransBg,new Rectangle(e.Bounds.X+3,e.Bounds.Y, 0, 0));
					}
					// Suppresses the grid's own text for the IsAttachment value in every case that
					// reaches here.
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// This method clears all the filters applied by a user
		/// </summary>
		/// <param name="showUserPrompt">Confirm filter reset wiith user</param>
		public void ResetGridFilters(bool showUserPrompt)
		{
			// Nothing happens when no filter is active. With the prompt, only a Yes answer clears
			// the filter.
			if (!String.IsNullOrEmpty(gridView1.ActiveFilterString))
			{
				// Without a prompt the filter is always cleared when one is active.
				bool resetFilter = true;
				if (showUserPrompt)
				{
					DialogResultEx result = MessageAndProgressForm.Show(Properties.Resources.EM_Search_ResetFilterPrompt,
						Properties.Resources.EM_Search_ResetFilterPrompt_Caption,
						MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question);
					if (result != DialogResultEx.Yes)
					{
						resetFilter = false;
					}
				}
				if (resetFilter)
				{
					// Clearing the filter string removes every column filter and the filter panel
					// expression at once.
					gridView1.ActiveFilterString = String.Empty; //Reset the filter
				}
			}
		}

		//This method is used when we don't have any user interaction but we want to make sure the grid is refreshed
		public void RefreshGrid()
		{
			//Force a datatable data refresh from outlook
			gridView1.RefreshData();
		}

		private void gridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			OnSelectionChanged();
		}

		private void gridView1_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+A refreshes SelectedItems and the reading pane directly.
			if (e.KeyData == (Keys.Control | Keys.A))
			{
				OnSelectionChanged();
			}
			else if (e.KeyData == Keys.Home)
			{
				// Home and End move focus to the first and last row of the view.
				gridView1.MoveFirst();
			}
			else if (e.KeyData == Keys.End)
			{
				gridView1.MoveLast();
			}
			else if (e.KeyData == Keys.Delete)
			{
				// Unlike the Delete button, there is no RowCount check; ItemDelete itself does
				// nothing without a selected row.
				ItemDelete();
			}
		}

		/// <summary>
		/// Rebuilds SelectedItems from the grid, then notifies listeners with null event args. The
		/// reading pane is cleared only when leaving a single selection. Moving from several rows
		/// to none leaves it as it was.
		/// </summary>
		private void OnSelectionChanged()
		{
			// Taken before clearing, because the reading pane decision below compares the old
			// count with the new one. For example 1 to 0 clears the pane, 3 to 0 does not, and 2
			// to 1 schedules a render.
			int selectedCountBefore = this.SelectedItems.Count;
			//set the selected items
			SelectedItems.Clear();
			int[] selectedRows = gridView1.GetSelectedRows();
			for (int i = 0; i < selectedRows.Length; i++)
			{
				SearchItem searchItem = gridView1.GetRow(selectedRows[i]) as SearchItem;
				SelectedItems.Add(searchItem);
			}
			// Listeners are notified before the reading pane is cleared or scheduled.
			if (SelectionChanged != null)
			{
				SelectionChanged(this, null);
			}
			//deal with the reading pane
			if (selectedRows.Length == 0 || selectedRows.Length > 1)
			{
				if (selectedCountBefore == 1)
					ClearReadingPane();
			}
			else if(this.SelectedItems.Count == 1)
			{
				// Reached only when exactly one row is selected, so SelectedItems[0] is the row to
				// render.
				ScheduleLoadReadingPane();
			}
		}

		/// <summary>
		/// Debounces rendering. Each new single selection restarts the 200 ms timer, and the
		/// handler detaches itself when it fires. Nothing is scheduled while the browser is hidden.
		/// </summary>
		private void ScheduleLoadReadingPane()
		{
			// A hidden pane skips scheduling; choosing Right or Bottom later schedules a render
			// itself.
			if(!this.webBrowserReadingPane.Visible)
				return;
			// Stopping before Start restarts the 200 ms wait, so quickly moving through rows
			// renders only the last one.
			this.previewDisplayTimer1.Stop();
			this.previewDisplayTimer1.Interval = 200;
			this.previewDisplayTimer1.Tick += new EventHandler(LoadReadingPane);
			this.previewDisplayTimer1.Start();
		}

		private void ClearReadingPane()
		{
			// Assigning empty DocumentText navigates to about:blank, which the Navigating handler
			// lets through.
			this.webBrowserReadingPane.DocumentText = string.Empty;
			this.labelControlSubject.Text = "Reading Pane";
		}

		private void LoadReadingPane(object sender, EventArgs e)
		{
			Timer timerSender = sender as Timer;
			if (timerSender != null)
			{
				timerSender.Stop();
			}
			timerSender.Tick -= new EventHandler(LoadReadingPane);
			// The selection is checked again at tick time, so if it changed to several rows during
			// the wait nothing is rendered.
			if (SelectedItems.Count == 1 && this.webBrowserReadingPane.Visible)
			{
				// The renderer's return value drives the blocked-pictures bar above the message.
				this.labelImagesBlocked.Visible = MessageRenderer.RenderFullItem(SelectedItems[0], this.webBrowserReadingPane.Width, this.searchHandler, this.webBrowserReadingPane);
				// The subject bar is updated after the body so both show the same item.
				SetSubjectLine(SelectedItems[0].Subject);
			}
		}

		/// <summary>
		/// Only about:blank is allowed through, which is what assigning DocumentText navigates to.
		/// Every other navigation is cancelled.
		/// </summary>
		private void Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			log.Info("Navigating: " + e.Url);
			// AbsoluteUri is used for the about:blank comparison, while the full string form is
			// used for the checks below.
			string currentUrl = e.Url.AbsoluteUri;
			if (currentUrl.Equals("about:blank", StringComparison.InvariantCultureIgnoreCase))
				return;

			string url = e.Url.ToString();
			
			if (url.Contains("openitem-{6322705B-360E-45a4-B7F2-F85362FE6E20}"))
			{
				e.Cancel = true;
				// The link is split on every ';', so an ItemURL that itself contains ';' is cut at
				// its first one.
				string[] paramsSplit = url.Split(';');
				log.InfoFormat("Splitted open url into {0}", paramsSplit.Length);
				// Links carrying this marker are split on ';'. Index 2 is parsed as IsLocal and
				// index 3 is used as ItemURL, so at least four parts are required.
				if (paramsSplit.Length > 3)
				{
					// Boolean.Parse accepts "True" or "False" in any case; other text throws here,
					// before the try block below.
					bool isLocal = Boolean.Parse(paramsSplit[2]);
					string itemURL = paramsSplit[3];
					// Only IsLocal and ItemURL are filled on this new SearchItem before it is
					// resolved to an Outlook item.
					SearchItem si = new SearchItem();
					si.IsLocal = isLocal;
					si.ItemURL = itemURL;
					try
					{
						// Uses this control's searchHandler, not the one on the model.
						object outlookObject = this.searchHandler.OutlookItemFromSearchItem(si);
						Utils.OLLateBoundMethodHelper(outlookObject, "Display", null);
					}
					catch (Exception ex)
					{
						MessageAndProgressForm.Show("Dorsaren was unable to open the original message. It may have been deleted.", "Message Not Found", MessageBoxIcon.Asterisk);
						log.Info("Navigating failed to open message: " + itemURL, ex);
					}
				}
			}
			else
			{
				// Of the external links, only those with this prefix are handed to the shell. The
				// rest are simply cancelled.
				if (url.StartsWith("http://www.microsoft.com/windows/desktopsearch", StringComparison.OrdinalIgnoreCase))
				{
					// Process.Start hands the URL to the shell, which opens it in the user's
					// default handler outside the reading pane.
					Process.Start(url);
				}
				// Cancelled in both cases, so no external page ever loads inside the reading pane.
				e.Cancel = true;
			}
			
		}

		private void searchResultsGrid_MouseUp(object sender, MouseEventArgs e)
		{
			GridView view = sender as GridView;
			if (view == null)
			{
				return;
			}
			// MouseUp on the view gives coordinates relative to the grid control, which is what
			// CalcHitInfo expects.
			GridHitInfo hi = view.CalcHitInfo(new Point(e.X, e.Y));
			// The context menu appears only for a right-click on a data row, not on a group row.
			if (((e.Button & MouseButtons.Right) != 0) && (hi.InRow) && (!view.IsGroupRow(hi.RowHandle)))
			{
				//show popup menu
				searchResultPopupMenu.ShowPopup(Control.MousePosition);
			}
		}

		private void barButtonDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ItemDelete();
		}

		/// <summary>
		/// Saves the single selected item as a .msg file at a fixed temp path and puts that file on
		/// the clipboard. The same path is used for every copy.
		/// </summary>
		private void barButtonCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.SelectedItems.Count != 1)
				return;
			// Each copy overwrites the previous CopyItem.msg in the user's temp data folder.
			string savePath = System.IO.Path.Combine(Utils.GetTempUserDataPath(), "CopyItem.msg");
			SearchItem si = this.SelectedItems[0];
			object outlookItem = this.searchHandler.OutlookItemFromSearchItem(si);
			// The Redemption wrapper is created only for the field read on the next lines and
			// released right after.
			Redemption.SafeMailItem safeItem = (Redemption.SafeMailItem)MAPIFactory.CreateNewObject(typeof(Redemption.SafeMailItem));
			try
			{
				safeItem.Item = outlookItem;
				safeItem.get_Fields(0x0E060040); //PR_MESSAGE_DELIVERY_TIME
			}
			finally
			{
				Utils.ReleaseCOMIfNotNull(safeItem);
			}
			object[] opts = { savePath, Outlook.OlSaveAsType.olMSG };
			// SaveAs is called late-bound with the Outlook .msg format, writing the whole item to
			// the temp file.
			Utils.OLLateBoundMethodHelper(outlookItem, "SaveAs", opts);
			// The path goes on the clipboard as a file drop list, so any paste target that accepts
			// files receives CopyItem.msg.
			Clipboard.SetFileDropList(new StringCollection() { savePath });
		}		

		private void barButtonForward_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ItemOpen("Forward");
		}

		/// <summary>
		/// Attaches each selected item to one new mail, at positions 1, 2, 3 and so on, named by
		/// subject. Items that fail are skipped with a message, and the mail is still displayed.
		/// </summary>
		private void barButtonForwardAttachment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			Outlook.MailItem newMessage = null;
			try
			{
				log.Info("ForwardAttachment entered");
				if (this.SelectedItems.Count > 0)
				{
					AddinModule cm = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
					// One new mail is created for all selected items, then displayed after the
					// loop.
					newMessage = (Outlook.MailItem)cm.OutlookApp.CreateItem(Outlook.OlItemType.olMailItem);
					//Set the attachments
					int count = 1;
					foreach (SearchItem searchItem in SelectedItems)
					{
						object outlookObj = null;
						try
						{
							outlookObj = this.model.SearchHandler.OutlookItemFromSearchItem(searchItem);
							object displayName = null;
							// count++ passes the current position and then advances it, so the
							// first attachment goes at position 1; the null second argument fills
							// the attachment type slot.
							newMessage.Attachments.Add(outlookObj, displayName, count++, searchItem.Subject);
						}
						catch (COMException ex)
						{
							MessageAndProgressForm.Show(Dorsaren.Properties.Resources.Search_ItemError,
								Properties.Resources.Search_ItemErrorTitle, MessageBoxButtonsEx.OK, MessageBoxIcon.Asterisk);
							log.Error("Forward as Attachment failed", ex);
						}
						finally
						{
							Utils.ReleaseCOMIfNotNull(outlookObj);
						}
					}
				}
				Utils.OLLateBoundMethodHelper(newMessage, "Display", null);
			}
			finally
			{
				Utils.ReleaseCOMIfNotNull(newMessage);
			}
		}

		private void barButtonReply_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ItemOpen("Reply");
		}

		private void barButtonReplyAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ItemOpen("ReplyAll");
		}

		/// <summary>
		/// Copy and Open Conversation work on exactly one item, so they are disabled for other
		/// selection counts.
		/// </summary>
		private void popupMenu1_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Reply and Reply All are handled separately by the grid's MouseClick handler.
			this.barButtonCopy.Enabled = this.SelectedItems.Count == 1;
			this.barButtonOpenConversation.Enabled = this.SelectedItems.Count == 1;
		}

		private void barButtonOpenConversation_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			OpenConversation();
		}

		private void barButtonOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ItemOpen("Display");
		}

		/// <summary>
		/// A single leading "re:" or "fw:" is stripped regardless of case, so "RE: RE: x" becomes
		/// "RE: x". An empty result shows the no-subject text without a tooltip.
		/// </summary>
		private void SetSubjectLine(string subject)
		{
			// ToLower uses the current culture for this prefix check.
			if (subject.ToLower().StartsWith("re:") || subject.ToLower().StartsWith("fw:"))
			{
				// For example "Fw: Hello" becomes "Hello", and a subject of just "RE:" becomes
				// empty and shows the no-subject text below.
				subject = subject.Substring(3, subject.Length - 3).Trim();
			}
			if (subject.Length < 1)
			{
				this.labelControlSubject.Text = Properties.Resources.EM_NoSubjectProxy;
				this.labelControlSubject.SuperTip = null;
			}
			else
			{
				this.labelControlSubject.Text = subject;
				this.labelControlSubject.SuperTip = Utils.GetSimpleSuperTip("Subject: " + subject);
			}
		}

		private void labelImagesBlocked_MouseEnter(object sender, System.EventArgs e)
		{
			this.labelImagesBlocked.BackColor = Color.FromArgb(255, 189, 105);
			this.labelImagesBlocked.ForeColor = Color.Black;
		}

		private void labelImagesBlocked_MouseLeave(object sender, System.EventArgs e)
		{
			this.labelImagesBlocked.BackColor = Color.FromArgb(194, 217, 240);
			// Restores the colours the label was given in InitializeComponent.
			this.labelImagesBlocked.ForeColor = Color.FromArgb(94, 65, 158);
		}

		private void barButtonDownloadBlockedImages_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Uses the first selected item, which the reading pane shows only when it is the sole
			// selection.
			SearchItem si = this.SelectedItems.Count > 0 ? this.SelectedItems[0] : null;
			if (si != null)
			{
				MessageRenderer.UnblockImages(si, this.searchHandler);
				// The pane is re-rendered through the same 200 ms timer so the unblocked pictures
				// appear.
				ScheduleLoadReadingPane();
			}		
		}

		private void labelImagesBlocked_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Opens wherever the mouse is, for any mouse button.
			this.blockedImagesPopupMenu.ShowPopup(Control.MousePosition);
		}

		private void barButtonHowToDownload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			AddinModule cm = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
			string message = string.Empty;
			// Any OutlookVersion other than 11 or 12 gets the last message.
			if (cm.OutlookVersion == 11)
			{
				message = Properties.Resources.EM_HowToDownloadHtmlPicsOl2003;
			}
			else if (cm.OutlookVersion == 12)
			{
				message = Properties.Resources.EM_HowToDownloadHtmlPicsOl2007;
			}
			else
			{
				message = Properties.Resources.EM_HowToDownloadHtmlPicsOl2010;
			}

			MessageAndProgressForm.Show(message, Properties.Resources.EM_HowToAutoDownloadPics, MessageBoxIcon.Asterisk);
		}

		private void dorsarenSimpleButtonReadingPane_Click(object sender, System.EventArgs e)
		{
			// Bottom is 21 (top 2 plus height 19), so the menu opens at y 19 in button
			// coordinates, at the button's lower edge.
			this.readingPanePopupMenu.ShowPopup(this.dorsarenSimpleButtonReadingPane.PointToScreen(new Point(1, this.dorsarenSimpleButtonReadingPane.Bottom - 2)));
		}

		private void barCheckItemReadingPaneBottom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Clicking a checked BarCheckItem unchecks it, so reselecting the current position
			// re-checks it and changes nothing else.
			if (this.currentPanePosition == ReadingPanePosition.Bottom)
			{
				this.barCheckItemReadingPaneBottom.Checked = true;
				return;
			}
			// Passing 0 makes ShowReadingPane give the grid half the panel height instead of a
			// saved size.
			ShowReadingPane(2, 0);
			ScheduleLoadReadingPane();
		}

		private void barCheckItemReadingPaneOff_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.currentPanePosition == ReadingPanePosition.Off)
			{
				this.barCheckItemReadingPaneOff.Checked = true;
				return;
			}
			ShowReadingPane(0, 0);
			// The browser and subject are reset so the hidden pane holds no stale content when it
			// is shown again.
			ClearReadingPane();
		}

		private void barCheckItemReadingPaneRight_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.currentPanePosition == ReadingPanePosition.Right)
			{
				this.barCheckItemReadingPaneRight.Checked = true;
				return;
			}
			ShowReadingPane(1, 0);
			// Renders the current selection into the pane that was just made visible.
			ScheduleLoadReadingPane();
		}
	}
}
