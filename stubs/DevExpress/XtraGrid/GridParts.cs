// Stand-in for the parts of DevExpress.XtraGrid (with .Columns, .Views.Base, .Views.Grid,
// .Views.Grid.ViewInfo, .Drawing) around the grid view itself: columns, options, appearances,
// sort and summary settings, hit information, custom-draw and editing event arguments.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : NotifyingCollection<BaseView>
    {
    }

    public class GridGroupSummaryItem
    {
        /// <summary>
        /// Only the summary type and field name are kept here; showInColumn and displayFormat are
        /// dropped, while the DevExpress item stores them as its ShowInGroupColumnFooter column and
        /// DisplayFormat.
        /// </summary>
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInColumn, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
        }

        internal SummaryItemType SummaryType { get; private set; }
        internal string FieldName { get; private set; }
    }

    public class GridGroupSummaryItemCollection : Collection<GridGroupSummaryItem>
    {
    }

    /// <summary>Orders groups by a summary of their rows.</summary>
    public class GroupSummarySortInfoCollection
    {
        private readonly List<Tuple<GridGroupSummaryItem, ColumnSortOrder, GridColumn>> items = new List<Tuple<GridGroupSummaryItem, ColumnSortOrder, GridColumn>>();

        /// <summary>
        /// In this stub, adding only records the entry and nothing orders the groups by it, unlike
        /// DevExpress, where these entries sort the group rows by their summary values.
        /// </summary>
        public void Add(GridGroupSummaryItem item, ColumnSortOrder sortOrder, GridColumn groupColumn)
        {
            items.Add(Tuple.Create(item, sortOrder, groupColumn));
        }

        public void Clear()
        {
            items.Clear();
        }
    }

    public class OptionsLayoutGrid
    {
        public string LayoutVersion { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public OptionsColumn()
        {
            // Only AllowEdit starts true in this stub; DevExpress also starts
            // ShowInCustomizationForm and AllowIncrementalSearch as true, so those read false here
            // until they are set.
            AllowEdit = true;
        }

        public bool AllowEdit { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public DefaultBoolean AllowMerge { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; }
        /// <summary>
        /// AllowFilter starts false in this stub, while DevExpress starts it true, so column
        /// filtering is off here unless it is turned on.
        /// </summary>
        public bool AllowFilter { get; set; }
    }

    public class GridColumn
    {
        private readonly FormatInfo displayFormat = new FormatInfo();
        private readonly OptionsColumn optionsColumn = new OptionsColumn();
        private readonly OptionsColumnFilter optionsFilter = new OptionsColumnFilter();
        private bool visible;

        public GridColumn()
        {
            VisibleIndex = -1;
            ImageIndex = -1;
        }

        internal GridView View { get; set; }

        public string Caption { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get { return displayFormat; } }
        public string FieldName { get; set; }
        public StringAlignment ImageAlignment { get; set; }
        public int ImageIndex { get; set; }
        public int MaxWidth { get; set; }
        public int MinWidth { get; set; }
        public string Name { get; set; }
        public OptionsColumn OptionsColumn { get { return optionsColumn; } }
        public OptionsColumnFilter OptionsFilter { get { return optionsFilter; } }
        public string ToolTip { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; }

        /// <summary>Showing or hiding a column lays the grid out again.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                // Visible and VisibleIndex stay independent in this stub. In DevExpress, showing a
                // column gives it a VisibleIndex, hiding it sets VisibleIndex to -1, and setting
                // VisibleIndex shows or hides the column.
                visible = value;
                if (View != null)
                {
                    View.LayoutColumns();
                }
            }
        }

        public int SortIndex
        {
            get { return View == null ? -1 : View.SortInfo.IndexOfColumn(this); }
        }

        public ColumnSortOrder SortOrder
        {
            get { return SortIndex < 0 ? ColumnSortOrder.None : View.SortInfo[SortIndex].SortOrder; }
        }
    }

    public class GridColumnCollection : NotifyingCollection<GridColumn>
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        /// <summary>The column showing a field, or null.</summary>
        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = view;
            base.InsertItem(index, item);
        }
    }

    public class GridColumnReadOnlyCollection : ReadOnlyCollection<GridColumn>
    {
        internal GridColumnReadOnlyCollection(IList<GridColumn> columns) : base(columns)
        {
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        internal GridColumn Column { get; private set; }
        internal ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>The sort columns of a view; the first GroupCount of them group the rows.</summary>
    public class GridColumnSortInfoCollection : NotifyingCollection<GridColumnSortInfo>
    {
        internal int GroupCount { get; set; }

        public void ClearAndAddRange(GridColumnSortInfo[] sorts, int groupCount)
        {
            BeginUpdate();
            Clear();
            GroupCount = groupCount;
            AddRange(sorts);
            EndUpdate();
        }

        internal int IndexOfColumn(GridColumn column)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Column == column)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    public class GridElementsPainter
    {
        private readonly ObjectPainter openCloseButton = new OpenCloseButtonPainter();

        public ObjectPainter OpenCloseButton { get { return openCloseButton; } }
    }

    public class GridGroupRowPainter : ObjectPainter
    {
        private readonly GridElementsPainter elementsPainter = new GridElementsPainter();

        public GridElementsPainter ElementsPainter { get { return elementsPainter; } }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        internal GridHitInfo(bool inRow, int rowHandle)
        {
            InRow = inRow;
            RowHandle = rowHandle;
        }

        public bool InRow { get; private set; }
        public int RowHandle { get; private set; }
    }

    public class GridGroupRowInfo
    {
        internal GridGroupRowInfo(Graphics graphics, Rectangle bounds, Rectangle buttonBounds, bool expanded, int rowHandle)
        {
            Graphics = graphics;
            Bounds = bounds;
            ButtonBounds = buttonBounds;
            GroupExpanded = expanded;
            RowHandle = rowHandle;
            AppearanceGroupButton = new AppearanceObject();
        }

        public AppearanceObject AppearanceGroupButton { get; private set; }
        public Rectangle Bounds { get; private set; }
        public Rectangle ButtonBounds { get; private set; }
        public Graphics Graphics { get; private set; }
        public bool GroupExpanded { get; private set; }
        public int RowHandle { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        internal RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, GridColumn column, int rowHandle)
        {
            Graphics = graphics;
            Bounds = bounds;
            Column = column;
            RowHandle = rowHandle;
        }

        public Rectangle Bounds { get; private set; }
        public GridColumn Column { get; private set; }
        public Graphics Graphics { get; private set; }
        public bool Handled { get; set; }
        public int RowHandle { get; private set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        internal RowObjectCustomDrawEventArgs(GraphicsCache cache, object info, ObjectPainter painter)
        {
            Cache = cache;
            Info = info;
            Painter = painter;
        }

        public GraphicsCache Cache { get; private set; }
        public bool Handled { get; set; }
        public object Info { get; private set; }
        public ObjectPainter Painter { get; private set; }
    }

    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { Default, None }

    public class GridOptionsBehavior
    {
        public GridOptionsBehavior()
        {
            Editable = true;
        }

        public bool AllowIncrementalSearch { get; set; }
        public bool Editable { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool UseNewCustomFilterDialog { get; set; }
    }

    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
        public bool UseTabKey { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool MultiSelect { get; set; }
    }

    /// <summary>How the rows show; a change lays the grid out again.</summary>
    public class GridOptionsView
    {
        private bool columnAutoWidth = true;
        private bool showGroupPanel = true;
        private bool showHorzLines = true;
        private bool showIndicator = true;
        private bool showPreview;

        internal event EventHandler Changed;

        public bool AutoCalcPreviewLineCount { get; set; }
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; Raise(); } }
        public bool ShowGroupPanel { get { return showGroupPanel; } set { showGroupPanel = value; Raise(); } }
        public bool ShowHorzLines { get { return showHorzLines; } set { showHorzLines = value; Raise(); } }
        public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; Raise(); } }
        public bool ShowPreview { get { return showPreview; } set { showPreview = value; Raise(); } }

        private void Raise()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    public class GridViewAppearances
    {
        private readonly AppearanceObject preview = new AppearanceObject();
        private readonly AppearanceObject row = new AppearanceObject();

        public AppearanceObject Preview { get { return preview; } }
        public AppearanceObject Row { get { return row; } }
    }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        internal CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
        public int RowHandle { get; private set; }
    }

    public class RowAllowEventArgs : EventArgs
    {
        internal RowAllowEventArgs()
        {
        }
    }

    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
}
