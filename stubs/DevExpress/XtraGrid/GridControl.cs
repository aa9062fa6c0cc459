// Stand-in for DevExpress.XtraGrid.GridControl and its views (DevExpress.XtraGrid.Views.Base
// BaseView/ColumnView, DevExpress.XtraGrid.Views.Grid.GridView): a WinForms DataGridView bound to
// the DataSource list with one column per visible GridColumn. Row handles are the rows' indexes in
// the list; cells are edited through their columns' repository items.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// The control only holds the DataSource and the main view. Setting the view's GridControl, or
    /// the grid's MainView, hooks the DataGridView's events and calls Bind. Bind rebuilds one grid
    /// column per visible GridColumn and binds the list again, and it waits for EndInit while the
    /// view is initializing. Row handles index the bound list directly, so reads and deletes act on
    /// the list. Opening a cell cancels the grid's own editor and, on the next message, lays the
    /// repository item's editor over the cell.
    /// </summary>
    public class GridControl : DataGridView
    {
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly ViewRepositoryCollection viewCollection = new ViewRepositoryCollection();
        private object dataSource;
        private BaseView mainView;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            BackgroundColor = SystemColors.Window;
        }

        /// <summary>The rows: a list (or list source), shown by the main view.</summary>
        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (mainView != null)
                {
                    mainView.Bind();
                }
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                var view = value as GridView;
                if (view != null)
                {
                    view.GridControl = this;
                }
            }
        }

        public BaseView DefaultView { get { return mainView; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public bool ShowOnlyPredefinedDetails { get; set; }
        public ViewRepositoryCollection ViewCollection { get { return viewCollection; } }

        internal IList List
        {
            get { return dataSource is IListSource ? ((IListSource)dataSource).GetList() : dataSource as IList; }
        }

        internal void BindList(IList list)
        {
            base.DataSource = list;
        }

        /// <summary>A grid disposed of lets go of its list, which may live on (Mono's grid would go on following it).</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                base.DataSource = null;
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        internal bool Initializing { get; private set; }

        public abstract int RowCount { get; }

        /// <summary>Writes the columns' layout (visibility, order, width) as XML.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            SaveLayout().Save(stream);
        }

        /// <summary>Takes back a layout written by SaveLayoutToStream; other content leaves the layout as it is.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            try
            {
                RestoreLayout(XElement.Load(stream));
            }
            catch (XmlException)
            {
                // Not a layout this view wrote.
            }
        }

        internal abstract XElement SaveLayout();

        internal abstract void RestoreLayout(XElement layout);

        internal abstract void Bind();

        void ISupportInitialize.BeginInit()
        {
            Initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            Initializing = false;
            Bind();
        }
    }

    public abstract class ColumnView : BaseView
    {
        public abstract int SelectedRowsCount { get; }

        public abstract object GetRow(int rowHandle);

        public abstract int[] GetSelectedRows();

        public abstract void DeleteSelectedRows();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : ColumnView
    {
        private readonly GridColumnCollection columns;
        private readonly GridColumnSortInfoCollection sortInfo = new GridColumnSortInfoCollection();
        private readonly GridGroupSummaryItemCollection groupSummary = new GridGroupSummaryItemCollection();
        private readonly GroupSummarySortInfoCollection groupSummarySortInfo = new GroupSummarySortInfoCollection();
        private readonly GridViewAppearances appearance = new GridViewAppearances();
        private readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
        private readonly GridOptionsFilter optionsFilter = new GridOptionsFilter();
        private readonly OptionsLayoutGrid optionsLayout = new OptionsLayoutGrid();
        private readonly GridOptionsNavigation optionsNavigation = new GridOptionsNavigation();
        private readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
        private readonly GridOptionsView optionsView = new GridOptionsView();
        private GridControl grid;
        private InPlaceEditor editor;

        public GridView()
        {
            columns = new GridColumnCollection(this);
            // A change to SortInfo only raises StartSorting. The rows keep the list's order and
            // the grid's columns cannot be sorted, whereas DevExpress would sort the rows.
            sortInfo.Changed += (s, e) =>
            {
                if (StartSorting != null)
                {
                    StartSorting(this, EventArgs.Empty);
                }
            };
            optionsView.Changed += (s, e) => ApplyOptions();
            ActiveFilterString = string.Empty;
            PreviewLineCount = 1;
        }

        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event EventHandler<CustomRowCellEditEventArgs> CustomRowCellEditForEditing;
        public event RowAllowEventHandler GroupRowExpanding;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseUp;
        public event SelectionChangedEventHandler SelectionChanged;
        public event EventHandler ShownEditor;
        public event EventHandler StartSorting;

        public GridColumnCollection Columns { get { return columns; } }
        public GridColumnSortInfoCollection SortInfo { get { return sortInfo; } }
        public GridGroupSummaryItemCollection GroupSummary { get { return groupSummary; } }
        public GroupSummarySortInfoCollection GroupSummarySortInfo { get { return groupSummarySortInfo; } }
        public GridViewAppearances Appearance { get { return appearance; } }
        public GridOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
        public GridOptionsFilter OptionsFilter { get { return optionsFilter; } }
        public OptionsLayoutGrid OptionsLayout { get { return optionsLayout; } }
        public GridOptionsNavigation OptionsNavigation { get { return optionsNavigation; } }
        public GridOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public GridOptionsView OptionsView { get { return optionsView; } }
        /// <summary>
        /// The filter string is only stored and never applied, so every list row is shown, while
        /// DevExpress shows only the rows that match it.
        /// </summary>
        public string ActiveFilterString { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ImageCollection Images { get; set; }
        public string Name { get; set; }
        public string PreviewFieldName { get; set; }
        public int PreviewLineCount { get; set; }

        public Control ActiveEditor
        {
            get { return editor != null ? editor.Editor : null; }
        }

        /// <summary>The columns the first sort entries group by (the rows are shown ungrouped).</summary>
        public GridColumnReadOnlyCollection GroupedColumns
        {
            get { return new GridColumnReadOnlyCollection(sortInfo.Take(sortInfo.GroupCount).Select(s => s.Column).ToList()); }
        }

        public GridControl GridControl
        {
            get { return grid; }
            set
            {
                if (grid == value || value == null)
                {
                    grid = value;
                    return;
                }
                grid = value;
                grid.KeyDown += (s, e) =>
                {
                    if (KeyDown != null)
                    {
                        KeyDown(this, e);
                    }
                };
                grid.MouseUp += (s, e) =>
                {
                    if (MouseUp != null)
                    {
                        MouseUp(this, e);
                    }
                };
                grid.SelectionChanged += (s, e) =>
                {
                    if (SelectionChanged != null)
                    {
                        SelectionChanged(this, new SelectionChangedEventArgs());
                    }
                };
                grid.CellPainting += GridCellPainting;
                grid.RowPostPaint += GridRowPostPaint;
                grid.CellFormatting += GridCellFormatting;
                grid.CellBeginEdit += GridCellBeginEdit;
                grid.CellClick += GridCellClick;
                if (grid.MainView != this)
                {
                    grid.MainView = this;
                }
                Bind();
            }
        }

        public override int RowCount
        {
            get { return List != null ? List.Count : 0; }
        }

        public override int SelectedRowsCount
        {
            get { return grid != null ? grid.SelectedRows.Count : 0; }
        }

        /// <summary>The focused row, or -1.</summary>
        public int FocusedRowHandle
        {
            // With no focused row this gives -1, whereas DevExpress gives
            // GridControl.InvalidRowHandle, and in DevExpress negative handles such as -1 belong
            // to group rows.
            get { return grid != null && grid.CurrentCell != null ? grid.CurrentCell.RowIndex : -1; }
            set
            {
                if (grid != null && value >= 0 && value < grid.Rows.Count)
                {
                    DataGridViewCell cell = grid.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                    if (cell != null)
                    {
                        grid.CurrentCell = cell;
                    }
                }
            }
        }

        private IList List
        {
            get { return grid != null ? grid.List : null; }
        }

        public override object GetRow(int rowHandle)
        {
            IList list = List;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        public override int[] GetSelectedRows()
        {
            return grid == null ? new int[0] : grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// Handles and list indexes are always the same here, because the rows are never sorted,
        /// grouped or filtered. In DevExpress they differ as soon as any of these applies.
        /// </summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            return rowHandle;
        }

        public void SelectRow(int rowHandle)
        {
            if (grid != null && rowHandle >= 0 && rowHandle < grid.Rows.Count)
            {
                grid.Rows[rowHandle].Selected = true;
            }
        }

        public void MoveFirst()
        {
            FocusedRowHandle = 0;
        }

        public void MoveLast()
        {
            FocusedRowHandle = RowCount - 1;
        }

        public void DeleteRow(int rowHandle)
        {
            IList list = List;
            if (list != null && rowHandle >= 0 && rowHandle < list.Count)
            {
                list.RemoveAt(rowHandle);
            }
        }

        public override void DeleteSelectedRows()
        {
            foreach (int rowHandle in GetSelectedRows().Reverse())
            {
                DeleteRow(rowHandle);
            }
        }

        /// <summary>Adds a new record to the list (focused where AutoFocusNewRow is set).</summary>
        public void AddNewRow()
        {
            IList list = List;
            if (list == null)
            {
                return;
            }
            var bindingList = list as IBindingList;
            if (bindingList != null && bindingList.AllowNew)
            {
                bindingList.AddNew();
                var cancelAddNew = list as ICancelAddNew;
                if (cancelAddNew != null)
                {
                    cancelAddNew.EndNew(list.Count - 1);
                }
            }
            else
            {
                list.Add(Activator.CreateInstance(ListBindingHelper.GetListItemType(list)));
            }
            if (optionsNavigation.AutoFocusNewRow)
            {
                FocusedRowHandle = list.Count - 1;
            }
        }

        /// <summary>
        /// This is always false because this view shows no group rows, while DevExpress gives group
        /// rows negative handles and returns true for them.
        /// </summary>
        public bool IsGroupRow(int rowHandle)
        {
            return false;
        }

        /// <summary>
        /// With no group rows, no row has children, so this gives 0 where DevExpress counts the
        /// rows of a group.
        /// </summary>
        public int GetChildRowCount(int rowHandle)
        {
            return 0;
        }

        /// <summary>
        /// This always gives -1 for the same reason, where DevExpress gives the handle of a group's
        /// child row.
        /// </summary>
        public int GetChildRowHandle(int rowHandle, int childIndex)
        {
            return -1;
        }

        public void ClearGrouping()
        {
            sortInfo.GroupCount = 0;
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            if (grid == null)
            {
                return new GridHitInfo(false, -1);
            }
            DataGridView.HitTestInfo hit = grid.HitTest(point.X, point.Y);
            bool inRow = hit.RowIndex >= 0 && (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader);
            return new GridHitInfo(inRow, inRow ? hit.RowIndex : -1);
        }

        public void BeginUpdate()
        {
            if (grid != null)
            {
                grid.SuspendLayout();
            }
        }

        public void EndUpdate()
        {
            if (grid != null)
            {
                grid.ResumeLayout();
                grid.Invalidate();
            }
        }

        /// <summary>Reads all rows again from the list, keeping the focused row.</summary>
        public void RefreshData()
        {
            if (grid == null)
            {
                return;
            }
            int focusedRow = FocusedRowHandle;
            var manager = grid.BindingContext != null && List != null ? grid.BindingContext[List] as CurrencyManager : null;
            if (manager != null)
            {
                manager.Refresh();
            }
            else
            {
                Bind();
            }
            FocusedRowHandle = focusedRow;
        }

        /// <summary>
        /// Every row is read again, not only the one row that DevExpress refreshes.
        /// </summary>
        public void RefreshRow(int rowHandle)
        {
            RefreshData();
        }

        /// <summary>Posts the value being edited.</summary>
        public void UpdateCurrentRow()
        {
            if (editor != null)
            {
                editor.Close(true);
            }
            if (grid != null)
            {
                grid.EndEdit();
            }
        }

        /// <summary>Shows the list in the grid: its visible columns in order, with the view's options.</summary>
        internal override void Bind()
        {
            if (grid == null || Initializing)
            {
                return;
            }
            if (editor != null)
            {
                editor.Close(false);
            }
            grid.BindList(null);
            grid.Columns.Clear();
            foreach (GridColumn column in columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                grid.Columns.Add(CreateGridColumn(column));
            }
            ApplyOptions();
            grid.BindList(List);
        }

        internal void LayoutColumns()
        {
            Bind();
        }

        private static DataGridViewColumn CreateGridColumn(GridColumn column)
        {
            EditorButton button = HiddenTextButton(column);
            DataGridViewColumn gridColumn = button == null ? new DataGridViewTextBoxColumn()
                : button.Image != null ? (DataGridViewColumn)new DataGridViewImageColumn { Image = button.Image }
                : new DataGridViewButtonColumn { Text = "\u2026", UseColumnTextForButtonValue = true };
            gridColumn.DataPropertyName = button == null ? column.FieldName ?? string.Empty : string.Empty;
            gridColumn.HeaderText = column.Caption ?? column.FieldName ?? string.Empty;
            gridColumn.Name = column.Name;
            gridColumn.Tag = column;
            gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
            gridColumn.Width = Math.Max(gridColumn.MinimumWidth, column.Width > 0 ? column.Width : 75);
            gridColumn.Resizable = column.OptionsColumn.FixedWidth ? DataGridViewTriState.False : DataGridViewTriState.True;
            gridColumn.ReadOnly = !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
            gridColumn.ToolTipText = column.ToolTip ?? string.Empty;
            gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            return gridColumn;
        }

        /// <summary>The button of a column edited by a button editor without text: the cell is that button.</summary>
        private static EditorButton HiddenTextButton(GridColumn column)
        {
            var buttonItem = column.ColumnEdit as RepositoryItemButtonEdit;
            return buttonItem != null && buttonItem.TextEditStyle == TextEditStyles.HideTextEditor ? buttonItem.Buttons.FirstOrDefault() : null;
        }

        private void ApplyOptions()
        {
            if (grid == null)
            {
                return;
            }
            grid.ReadOnly = !optionsBehavior.Editable;
            grid.MultiSelect = optionsSelection.MultiSelect;
            grid.RowHeadersVisible = optionsView.ShowIndicator;
            grid.AutoSizeColumnsMode = optionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            grid.CellBorderStyle = optionsView.ShowHorzLines ? DataGridViewCellBorderStyle.SingleHorizontal : DataGridViewCellBorderStyle.None;
            grid.BorderStyle = BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            AppearanceObject row = appearance.Row;
            DataGridViewCellStyle style = grid.DefaultCellStyle;
            if (!row.BackColor.IsEmpty)
            {
                style.BackColor = row.BackColor;
            }
            if (!row.ForeColor.IsEmpty)
            {
                style.ForeColor = row.ForeColor;
            }
            if (row.Font != null)
            {
                style.Font = row.Font;
            }
            // With a preview the cell text keeps to the first line and the preview fills the rest.
            int previewLines = ShowsPreview ? Math.Max(1, PreviewLineCount) : 0;
            style.Alignment = previewLines > 0 ? DataGridViewContentAlignment.TopLeft : DataGridViewContentAlignment.MiddleLeft;
            int height = grid.Font.Height + 7 + previewLines * (grid.Font.Height + 2);
            grid.RowTemplate.Height = height;
            foreach (DataGridViewRow gridRow in grid.Rows)
            {
                gridRow.Height = height;
            }
        }

        private bool ShowsPreview
        {
            get { return optionsView.ShowPreview && !string.IsNullOrEmpty(PreviewFieldName); }
        }

        private PropertyDescriptor Field(string fieldName)
        {
            IList list = List;
            return list == null || fieldName == null ? null : ListBindingHelper.GetListItemProperties(list).Find(fieldName, true);
        }

        private static GridColumn ColumnOf(DataGridView grid, int columnIndex)
        {
            return columnIndex >= 0 && columnIndex < grid.Columns.Count ? grid.Columns[columnIndex].Tag as GridColumn : null;
        }

        /// <summary>Header images from Images; data cells through CustomDrawCell handlers, which may draw the content themselves.</summary>
        private void GridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            GridColumn column = ColumnOf(grid, e.ColumnIndex);
            if (column == null)
            {
                return;
            }
            if (e.RowIndex < 0)
            {
                Image image = Images != null ? Images[column.ImageIndex] : null;
                if (image != null)
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                    e.Graphics.DrawImage(image, e.CellBounds.X + (e.CellBounds.Width - image.Width) / 2, e.CellBounds.Y + (e.CellBounds.Height - image.Height) / 2);
                    e.Handled = true;
                }
                return;
            }
            if (CustomDrawCell == null)
            {
                return;
            }
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            var args = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, column, e.RowIndex);
            CustomDrawCell(this, args);
            if (!args.Handled)
            {
                e.Paint(e.ClipBounds, DataGridViewPaintParts.ContentForeground);
            }
            e.Handled = true;
        }

        /// <summary>The preview field's text under the row's cells.</summary>
        private void GridRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (!ShowsPreview)
            {
                return;
            }
            PropertyDescriptor field = Field(PreviewFieldName);
            object record = GetRow(e.RowIndex);
            string text = field != null && record != null ? Convert.ToString(field.GetValue(record)) : string.Empty;
            int lineHeight = grid.Font.Height + 7;
            int left = e.RowBounds.Left + (grid.RowHeadersVisible ? grid.RowHeadersWidth : 0) + 4;
            var bounds = new Rectangle(left, e.RowBounds.Top + lineHeight, e.RowBounds.Right - left - 4, e.RowBounds.Height - lineHeight);
            // Mono wraps cell text whatever the WrapMode, so the cells' further lines are covered first; a selected
            // row's preview takes the selection's colours, as its cells do.
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            DataGridViewCellStyle cells = grid.Rows[e.RowIndex].Cells[0].InheritedStyle;
            Color color = selected ? cells.SelectionForeColor : appearance.Preview.ForeColor.IsEmpty ? SystemColors.GrayText : appearance.Preview.ForeColor;
            using (var back = new SolidBrush(selected ? cells.SelectionBackColor : cells.BackColor))
            {
                int top = e.RowBounds.Top + grid.Font.Height + 3;
                e.Graphics.FillRectangle(back, left - 4, top, bounds.Width + 8, e.RowBounds.Bottom - top - 1);
            }
            using (var brush = new SolidBrush(color))
            using (var format = new StringFormat { Trimming = StringTrimming.EllipsisWord })
            {
                e.Graphics.DrawString(text, grid.Font, brush, bounds, format);
            }
        }

        /// <summary>Cell text through the column's display format, or its combo box's.</summary>
        private void GridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = ColumnOf(grid, e.ColumnIndex);
            if (column == null || e.RowIndex < 0 || e.Value == null || !(grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn))
            {
                return;
            }
            var combo = column.ColumnEdit as RepositoryItemComboBox;
            FormatInfo format = column.DisplayFormat.FormatType != FormatType.None || combo == null ? column.DisplayFormat : combo.DisplayFormat;
            if (format.FormatType != FormatType.None)
            {
                e.Value = format.GetDisplayText(e.Value);
                e.FormattingApplied = true;
            }
        }

        /// <summary>A click on a button cell presses the button; a click on an editable cell opens its editor.</summary>
        private void GridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            GridColumn column = ColumnOf(grid, e.ColumnIndex);
            if (column == null || e.RowIndex < 0)
            {
                return;
            }
            EditorButton button = HiddenTextButton(column);
            // The button's click reaches the repository item's handlers with the view as the
            // sender and opens no editor. In DevExpress the sender is the cell's in-place
            // ButtonEdit.
            if (button != null)
            {
                ((RepositoryItemButtonEdit)column.ColumnEdit).RaiseButtonClick(this, new ButtonPressedEventArgs(button));
            }
            else if (!grid.ReadOnly && !grid.Columns[e.ColumnIndex].ReadOnly)
            {
                grid.BeginEdit(true);
            }
        }

        /// <summary>
        /// A cell with a repository item (the column's, or one a CustomRowCellEditForEditing
        /// handler gives) is edited by that item's editor laid over it instead of the grid's own.
        /// </summary>
        private void GridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridColumn column = ColumnOf(grid, e.ColumnIndex);
            if (column == null)
            {
                return;
            }
            var args = new CustomRowCellEditEventArgs(e.RowIndex, column, column.ColumnEdit);
            if (CustomRowCellEditForEditing != null)
            {
                CustomRowCellEditForEditing(this, args);
            }
            RepositoryItem item = args.RepositoryItem;
            if (item == null)
            {
                return;
            }
            e.Cancel = true;
            int rowHandle = e.RowIndex;
            int columnIndex = e.ColumnIndex;
            grid.BeginInvoke((Action)(() => ShowEditor(rowHandle, columnIndex, column, item)));
        }

        private void ShowEditor(int rowHandle, int columnIndex, GridColumn column, RepositoryItem item)
        {
            if (editor != null)
            {
                editor.Close(true);
            }
            object record = GetRow(rowHandle);
            if (record == null || columnIndex >= grid.Columns.Count)
            {
                return;
            }
            PropertyDescriptor field = Field(column.FieldName);
            Rectangle bounds = grid.GetCellDisplayRectangle(columnIndex, rowHandle, false);
            editor = new InPlaceEditor(grid, item, bounds, field != null ? field.GetValue(record) : null,
                value => InPlaceEditor.Store(field, record, value),
                () =>
                {
                    editor = null;
                    grid.InvalidateRow(Math.Min(rowHandle, grid.Rows.Count - 1));
                });
            if (ShownEditor != null)
            {
                ShownEditor(this, EventArgs.Empty);
            }
        }

        internal override XElement SaveLayout()
        {
            return new XElement("GridLayout",
                columns.Select(c => new XElement("Column",
                    new XAttribute("Name", c.Name ?? c.FieldName ?? string.Empty),
                    new XAttribute("Visible", c.Visible),
                    new XAttribute("VisibleIndex", c.VisibleIndex),
                    new XAttribute("Width", c.Width))));
        }

        internal override void RestoreLayout(XElement layout)
        {
            if (layout.Name != "GridLayout")
            {
                return;
            }
            foreach (XElement element in layout.Elements("Column"))
            {
                string name = (string)element.Attribute("Name");
                GridColumn column = columns.FirstOrDefault(c => (c.Name ?? c.FieldName) == name);
                if (column != null)
                {
                    column.VisibleIndex = (int)element.Attribute("VisibleIndex");
                    column.Width = (int)element.Attribute("Width");
                    column.Visible = (bool)element.Attribute("Visible");
                }
            }
        }
    }
}
