/*
 * Lets the user reorder and remove the tags shown on the tag bar, and switch the bar on or off.
 * The field datasource holds the tags from toolBarTags.Datasource and is bound to tagsList. The Up
 * and Down buttons call toolBarTags.MoveUp or MoveDown and then shift the local list by hand.
 * Delete goes through toolBarTags.RemoveTag and reloads the local list from it. Dragging within
 * the list rewrites BarTag.Order on the items in the local list and reorders only that list. Every
 * selection change reruns DisableUpDownIfNeeded so Up and Down never step outside the list.
 */
namespace Dorsaren.Forms.Config.Tags {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using Domain;
	using Domain.User;
	using Forms.Config;
	using Properties;

	public class TagBarConfigForm : XtraForm {
		/// <summary>
		/// Read from configuration once in the constructor; when it is null, loading and the Up and
		/// Down handlers return without doing anything.
		/// </summary>
		private readonly ToolBarTags toolBarTags;
		private Configuration configuration;
		private IContainer components;
		private PanelControl panelHeader;
		private LabelControl lblSource;
		private PanelControl panelTitleBackground;
		private PictureEdit pictureEdit1;
		private LabelControl labelInstructions;
		private LabelControl labelTitle;
		private PanelControl panelControlButtonBar;
		private SimpleButton simpleButtonDown;
		private SimpleButton simpleButtonUp;
		private SimpleButton Ok;
		private ListBoxControl tagsList;
		private PanelControl panelButtonBorder;
		private PanelControl panelBottomButtonBorder;
		private SimpleButton simpleButtonDelete;
		private CheckEdit checkShowTagBar;
		/// <summary>
		/// Holds the bound items in display order, so an index here is the same as a tagsList
		/// index.
		/// </summary>
		private List<BarTag> datasource = new List<BarTag>();
		/// <summary>
		/// Press point in tagsList client coordinates; Point.Empty means no drag may start, so a
		/// press at exactly (0,0) also counts as none.
		/// </summary>
		private Point beginDragPoint = Point.Empty;

		public TagBarConfigForm(Configuration configuration, IUserSettingsMemento userSettings) {
			InitializeComponent();
			// The list is bound once to this same List instance; later changes must mutate it in
			// place and call ResetBindings.
			tagsList.DataSource = datasource;

			this.configuration = configuration;
			toolBarTags = configuration.ToolBarTags;
			// Loading runs after the list is bound so that ResetBindings shows the items and the
			// first one can be selected.
			PopulateTagsList();
			RegisterMouseEvents();
			simpleButtonDelete.ToolTip = Resources.TagBarConfig_DeleteTag_Tooltip;
			// The check box writes straight into the user settings through data binding; no
			// separate save happens here.
			checkShowTagBar.DataBindings.Add("Checked", userSettings, "ShowTagBar");

			ColorScheme.ApplyColorToGradientPanel(this.panelHeader, false);
			ColorScheme.ApplyBackgroundImageForPanelHeight26(this.panelControlButtonBar);
		}

		private void RegisterMouseEvents() {
			RegisterNavEvents(simpleButtonUp);
			RegisterNavEvents(simpleButtonDown);
			RegisterNavEvents(simpleButtonDelete);
		}

		/// <summary>
		/// Clears and refills datasource rather than replacing it, keeping the instance tagsList is
		/// bound to. It then selects row 0 when there are items and updates the Up and Down
		/// buttons.
		/// </summary>
		private void PopulateTagsList() {
			if (toolBarTags == null) {
				return;
			}
			datasource.Clear();
			foreach (var barTag in toolBarTags.Datasource) {
				datasource.Add(barTag);
			}
			tagsList.ResetBindings();
			if (datasource.Count > 0) {
				tagsList.SelectedIndex = 0;
			}
			DisableUpDownIfNeeded();
		}

		/// <summary>
		/// Example: with four tags and index 2 selected, the tag moves to index 1 both in
		/// toolBarTags and in datasource, and the selection follows it to 1.
		/// </summary>
		private void simpleButtonUp_Click(object sender, EventArgs e) {
			if (toolBarTags == null) {
				return;
			}
			var barTag = (BarTag) tagsList.SelectedValue;
			var selectedIndex = tagsList.SelectedIndex;
			if (barTag != null) {
				toolBarTags.MoveUp(barTag.Item);
			}

			// The local list is moved by hand to mirror toolBarTags.MoveUp, keeping the displayed
			// order in step without a full reload.
			datasource.Remove(barTag);
			datasource.Insert(selectedIndex - 1, barTag);

			// Index 0 here would become -1; DisableUpDownIfNeeded keeps Up disabled on the first
			// row to prevent that.
			tagsList.SelectedIndex = selectedIndex - 1;

			tagsList.ResetBindings();
			tagsList.Refresh();
		}

		private void simpleButtonDown_Click(object sender, EventArgs e) {
			if (toolBarTags == null) {
				return;
			}
			// SelectedValue is read before anything moves, so barTag and selectedIndex refer to
			// the same row.
			var barTag = (BarTag) tagsList.SelectedValue;
			var selectedIndex = tagsList.SelectedIndex;
			if (barTag != null) {
				toolBarTags.MoveDown(barTag.Item);
			}

			datasource.Remove(barTag);
			datasource.Insert(selectedIndex + 1, barTag);

			// Down is disabled on the last row, so selectedIndex + 1 stays within the list.
			tagsList.SelectedIndex = selectedIndex + 1;

			tagsList.ResetBindings();
			tagsList.Refresh();
		}

		private void tagsList_SelectedIndexChanged(object sender, EventArgs e) {
			DisableUpDownIfNeeded();
		}

		/// <summary>
		/// Enables both buttons for any selection, then disables Down on the last row and Up on the
		/// first. With no selection (-1), both are disabled.
		/// </summary>
		private void DisableUpDownIfNeeded() {
			if (tagsList.SelectedIndex == -1) {
				simpleButtonUp.Enabled = false;
				simpleButtonDown.Enabled = false;
				return;
			}
			else {
				simpleButtonUp.Enabled = true;
				simpleButtonDown.Enabled = true;
			}

			// With one item, index 0 is both first and last, so both buttons end up disabled.
			if (tagsList.SelectedIndex == datasource.Count - 1) {
				simpleButtonDown.Enabled = false;
			}
			if (tagsList.SelectedIndex == 0) {
				simpleButtonUp.Enabled = false;
			}
		}

		/// <summary>
		/// The warning is shown only on this path; the check box has already written its value
		/// through data binding.
		/// </summary>
		private void Ok_Click(object sender, EventArgs e) {
			RibbonButtonGroupTagBarHandler.ShowTagBarRestartWarning(configuration);
			Close();
		}

		/// <summary>
		/// Hooks only the hover events; the Click handlers are attached in InitializeComponent.
		/// </summary>
		private void RegisterNavEvents(Control control) {
			// Hover shows a border on the flat toolbar buttons and leaving restores the flat look.
			control.MouseEnter += new EventHandler(Control_MouseEnter);
			control.MouseLeave += new EventHandler(Control_MouseLeave);
		}

		private void Control_MouseEnter(object sender, EventArgs e) {
			var button = sender as SimpleButton;
			if (button != null) {
				button.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			}
		}

		private void Control_MouseLeave(object sender, EventArgs e) {
			var button = sender as SimpleButton;
			if (button != null) {
				button.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			}
		}

		protected override bool ProcessDialogKey(Keys keyData) {
			// Enter closes the dialog directly, bypassing Ok_Click, so no restart warning is shown
			// on that path.
			if (keyData == Keys.Return) {
				Close();
				return true;
			}

			return base.ProcessDialogKey(keyData);
		}

		private void simpleButtonDelete_Click(object sender, EventArgs e) {
			RemoveTagFromTagBar();
		}

		/// <summary>
		/// The Delete button and the Delete key both call this. With nothing selected it returns
		/// before toolBarTags is touched.
		/// </summary>
		private void RemoveTagFromTagBar() {
			var barTag = ((BarTag) tagsList.SelectedValue);
			if (barTag == null) {
				return;
			}
			// barTag keeps its Order and Item after removal, and both are read below to pick the
			// new selection and find its settings.
			toolBarTags.RemoveTag(barTag);

			// The list is rebuilt from toolBarTags after the removal, so it reflects whatever
			// RemoveTag left rather than a local edit.
			PopulateTagsList();
			// The tag's own settings are turned off by name after it leaves the bar.
			var tagSettings = configuration.AllTagsSettings[barTag.Item.Name];
			tagSettings.ShowOnToolBar = false;

			tagsList.ResetBindings();
			tagsList.Refresh();
			// Order is 1-based: removing the tag with Order 3 from five selects index 2, the tag
			// that took its place; removing the last one selects the new last item instead.
			if (barTag.Order <= toolBarTags.Datasource.Count) {
				tagsList.SelectedIndex = barTag.Order - 1;
			} else {
				tagsList.SelectedIndex = barTag.Order - 2;
			}
		}

		private void tagsList_MouseDown(object sender, MouseEventArgs e) {
			var list = sender as ListBoxControl;
			// Stored in list client coordinates, the same space DragOver converts the screen
			// position into.
			this.beginDragPoint = new Point(e.X, e.Y);
			// A press outside any item clears the drag origin so MouseMove never starts a drag
			// from empty space.
			int index = list.IndexFromPoint(this.beginDragPoint);
			if (index == -1) {
				this.beginDragPoint = Point.Empty;
			}
		}

		/// <summary>
		/// Only a left-button move that began on an item can start a drag.
		/// </summary>
		private void tagsList_MouseMove(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Left && this.beginDragPoint != Point.Empty) {
				// Drag starts only after the pointer moves more than 5 pixels on either axis from
				// the press point, so a plain click still just selects.
				if (Math.Abs(e.X - this.beginDragPoint.X) > 5 || Math.Abs(e.Y - this.beginDragPoint.Y) > 5) {
					// The list control itself is passed as the drag data; DragOver works from
					// mouse positions and never reads it.
					tagsList.DoDragDrop(sender, DragDropEffects.Move);
				}
			}
		}

		/// <summary>
		/// Each call compares the row under the cursor with the row under beginDragPoint. When they
		/// differ and both are real rows, the dragged item moves to the cursor's index.
		/// </summary>
		private void tagsList_DragOver(object sender, DragEventArgs e) {
			var list = sender as ListBoxControl;
			var point = list.PointToClient(new Point(e.X, e.Y));
			var index = list.IndexFromPoint(point);
			var beginIndex = list.IndexFromPoint(this.beginDragPoint);
			if (index != beginIndex && beginIndex != -1 && index != -1) {
				// Both items are captured before the list changes, because Remove and Insert shift
				// the indexes.
				var item = datasource[beginIndex];
				var dropItem = datasource[index];
				// Order is 1-based while list indexes are 0-based. The rows between the two indexes
				// shift by one, so all of them are renumbered: dropping index 2 onto index 4 sets
				// Orders 3, 4 and 5.
				item.Order = index + 1;
				dropItem.Order = beginIndex + 1;
				datasource.Remove(item);
				datasource.Insert(index, item);
				for (int i = Math.Min(index, beginIndex); i <= Math.Max(index, beginIndex); i++) {
					datasource[i].Order = i + 1;
				}
				// The press point is reset to the current position so the next DragOver measures
				// from the item's new slot; the dragged item walks one swap at a time under the
				// cursor.
				this.beginDragPoint = list.PointToClient(new Point(e.X, e.Y));
				tagsList.ResetBindings();
			}
			// Runs on every DragOver, even when nothing moved. Over empty space the index is -1,
			// which clears the selection and disables Up and Down.
			list.SelectedIndex = index;
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Only the plain Delete key acts here; a combination with a modifier gives a different
		/// KeyData and is ignored.
		/// </summary>
		private void tagsList_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyData == Keys.Delete) {
				RemoveTagFromTagBar();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			// base.Dispose also disposes the controls added to the form's Controls collection.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagBarConfigForm));
			this.panelHeader = new PanelControl();
			this.lblSource = new LabelControl();
			this.panelTitleBackground = new PanelControl();
			this.pictureEdit1 = new PictureEdit();
			this.labelInstructions = new LabelControl();
			this.labelTitle = new LabelControl();
			this.panelControlButtonBar = new PanelControl();
			this.simpleButtonDelete = new SimpleButton();
			this.simpleButtonDown = new SimpleButton();
			this.simpleButtonUp = new SimpleButton();
			this.Ok = new SimpleButton();
			this.tagsList = new ListBoxControl();
			this.panelButtonBorder = new PanelControl();
			this.panelBottomButtonBorder = new PanelControl();
			this.checkShowTagBar = new CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelTitleBackground)).BeginInit();
			this.panelTitleBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).BeginInit();
			this.panelControlButtonBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tagsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelButtonBorder)).BeginInit();
			this.panelButtonBorder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelBottomButtonBorder)).BeginInit();
			this.panelBottomButtonBorder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkShowTagBar.Properties)).BeginInit();
			this.SuspendLayout();
			//
			// panelHeader
			//
			this.panelHeader.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
			            | AnchorStyles.Right)));
			this.panelHeader.Appearance.BackColor = Color.FromArgb(240, 240, 150);
			this.panelHeader.Appearance.BackColor2 = Color.FromArgb(201, 218, 42);
			this.panelHeader.Appearance.BorderColor = Color.DarkGray;
			this.panelHeader.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelHeader.Appearance.Options.UseBackColor = true;
			this.panelHeader.Appearance.Options.UseBorderColor = true;
			this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelHeader.Controls.Add(this.lblSource);
			this.panelHeader.Location = new System.Drawing.Point(10, 55);
			this.panelHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelHeader.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelHeader.Margin = new Padding(0);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(244, 23);
			this.panelHeader.TabIndex = 81;
			//
			// lblSource
			//
			this.lblSource.Appearance.Font = new Font("Arial", 12F,
			            FontStyle.Bold, GraphicsUnit.Pixel);
			this.lblSource.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
			this.lblSource.Appearance.Options.UseFont = true;
			this.lblSource.Appearance.Options.UseForeColor = true;
			this.lblSource.Location = new System.Drawing.Point(7, 4);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(57, 15);
			this.lblSource.TabIndex = 2;
			this.lblSource.Text = "Tag Order";
			//
			// panelTitleBackground
			//
			this.panelTitleBackground.Appearance.BackColor = Color.WhiteSmoke;
			this.panelTitleBackground.Appearance.BackColor2 = Color.White;
			this.panelTitleBackground.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelTitleBackground.Appearance.Options.UseBackColor = true;
			this.panelTitleBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelTitleBackground.Controls.Add(this.pictureEdit1);
			this.panelTitleBackground.Controls.Add(this.labelInstructions);
			this.panelTitleBackground.Controls.Add(this.labelTitle);
			this.panelTitleBackground.Dock = DockStyle.Top;
			this.panelTitleBackground.Location = new System.Drawing.Point(0, 0);
			this.panelTitleBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelTitleBackground.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelTitleBackground.Name = "panelTitleBackground";
			this.panelTitleBackground.Size = new System.Drawing.Size(264, 48);
			this.panelTitleBackground.TabIndex = 82;
			//
			// pictureEdit1
			//
			this.pictureEdit1.EditValue = ((object)(resources.GetObject("pictureEdit1.EditValue")));
			this.pictureEdit1.Location = new System.Drawing.Point(8, 10);
			this.pictureEdit1.Name = "pictureEdit1";
			this.pictureEdit1.Properties.AllowFocused = false;
			this.pictureEdit1.Properties.Appearance.BackColor = Color.Transparent;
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
			this.labelInstructions.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
			this.labelInstructions.Appearance.Options.UseForeColor = true;
			this.labelInstructions.Appearance.Options.UseTextOptions = true;
			this.labelInstructions.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.labelInstructions.Location = new System.Drawing.Point(71, 28);
			this.labelInstructions.Name = "labelInstructions";
			this.labelInstructions.Size = new System.Drawing.Size(161, 13);
			this.labelInstructions.TabIndex = 61;
			this.labelInstructions.Text = "Set the order of your tag buttons";
			//
			// labelTitle
			//
			this.labelTitle.Appearance.Font = new Font("Arial", 15F, FontStyle.Bold,
			            GraphicsUnit.Pixel);
			this.labelTitle.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
			this.labelTitle.Appearance.Options.UseFont = true;
			this.labelTitle.Appearance.Options.UseForeColor = true;
			this.labelTitle.Location = new System.Drawing.Point(70, 10);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(116, 18);
			this.labelTitle.TabIndex = 60;
			this.labelTitle.Text = "Tag Bar Buttons";
			//
			// panelControlButtonBar
			//
			this.panelControlButtonBar.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
			                   | AnchorStyles.Right)));
			this.panelControlButtonBar.Appearance.BackColor = Color.White;
			this.panelControlButtonBar.Appearance.Image = (((Image)(Resources.GreenPlasticBackground2x26)));
			this.panelControlButtonBar.Appearance.Options.UseBackColor = true;
			this.panelControlButtonBar.Appearance.Options.UseImage = true;
			this.panelControlButtonBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlButtonBar.Controls.Add(this.simpleButtonDelete);
			this.panelControlButtonBar.Controls.Add(this.simpleButtonDown);
			this.panelControlButtonBar.Controls.Add(this.simpleButtonUp);
			this.panelControlButtonBar.Location = new System.Drawing.Point(1, 1);
			this.panelControlButtonBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlButtonBar.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlButtonBar.Name = "panelControlButtonBar";
			this.panelControlButtonBar.Size = new System.Drawing.Size(242, 26);
			this.panelControlButtonBar.TabIndex = 83;
			//
			// simpleButtonDelete
			//
			this.simpleButtonDelete.AllowFocus = false;
			this.simpleButtonDelete.Appearance.BackColor = Color.Transparent;
			this.simpleButtonDelete.Appearance.Font = new Font("Tahoma", 11F,
			            FontStyle.Regular, GraphicsUnit.Pixel);
			this.simpleButtonDelete.Appearance.ForeColor = Color.FromArgb(92, 82, 50);
			this.simpleButtonDelete.Appearance.Options.UseBackColor = true;
			this.simpleButtonDelete.Appearance.Options.UseFont = true;
			this.simpleButtonDelete.Appearance.Options.UseForeColor = true;
			this.simpleButtonDelete.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.simpleButtonDelete.Image = ((Image)(Resources.Delete));
			this.simpleButtonDelete.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.simpleButtonDelete.Location = new System.Drawing.Point(55, 1);
			this.simpleButtonDelete.Name = "simpleButtonDelete";
			this.simpleButtonDelete.Size = new System.Drawing.Size(26, 24);
			this.simpleButtonDelete.TabIndex = 62;
			this.simpleButtonDelete.Click += new EventHandler(simpleButtonDelete_Click);
			//
			// simpleButtonDown
			//
			this.simpleButtonDown.AllowFocus = false;
			this.simpleButtonDown.Appearance.BackColor = Color.Transparent;
			this.simpleButtonDown.Appearance.Font = new Font("Tahoma", 11F,
			            FontStyle.Regular, GraphicsUnit.Pixel);
			this.simpleButtonDown.Appearance.ForeColor = Color.FromArgb(92, 82, 50);
			this.simpleButtonDown.Appearance.Options.UseBackColor = true;
			this.simpleButtonDown.Appearance.Options.UseFont = true;
			this.simpleButtonDown.Appearance.Options.UseForeColor = true;
			this.simpleButtonDown.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.simpleButtonDown.Image = ((Image)(Resources.DownArrow11x10));
			this.simpleButtonDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.simpleButtonDown.Location = new System.Drawing.Point(28, 1);
			this.simpleButtonDown.Name = "simpleButtonDown";
			this.simpleButtonDown.Size = new System.Drawing.Size(26, 24);
			this.simpleButtonDown.TabIndex = 61;
			this.simpleButtonDown.ToolTip = "Move the current tag down the list";
			this.simpleButtonDown.Click += new EventHandler(this.simpleButtonDown_Click);
			//
			// simpleButtonUp
			//
			this.simpleButtonUp.AllowFocus = false;
			this.simpleButtonUp.Appearance.BackColor = Color.Transparent;
			this.simpleButtonUp.Appearance.Font = new Font("Tahoma", 11F,
			            FontStyle.Regular, GraphicsUnit.Pixel);
			this.simpleButtonUp.Appearance.ForeColor = Color.FromArgb(92, 82, 50);
			this.simpleButtonUp.Appearance.Options.UseBackColor = true;
			this.simpleButtonUp.Appearance.Options.UseFont = true;
			this.simpleButtonUp.Appearance.Options.UseForeColor = true;
			this.simpleButtonUp.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.simpleButtonUp.Image = ((Image)(Resources.UpArrow11x10));
			this.simpleButtonUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.simpleButtonUp.Location = new System.Drawing.Point(2, 1);
			this.simpleButtonUp.Name = "simpleButtonUp";
			this.simpleButtonUp.Size = new System.Drawing.Size(26, 24);
			this.simpleButtonUp.TabIndex = 60;
			this.simpleButtonUp.ToolTip = "Move the current tag up the list";
			this.simpleButtonUp.Click += new EventHandler(this.simpleButtonUp_Click);
			//
			// Ok
			//
			this.Ok.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.Ok.Location = new System.Drawing.Point(179, 8);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(76, 22);
			this.Ok.TabIndex = 84;
			this.Ok.Text = "OK";
			this.Ok.Click += new EventHandler(Ok_Click);
			//
			// tagsList
			//
			this.tagsList.AllowDrop = true;
			this.tagsList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
			            | AnchorStyles.Left)
			           | AnchorStyles.Right)));
			this.tagsList.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular,
			            GraphicsUnit.Pixel);
			this.tagsList.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
			this.tagsList.Appearance.Options.UseFont = true;
			this.tagsList.Appearance.Options.UseForeColor = true;
			this.tagsList.Location = new System.Drawing.Point(10, 77);
			this.tagsList.Name = "tagsList";
			this.tagsList.Size = new System.Drawing.Size(244, 241);
			this.tagsList.TabIndex = 85;
			this.tagsList.DragOver += new DragEventHandler(this.tagsList_DragOver);
			this.tagsList.MouseMove += new MouseEventHandler(this.tagsList_MouseMove);
			this.tagsList.MouseDown += new MouseEventHandler(this.tagsList_MouseDown);
			this.tagsList.SelectedIndexChanged += new EventHandler(this.tagsList_SelectedIndexChanged);
			this.tagsList.KeyDown += new KeyEventHandler(this.tagsList_KeyDown);
			//
			// panelButtonBorder
			//
			this.panelButtonBorder.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
			                | AnchorStyles.Right)));
			this.panelButtonBorder.Appearance.BackColor = Color.White;
			this.panelButtonBorder.Appearance.BorderColor = Color.Silver;
			this.panelButtonBorder.Appearance.Options.UseBackColor = true;
			this.panelButtonBorder.Appearance.Options.UseBorderColor = true;
			this.panelButtonBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelButtonBorder.Controls.Add(this.panelControlButtonBar);
			this.panelButtonBorder.Location = new System.Drawing.Point(10, 317);
			this.panelButtonBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelButtonBorder.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelButtonBorder.Name = "panelButtonBorder";
			this.panelButtonBorder.Size = new System.Drawing.Size(244, 28);
			this.panelButtonBorder.TabIndex = 86;
			//
			// panelBottomButtonBorder
			//
			this.panelBottomButtonBorder.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
			                      | AnchorStyles.Right)));
			this.panelBottomButtonBorder.Appearance.BackColor = Color.WhiteSmoke;
			this.panelBottomButtonBorder.Appearance.Options.UseBackColor = true;
			this.panelBottomButtonBorder.Controls.Add(this.checkShowTagBar);
			this.panelBottomButtonBorder.Controls.Add(this.Ok);
			this.panelBottomButtonBorder.Location = new System.Drawing.Point(-2, 355);
			this.panelBottomButtonBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelBottomButtonBorder.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelBottomButtonBorder.Name = "panelBottomButtonBorder";
			this.panelBottomButtonBorder.Size = new System.Drawing.Size(269, 39);
			this.panelBottomButtonBorder.TabIndex = 87;
			//
			// checkShowTagBar
			//
			this.checkShowTagBar.Location = new System.Drawing.Point(6, 9);
			this.checkShowTagBar.Name = "checkShowTagBar";
			this.checkShowTagBar.Properties.Caption = "Show the Tag Bar toolbar";
			this.checkShowTagBar.Size = new System.Drawing.Size(167, 19);
			this.checkShowTagBar.TabIndex = 85;
			this.checkShowTagBar.ToolTip = global::Dorsaren.Properties.Resources.Configuration_ShowTagBarTooltip;
			//
			// TagBarConfigForm
			//
			this.Appearance.BackColor = Color.White;
			this.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(264, 392);
			this.Controls.Add(this.panelTitleBackground);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.panelButtonBorder);
			this.Controls.Add(this.panelBottomButtonBorder);
			this.Controls.Add(this.tagsList);
			this.Name = "TagBarConfigForm";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Dorsaren Tag Bar";
			((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
			this.panelHeader.ResumeLayout(false);
			this.panelHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelTitleBackground)).EndInit();
			this.panelTitleBackground.ResumeLayout(false);
			this.panelTitleBackground.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).EndInit();
			this.panelControlButtonBar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tagsList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelButtonBorder)).EndInit();
			this.panelButtonBorder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelBottomButtonBorder)).EndInit();
			this.panelBottomButtonBorder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkShowTagBar.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
