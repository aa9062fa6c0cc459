/*
 * Edits the rules that automatically tag incoming mail, shown as grid rows that each hold an
 * Outlook item field, a comparison, a value and a list of tags. Setting Model binds the grid to
 * the configuration's auto-assignment data source and attaches a tag selector editor to the tag
 * column, while the constructor wires the field, comparison and value editors. When a field is
 * picked, the value can be prefilled from OutlookItemPropertiesCache unless the user has typed
 * into the value cell; the key handler and the field-change handler share the fieldValueTypedInto
 * flag to track this. Rows are added with default criteria and deleted from the highest handle
 * down, and a row's run-now button opens a modal form for that rule.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using log4net;
using Dorsaren.Domain;
using Dorsaren.Model.Config.Tags;

#endregion

namespace Dorsaren.Forms.Config.TagAutoAssignment
{
	using Dorsaren.Domain.TagAutoAssignment;

	public partial class TagAutoAssignmentPage : XtraUserControl
	{
		#region Instance Variables

        /// <summary>
        /// One logger shared by every instance, named after the declaring type that reflection
        /// reports.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Built on first request by GetImportancePossibleValuesEditor and then reused for every
		/// Importance row.
		/// </summary>
		private RepositoryItemComboBox importanceValuesCombobox = null;
        private TagsConfigModel model;
	    /// <summary>
	    /// Set by any key press in the value editor and cleared when the focused row's FieldValue
	    /// is null or empty. While it is true, choosing a different field leaves the typed value
	    /// alone.
	    /// </summary>
	    private bool fieldValueTypedInto;

	    #endregion

        #region Constructors

	    public TagsConfigModel Model
	    {
	        get
	        {
	            return model;
	        }

	        // Only a non-null model binds the grid and adds the tag editor, so setting null clears
	        // the field but leaves the current data source and editors in place. Each non-null set
	        // creates a new repository item and makes it the tag column's editor.
	        set
	        {
	            model = value;

                if (model != null)
	            {
	                gridAutoAssignedTags.DataSource = model.MasterConfiguration.UserConfiguration.TagAutoAssignments.Datasource;

                    RepositoryItemTagSelectorForGrid tagSelectorRepo = new RepositoryItemTagSelectorForGrid();
                    tagSelectorRepo.AllBundles = model.MasterConfiguration.AllBundles;
                    tagSelectorRepo.PersonalTags = model.MasterConfiguration.UserConfiguration.Tags;
                    tagSelectorRepo.Font = gridView1.Appearance.Row.Font;
                    // On losing focus the selector hands back its recognized tags, which
                    // tagSelector_LostFocus stores on the focused row.
                    tagSelectorRepo.LostFocus += new TagsChangedEventHandler(tagSelector_LostFocus);
                    tagSelectorRepo.Click += tagSelector_Click;
                    gridAutoAssignedTags.RepositoryItems.Add(tagSelectorRepo);
                    colAssignTags.ColumnEdit = tagSelectorRepo;
	            }
	        }
        }

        /// <summary>
        /// With MultiSelect on, clicking into an editor does not by itself select the row, so the
        /// focused row is selected here to keep the selection, which Remove and run-now read, in
        /// step with the edited row.
        /// </summary>
        void tagSelector_Click(object sender, EventArgs e)
        {
            gridView1.SelectRow(gridView1.FocusedRowHandle);
        }

        /// <summary>
        /// Can be null; while it is null, field changes never prefill a value. The page disposes it
        /// when the page itself is disposed.
        /// </summary>
        public OutlookItemPropertiesCache OutlookItemPropertiesCache { get; set; }

		public TagAutoAssignmentPage()
		{
			// Must run first, because every control and column used below is created inside it.
			InitializeComponent();

            ColorScheme.ApplyColorToGradientHeaderPanel(panelTitleBackground);

            ColorScheme.ApplyColorToGradientPanel(panelSectionHeader, false);

            ColorScheme.ApplyBackgroundImageForPanelHeight26(panelControlButtonBar);

            panelMain.Appearance.BorderColor = ColorScheme.GetBorderColor();

            panelControlButtonBorder.Appearance.BorderColor = ColorScheme.GetBorderColor();

            // The first handler swaps in a per-row value editor and the second loads the stored
            // tags into the tag selector once it opens.
            gridView1.CustomRowCellEditForEditing += gridView1_CustomRowCellEditForEditing;
            gridView1.ShownEditor += gridView1_ShownEditor;

            gridView1.SelectionChanged += gridView1_SelectionChanged;

            // The formatter renders the stored enum value as display text, both in the cell and in
            // the combo box.
            colFieldName.ColumnEdit = GetFieldsComboBox();
            colFieldName.DisplayFormat.FormatType = FormatType.Custom;
            colFieldName.DisplayFormat.Format = new OutlookItemFieldNameCustomFormatter();

            colComparisonType.ColumnEdit = GetComparisonCombobox();
            colComparisonType.DisplayFormat.FormatType = FormatType.Custom;
            colComparisonType.DisplayFormat.Format = new ComparisonTypeCustomFormatter();

            colFieldValue.ColumnEdit = GetFieldValueEditor();

            Disposed += TagAutoAssignmentPage_Disposed;
		}

        /// <summary>
        /// Disposes the cache together with the page, so whoever assigns the cache gives up
        /// ownership of it.
        /// </summary>
        void TagAutoAssignmentPage_Disposed(object sender, EventArgs e)
        {
            if (OutlookItemPropertiesCache != null)
            {
                OutlookItemPropertiesCache.Dispose();
            }
        }

        /// <summary>
        /// The subject tip appears only when exactly one row is selected and its field is Subject;
        /// an empty or multi-row selection hides it.
        /// </summary>
        void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            int[] selectedRows = gridView1.GetSelectedRows();
            if (selectedRows.Length == 1)
            {
                // The cast assumes every grid row is a TagAutoAssignment.
                TagAutoAssignment autoAssignment = (TagAutoAssignment) gridView1.GetRow(selectedRows[0]);

                if (autoAssignment.FieldName == OutlookItemFieldName.Subject)
                {
                    labelSubjectFieldTip.Visible = true;
                }
                else
                {
                    labelSubjectFieldTip.Visible = false;
                }
            }
            else
            {
                labelSubjectFieldTip.Visible = false;
            }
        }

        /// <summary>
        /// Offers a fixed list of seven fields, each wrapped so the formatter can show a readable
        /// name. With the text editor disabled, the user can only pick an entry from the list.
        /// </summary>
        private RepositoryItemComboBox GetFieldsComboBox()
        {
            RepositoryItemComboBox comboBox = new RepositoryItemComboBox();

            comboBox.DisplayFormat.FormatType = FormatType.Custom;
            comboBox.DisplayFormat.Format = new OutlookItemFieldNameCustomFormatter();

            comboBox.Items.Add(new OutlookItemFieldNameWrapper(OutlookItemFieldName.FromDisplayName));
            comboBox.Items.Add(new OutlookItemFieldNameWrapper(OutlookItemFieldName.From));
            comboBox.Items.Add(new OutlookItemFieldNameWrapper(OutlookItemFieldName.To));
            comboBox.Items.Add(new OutlookItemFieldNameWrapper(OutlookItemFieldName.CC));
            comboBox.Items.Add(new OutlookItemFieldNameWrapper(OutlookItemFieldName.Subject));
            comboBox.Items.Add(new OutlookItemFieldNameWrapper(OutlookItemFieldName.Body));
            comboBox.Items.Add(new OutlookItemFieldNameWrapper(OutlookItemFieldName.Importance));
			
			comboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
			comboBox.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;

            comboBox.SelectedValueChanged += FieldNameComboBox_SelectedValueChanged;
            comboBox.Click += gridEditor_Click;

            return comboBox;
        }

        void gridEditor_Click(object sender, EventArgs e)
        {
            gridView1.SelectRow(gridView1.FocusedRowHandle);
        }

        /// <summary>
        /// The repository item raises this event with the in-cell ComboBoxEdit as sender; any other
        /// sender is ignored.
        /// </summary>
        void FieldNameComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBoxEdit comboBox = sender as ComboBoxEdit;
            if (comboBox == null)
            {
                return;
            }

            // Items are always OutlookItemFieldNameWrapper instances, which makes this cast hold.
            OutlookItemFieldNameWrapper wrapper = (OutlookItemFieldNameWrapper)comboBox.SelectedItem;

            if (wrapper.Value == OutlookItemFieldName.Subject)
            {
                labelSubjectFieldTip.Visible = true;
            }
            else
            {
                labelSubjectFieldTip.Visible = false;
            }

            LoadCachedFieldValueIfNeeded(wrapper.Value);
        }

        /// <summary>
        /// Example: on a new row with an empty value, picking From clears the flag and fills the
        /// value from the cache's From value. If the user then types and switches to To, the flag
        /// is true and the typed text stays. Body always empties the value instead of copying it.
        /// When the cache is null, neither the value nor the FieldName is set here.
        /// </summary>
        private void LoadCachedFieldValueIfNeeded(OutlookItemFieldName selectedFieldName)
        {
            int focusedRowHandle = gridView1.FocusedRowHandle;
            TagAutoAssignment autoAssignment = (TagAutoAssignment) gridView1.GetRow(focusedRowHandle);

            // Clearing the value text turns prefill back on for the next field change.
            if (String.IsNullOrEmpty(autoAssignment.FieldValue))
            {
                // The Dirty Bit is now off.
                fieldValueTypedInto = false;
            }

            if (!fieldValueTypedInto && OutlookItemPropertiesCache != null)
            {
                if (selectedFieldName == OutlookItemFieldName.Body)
                {
                    autoAssignment.FieldValue = string.Empty;    
                }
                else
                {
                    autoAssignment.FieldValue = OutlookItemPropertiesCache.GetFieldValue(selectedFieldName);    
                }

                // FieldName is written directly before RefreshRow, so the refreshed row shows the
                // new field together with its new value.
                autoAssignment.FieldName = selectedFieldName;
                gridView1.RefreshRow(focusedRowHandle);
            }
        }

        /// <summary>
        /// Offers four comparisons in a fixed order, each wrapped so the formatter can display it.
        /// </summary>
        private RepositoryItemComboBox GetComparisonCombobox()
        {
            RepositoryItemComboBox comboBox = new RepositoryItemComboBox();

            comboBox.DisplayFormat.FormatType = FormatType.Custom;
            comboBox.DisplayFormat.Format = new ComparisonTypeCustomFormatter();

            comboBox.Items.Add(new ComparisonTypeWrapper(ComparisonType.Is));
            comboBox.Items.Add(new ComparisonTypeWrapper(ComparisonType.Has));
            comboBox.Items.Add(new ComparisonTypeWrapper(ComparisonType.StartsWith));
            comboBox.Items.Add(new ComparisonTypeWrapper(ComparisonType.DoesNotHave));

			comboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
			comboBox.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;

            comboBox.Click += gridEditor_Click;

            return comboBox;
        }

        private RepositoryItemComboBox GetImportancePossibleValuesEditor()
        {
            if (importanceValuesCombobox == null)
            {
                importanceValuesCombobox = new RepositoryItemComboBox();

                importanceValuesCombobox.Items.Add(MessageImportance.High);
                importanceValuesCombobox.Items.Add(MessageImportance.Normal);
                importanceValuesCombobox.Items.Add(MessageImportance.Low);

				importanceValuesCombobox.TextEditStyle = TextEditStyles.DisableTextEditor;
				importanceValuesCombobox.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.SingleClick;

                importanceValuesCombobox.Click += gridEditor_Click;
            }

            return importanceValuesCombobox;
        }

        private RepositoryItemTextEdit GetFieldValueEditor()
        {
            RepositoryItemTextEdit textEdit = new RepositoryItemTextEdit();
            // Any key press marks the value as typed into, even one that does not change the text.
            textEdit.KeyDown += editor_KeyDown;
            textEdit.Click += gridEditor_Click;
            return textEdit;
        }

        void editor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The Dirty Bit is now on.
            fieldValueTypedInto = true;
        }

        /// <summary>
        /// When the tag selector opens, it is seeded with the row's AssignTags, so editing starts
        /// from the stored tags.
        /// </summary>
        void gridView1_ShownEditor(object sender, EventArgs e)
        {
            log.Info("gridView1_ShownEditor");

            int rowHandle = gridView1.FocusedRowHandle;

            if (gridView1.ActiveEditor is TagSelectorForGrid)
            {
                TagAutoAssignment autoAssignment = (TagAutoAssignment)gridView1.GetRow(rowHandle);
                (gridView1.ActiveEditor as TagSelectorForGrid).LoadTags(autoAssignment.AssignTags);
            }
        }

        /// <summary>
        /// Only the value column of rows whose field is Importance gets the High, Normal and Low
        /// combo; every other cell keeps the editors set in the constructor.
        /// </summary>
        void gridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            log.Info("gridView1_CustomRowCellEditForEditing");

            if (e.Column == colFieldValue)
            {
                TagAutoAssignment autoAssignment = (TagAutoAssignment)gridView1.GetRow(e.RowHandle);
                if (autoAssignment.FieldName == OutlookItemFieldName.Importance)
                {
                    e.RepositoryItem = GetImportancePossibleValuesEditor();
                }
            }
        }

        /// <summary>
        /// The guard skips the write when no data row is focused.
        /// </summary>
        void tagSelector_LostFocus(object sender, TagsChangedEventArgs e)
        {
            log.Info("tagSelector_LostFocus");

            int rowHandle = gridView1.FocusedRowHandle;
            TagAutoAssignment autoAssignment = (TagAutoAssignment)gridView1.GetRow(rowHandle);

            if (autoAssignment != null)
            {
                autoAssignment.AssignTags = e.RecognizedTags;
            }
        }

        /// <summary>
        /// AddNewRow focuses the new row, which lets its handle be read back right away and its
        /// bound object filled in. Every new rule gets a fresh Guid and Order 0. The row is then
        /// refocused and selected, and the grid takes focus.
        /// </summary>
        public void CreateNewRow(OutlookItemFieldName field, ComparisonType comparison, string fieldValue, List<Tag> tags)
        {
            log.Info("CreateNewRow");

            gridView1.AddNewRow();
            int rowHandle = gridView1.FocusedRowHandle;
            TagAutoAssignment autoAssignment = (TagAutoAssignment) gridView1.GetRow(rowHandle);
            autoAssignment.Id = Guid.NewGuid();
            autoAssignment.FieldName = field;
            autoAssignment.Comparison = comparison;
            autoAssignment.FieldValue = fieldValue;
            autoAssignment.AssignTags = tags;
            autoAssignment.Order = 0;

            gridView1.FocusedRowHandle = rowHandle;
            gridView1.SelectRow(rowHandle);

            gridAutoAssignedTags.Focus();
        }

        private void CreateNewRow()
        {
            // Default rule: From, Is, an empty value and no tags.
            CreateNewRow(OutlookItemFieldName.From, ComparisonType.Is, "", new List<Tag>());
        }

        private void button_Add_Click(object sender, EventArgs e)
        {
            CreateNewRow();
        }

        private void button_Remove_Click(object sender, EventArgs e)
        {
            // Force the current row to be encoded so it doesn't encode as the last row we were on,
            // AFTER it deletes the row we've selected.
            gridView1.UpdateCurrentRow();

            DeleteSelectedRows();

            // Reloads the view from the data source after the deletions.
            gridView1.RefreshData();
        }

        private void DeleteSelectedRows()
        {
            int[] selectedRows = gridView1.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
            {
                return;
            }

            // Because we're going to delete these rows, if we delete them in order, our indexes
            // will be off for the rows we'll ultimately delete.  To fix this, we first get
            // the list of rows that are selected, convert the array to a List of ints and
            // sort them, then run through this list of ints in order - which will be the list
            // of rows selected, but just sorted.  We then walk through the sorted list BACKWARDS,
            // and delete those rows.  This maintains our ability to just delete the row in the
            // grid by the RowHandle it reports for the row.  (Which is normally a pain in
            // the butt to do otherwise.) ;-)
            List<int> sortedRowSelectionList = new List<int>(selectedRows);
            sortedRowSelectionList.Sort();
            // Read before anything is deleted. Example: selected handles 4, 1 and 3 sort to 1, 3,
            // 4 and are deleted as 4, 3, 1; at each step only rows above the current handle have
            // moved, so handles 3 and 1 still point at their original rows.
            int lastSelectedRowHandle = sortedRowSelectionList[sortedRowSelectionList.Count - 1];
            int lastSelectedRow = gridView1.GetDataSourceRowIndex(lastSelectedRowHandle);

            // BeginUpdate and EndUpdate wrap the deletions and the reselection so the grid redraws
            // once.
            gridView1.BeginUpdate();
            for (int index = sortedRowSelectionList.Count - 1; index >= 0; index--)
            {
                gridView1.DeleteRow(sortedRowSelectionList[index]);
            }

            // If the last selected row was not the "New Row", select the row that is now
            // where that row was.  Otherwise, we should deselect the "New Row", meaning the
            // current row will become the last row in the list.
            if (lastSelectedRow < gridView1.RowCount - 1)
            {
                gridView1.SelectRow(lastSelectedRow);
            }
            else
            {
                gridView1.MoveLast();
            }
            gridView1.EndUpdate();
        }

        private void runNowButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The rule comes from the first entry in GetSelectedRows.
            int[] selectedRows = gridView1.GetSelectedRows();

            TagAutoAssignment autoAssignment = (TagAutoAssignment) gridView1.GetRow(selectedRows[0]);

            // A rule with no tags returns without opening anything.
            if (autoAssignment.AssignTags.Count == 0)
            {
                return;
            }

            TagAutoAssignmentRunNowForm f = new TagAutoAssignmentRunNowForm(autoAssignment);
            // The page's parent form owns the dialog, which opens modally with ShowDialog.
            f.Owner = ParentForm;
            f.ShowDialog();
        }

        #endregion
	}
}
