// Stand-in for DevExpress.XtraTreeList.TreeList: a data-bound tree shown in a WinForms TreeView.
// The records of DataSource become nodes under the record their ParentFieldName value names (by
// KeyFieldName); each time the nodes are shown the filter, display-value, state/select-image and
// custom-draw events are raised for them, and CompareNodeValues orders siblings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeList : TreeView, ISupportInitialize
    {
        private readonly TreeListNodes roots = new TreeListNodes();
        private readonly TreeListColumnCollection columns = new TreeListColumnCollection();
        private readonly TreeListAppearanceCollection appearance = new TreeListAppearanceCollection();
        private readonly TreeListOptionsBehavior optionsBehavior = new TreeListOptionsBehavior();
        private readonly TreeListOptionsSelection optionsSelection = new TreeListOptionsSelection();
        private readonly TreeListOptionsView optionsView = new TreeListOptionsView();
        private readonly TreeListMultiSelection selection = new TreeListMultiSelection();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly RepositoryItemTextEdit defaultEditItem = new RepositoryItemTextEdit();
        private Dictionary<object, TreeListNode> nodesByKey = new Dictionary<object, TreeListNode>();
        private PropertyDescriptorCollection fields;
        private object dataSource;
        private string keyFieldName = string.Empty;
        private string parentFieldName = string.Empty;
        private TreeListNode focused;
        private BorderStyles borderStyle;
        private LineStyle treeLineStyle;
        private int generation;
        private int sortLocks;
        private bool reloadPending;
        private int quiet;
        private bool selecting;
        private bool clickToEdit;
        private InPlaceEditor editor;

        public TreeList()
        {
            HideSelection = false;
        }

        public new event NodeEventHandler AfterCollapse;
        public event NodeEventHandler AfterDragNode;
        public new event NodeEventHandler AfterExpand;
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event CompareNodeValuesEventHandler CompareNodeValues;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event EventHandler DragCancelNode;
        public event KeyPressEventHandler EditorKeyPress;
        public event FilterNodeEventHandler FilterNode;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event GetNodeDisplayValueEventHandler GetNodeDisplayValue;
        public event GetSelectImageEventHandler GetSelectImage;
        public event GetStateImageEventHandler GetStateImage;
        public event EventHandler HiddenEditor;
        public event EventHandler NodesReloaded;
        public event EventHandler SelectionChanged;
        public event CancelEventHandler ShowingEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        public new TreeListNodes Nodes { get { return roots; } }
        public TreeListColumnCollection Columns { get { return columns; } }
        public TreeListAppearanceCollection Appearance { get { return appearance; } }
        public TreeListOptionsBehavior OptionsBehavior { get { return optionsBehavior; } }
        public TreeListOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public TreeListOptionsView OptionsView { get { return optionsView; } }
        public TreeListMultiSelection Selection { get { return selection; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public TreeListState State
        {
            get { return editor != null ? TreeListState.Editing : TreeListState.Regular; }
        }

        public Control ActiveEditor
        {
            get { return editor != null ? editor.Editor : null; }
        }

        /// <summary>The records; an IBindingList is followed, its changes reload the nodes.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                var oldList = dataSource as IBindingList;
                if (oldList != null)
                {
                    oldList.ListChanged -= DataSourceListChanged;
                }
                dataSource = value;
                var newList = dataSource as IBindingList;
                if (newList != null)
                {
                    newList.ListChanged += DataSourceListChanged;
                }
                Reload();
            }
        }

        public string KeyFieldName
        {
            get { return keyFieldName; }
            set { keyFieldName = value ?? string.Empty; Reload(); }
        }

        public string ParentFieldName
        {
            get { return parentFieldName; }
            set { parentFieldName = value ?? string.Empty; Reload(); }
        }

        public new object StateImageList
        {
            get { return base.StateImageList; }
            set { base.StateImageList = value as ImageList; }
        }

        public object SelectImageList
        {
            get { return ImageList; }
            set { ImageList = value as ImageList; }
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public LineStyle TreeLineStyle
        {
            get { return treeLineStyle; }
            set
            {
                treeLineStyle = value;
                ShowLines = value != LineStyle.None;
            }
        }

        public TreeListNode FocusedNode
        {
            get { return focused; }
            set { MoveFocus(value, true); }
        }

        public void SetFocusedNode(TreeListNode node)
        {
            MoveFocus(node, true);
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node != null ? node.Record : null;
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeNode view = TopNode;
            while (view != null && !(view.Bounds.Top <= point.Y && point.Y < view.Bounds.Bottom))
            {
                view = view.NextVisibleNode;
            }
            var node = view != null ? view.Tag as TreeListNode : null;
            if (node == null)
            {
                return new TreeListHitInfo(null, HitInfoType.None);
            }
            // Left of the text come the select image, and left of that the state image (with a few pixels between).
            int imageLeft = view.Bounds.Left - (ImageList != null && view.ImageIndex >= 0 ? ImageList.ImageSize.Width + 4 : 0);
            int stateLeft = imageLeft - (base.StateImageList != null && view.StateImageIndex >= 0 ? base.StateImageList.ImageSize.Width + 4 : 0);
            // Only the text, the select image and the state image are told apart here, so a point
            // on the expand button or the indent gives None in this stub, whereas DevExpress
            // reports those parts with their own HitInfoType values such as Button.
            HitInfoType type = point.X >= view.Bounds.Left ? HitInfoType.Cell
                : point.X >= imageLeft ? HitInfoType.SelectImage
                : point.X >= stateLeft ? HitInfoType.StateImage : HitInfoType.None;
            return new TreeListHitInfo(node, type);
        }

        public new void ExpandAll()
        {
            ForAllNodes(roots, node => node.Expanded = true);
        }

        public new void CollapseAll()
        {
            ForAllNodes(roots, node => node.Expanded = false);
        }

        /// <summary>Holds sorting and reloading back until the matching EndSort.</summary>
        public void BeginSort()
        {
            sortLocks++;
        }

        public void EndSort()
        {
            if (--sortLocks > 0)
            {
                return;
            }
            sortLocks = 0;
            if (reloadPending)
            {
                Reload();
            }
            else
            {
                Sort(roots);
                ShowNodes();
            }
        }

        /// <summary>Shows the nodes again, raising their display events anew.</summary>
        public void LayoutChanged()
        {
            ShowNodes();
        }

        public override void Refresh()
        {
            ShowNodes();
            base.Refresh();
        }

        /// <summary>Opens an editor over the focused node's text, unless ShowingEditor cancels.</summary>
        public void ShowEditor()
        {
            TreeListNode node = focused;
            // The editor always opens on the first visible column, as this stub has no focused
            // column; DevExpress opens it on the focused column of the focused node.
            TreeListColumn column = DisplayColumn();
            if (editor != null || node == null || node.View == null || column == null || !optionsBehavior.Editable || !column.OptionsColumn.AllowEdit)
            {
                return;
            }
            var e = new CancelEventArgs();
            if (ShowingEditor != null)
            {
                ShowingEditor(this, e);
            }
            if (e.Cancel)
            {
                return;
            }
            Rectangle bounds = node.View.Bounds;
            bounds.Width = Math.Max(ClientSize.Width - bounds.Left, 40);
            bounds.Height = Math.Max(bounds.Height, 20);
            editor = new InPlaceEditor(this, CellEditFor(node) ?? defaultEditItem, bounds, GetNodeValue(node, column),
                value => PostValue(node, column, value), EditorClosed);
            editor.Editor.KeyPress += (s, args) =>
            {
                if (EditorKeyPress != null)
                {
                    EditorKeyPress(this, args);
                }
            };
        }

        public void HideEditor()
        {
            if (editor != null)
            {
                editor.Close(true);
            }
        }

        private void PostValue(TreeListNode node, TreeListColumn column, object value)
        {
            if (ValidatingEditor != null)
            {
                ValidatingEditor(this, new BaseContainerValidateEditorEventArgs(value));
            }
            // The value is stored whatever the ValidatingEditor handlers do with their arguments
            // in this stub; in DevExpress a handler can replace e.Value, or set e.Valid to false,
            // which keeps the editor open and posts nothing.
            InPlaceEditor.Store(Field(column), node.Record, value);
        }

        private void EditorClosed()
        {
            editor = null;
            if (HiddenEditor != null)
            {
                HiddenEditor(this, EventArgs.Empty);
            }
        }

        internal TreeListColumn FindColumn(object column)
        {
            if (column is int)
            {
                int index = (int)column;
                return index >= 0 && index < columns.Count ? columns[index] : null;
            }
            return column as TreeListColumn ?? columns.FirstOrDefault(c => c.FieldName == column as string);
        }

        internal object GetNodeValue(TreeListNode node, TreeListColumn column)
        {
            PropertyDescriptor field = Field(column);
            return field != null && node.Record != null ? field.GetValue(node.Record) : null;
        }

        private PropertyDescriptor Field(TreeListColumn column)
        {
            return column == null || fields == null ? null : fields.Find(column.FieldName ?? string.Empty, true);
        }

        private TreeListColumn DisplayColumn()
        {
            return columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).FirstOrDefault() ?? columns.FirstOrDefault();
        }

        private RepositoryItem CellEditFor(TreeListNode node)
        {
            var e = new GetCustomNodeCellEditEventArgs(node);
            if (CustomNodeCellEdit != null)
            {
                CustomNodeCellEdit(this, e);
            }
            return e.RepositoryItem;
        }

        private void DataSourceListChanged(object sender, ListChangedEventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// A disposed tree no longer follows its data source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            var list = dataSource as IBindingList;
            if (disposing && list != null)
            {
                list.ListChanged -= DataSourceListChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the nodes from the records. A record keeps the node object its key had before,
        /// so nodes held by callers stay valid across reloads.
        /// </summary>
        private void Reload()
        {
            if (sortLocks > 0)
            {
                reloadPending = true;
                return;
            }
            reloadPending = false;
            generation++;
            IList list = dataSource is IListSource ? ((IListSource)dataSource).GetList() : dataSource as IList;
            fields = list != null ? ListBindingHelper.GetListItemProperties(list) : null;
            PropertyDescriptor key = fields != null ? fields.Find(keyFieldName, true) : null;
            PropertyDescriptor parent = fields != null ? fields.Find(parentFieldName, true) : null;
            var previous = nodesByKey;
            nodesByKey = new Dictionary<object, TreeListNode>();
            var all = new List<TreeListNode>();
            roots.List.Clear();
            for (int i = 0; list != null && i < list.Count; i++)
            {
                object record = list[i];
                object recordKey = (key != null ? key.GetValue(record) : null) ?? i;
                TreeListNode node;
                if (!previous.TryGetValue(recordKey, out node) || nodesByKey.ContainsKey(recordKey))
                {
                    node = new TreeListNode(this);
                }
                node.Record = record;
                node.Id = i;
                node.Generation = generation;
                node.ParentNode = null;
                node.Nodes.List.Clear();
                nodesByKey[recordKey] = node;
                all.Add(node);
            }
            foreach (TreeListNode node in all)
            {
                object parentKey = parent != null ? parent.GetValue(node.Record) : null;
                TreeListNode parentNode;
                if (parentKey != null && nodesByKey.TryGetValue(parentKey, out parentNode) && parentNode != node)
                {
                    node.ParentNode = parentNode;
                    parentNode.Nodes.List.Add(node);
                }
                else
                {
                    roots.List.Add(node);
                }
            }
            if (focused != null && focused.Generation != generation)
            {
                focused = null;
            }
            selection.List.RemoveAll(n => n.Generation != generation);
            Sort(roots);
            ShowNodes();
            if (NodesReloaded != null)
            {
                NodesReloaded(this, EventArgs.Empty);
            }
        }

        /// <summary>Orders siblings by the sort column's values, as CompareNodeValues handlers decide.</summary>
        private void Sort(TreeListNodes nodes)
        {
            TreeListColumn column = columns.FirstOrDefault(c => c.SortOrder != SortOrder.None);
            if (column == null || sortLocks > 0)
            {
                return;
            }
            int direction = column.SortOrder == SortOrder.Descending ? -1 : 1;
            var comparer = Comparer<TreeListNode>.Create((a, b) =>
            {
                var e = new CompareNodeValuesEventArgs(a, b, direction * Comparer.Default.Compare(GetNodeValue(a, column), GetNodeValue(b, column)));
                if (CompareNodeValues != null)
                {
                    CompareNodeValues(this, e);
                }
                return e.Result;
            });
            SortLevel(nodes, comparer);
        }

        private static void SortLevel(TreeListNodes nodes, IComparer<TreeListNode> comparer)
        {
            List<TreeListNode> sorted = nodes.List.OrderBy(n => n, comparer).ToList();
            nodes.List.Clear();
            nodes.List.AddRange(sorted);
            foreach (TreeListNode node in sorted)
            {
                SortLevel(node.Nodes, comparer);
            }
        }

        /// <summary>Rebuilds the TreeView from the visible nodes.</summary>
        private void ShowNodes()
        {
            if (sortLocks > 0 || quiet > 0)
            {
                return;
            }
            if (!appearance.Empty.BackColor.IsEmpty)
            {
                BackColor = appearance.Empty.BackColor;
            }
            quiet++;
            BeginUpdate();
            try
            {
                base.Nodes.Clear();
                AddViews(base.Nodes, roots);
                selecting = true;
                SelectedNode = focused != null ? focused.View : null;
            }
            finally
            {
                selecting = false;
                EndUpdate();
                quiet--;
            }
        }

        private void AddViews(TreeNodeCollection views, TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                node.View = null;
                if (optionsBehavior.EnableFiltering)
                {
                    node.Visible = true;
                    if (FilterNode != null)
                    {
                        FilterNode(this, new FilterNodeEventArgs(node));
                    }
                }
                if (!node.Visible)
                {
                    ClearViews(node.Nodes);
                    continue;
                }
                var view = new TreeNode { Tag = node };
                node.View = view;
                ShowNode(node);
                views.Add(view);
                AddViews(view.Nodes, node.Nodes);
                if (node.IsExpanded)
                {
                    view.Expand();
                }
            }
        }

        private static void ClearViews(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                node.View = null;
                ClearViews(node.Nodes);
            }
        }

        /// <summary>Text, images and colours of one node, as its display events give them.</summary>
        private void ShowNode(TreeListNode node)
        {
            TreeNode view = node.View;
            // Only one column becomes the node's text, so GetNodeDisplayValue is raised once per
            // node, for that column alone; DevExpress shows every visible column as a cell and
            // raises it for each cell.
            TreeListColumn column = DisplayColumn();
            var value = new GetNodeDisplayValueEventArgs(node, GetNodeValue(node, column));
            if (GetNodeDisplayValue != null)
            {
                GetNodeDisplayValue(this, value);
            }
            string text = Convert.ToString(value.Value);
            var textItem = CellEditFor(node) as RepositoryItemTextEdit;
            view.Text = textItem != null ? textItem.GetDisplayText(this, value.Value, text) : text;

            var state = new GetStateImageEventArgs(node);
            if (GetStateImage != null)
            {
                GetStateImage(this, state);
            }
            view.StateImageIndex = state.NodeImageIndex;
            var select = new GetSelectImageEventArgs(node);
            if (GetSelectImage != null)
            {
                GetSelectImage(this, select);
            }
            view.ImageIndex = select.NodeImageIndex;
            view.SelectedImageIndex = select.NodeImageIndex;

            var cellAppearance = new AppearanceObject { ForeColor = appearance.Row.ForeColor, BackColor = appearance.Row.BackColor, Font = appearance.Row.Font };
            // CustomDrawNodeCell is raised once each time the nodes are shown, and only the
            // colours and font it leaves are used; DevExpress raises it on every paint of every
            // cell, where a handler can draw the cell itself.
            if (CustomDrawNodeCell != null)
            {
                CustomDrawNodeCell(this, new CustomDrawNodeCellEventArgs(node, cellAppearance));
            }
            node.DrawnForeColor = cellAppearance.ForeColor;
            node.DrawnBackColor = cellAppearance.BackColor;
            view.NodeFont = cellAppearance.Font;
            ShowSelected(node);
        }

        /// <summary>Nodes selected besides the focused one are drawn highlighted.</summary>
        private void ShowSelected(TreeListNode node)
        {
            bool highlighted = node != focused && selection.List.Contains(node);
            node.View.ForeColor = highlighted ? SystemColors.HighlightText : node.DrawnForeColor;
            node.View.BackColor = highlighted ? SystemColors.Highlight : node.DrawnBackColor;
        }

        internal void SetExpanded(TreeListNode node, bool expanded)
        {
            if (node.IsExpanded == expanded)
            {
                return;
            }
            node.IsExpanded = expanded;
            if (node.View != null)
            {
                quiet++;
                if (expanded)
                {
                    node.View.Expand();
                }
                else
                {
                    node.View.Collapse();
                }
                // A collapse selects the collapsed node in the TreeView: the highlight goes back to the focused node, or
                // to the collapsed node that hides it.
                TreeNode shown = focused != null ? focused.View : null;
                for (TreeNode up = shown; up != null; up = up.Parent)
                {
                    shown = up.Parent != null && !up.Parent.IsExpanded ? up.Parent : shown;
                }
                SelectedNode = shown;
                quiet--;
            }
            RaiseExpanded(node);
        }

        private void RaiseExpanded(TreeListNode node)
        {
            NodeEventHandler handler = node.IsExpanded ? AfterExpand : AfterCollapse;
            if (handler != null)
            {
                handler(this, new NodeEventArgs(node));
            }
        }

        private static void ForAllNodes(TreeListNodes nodes, Action<TreeListNode> action)
        {
            foreach (TreeListNode node in nodes.ToList())
            {
                action(node);
                ForAllNodes(node.Nodes, action);
            }
        }

        /// <summary>Moves the focus (asking BeforeFocusNode first where wanted); the selection becomes the focused node.</summary>
        private bool MoveFocus(TreeListNode node, bool ask)
        {
            if (node == focused)
            {
                return true;
            }
            if (ask && node != null && BeforeFocusNode != null)
            {
                var e = new BeforeFocusNodeEventArgs(node);
                BeforeFocusNode(this, e);
                if (!e.CanFocus)
                {
                    return false;
                }
            }
            HideEditor();
            List<TreeListNode> previousSelection = selection.List.ToList();
            focused = node;
            selection.List.Clear();
            if (node != null)
            {
                selection.List.Add(node);
            }
            if (node == null || node.View != SelectedNode)
            {
                selecting = true;
                SelectedNode = node != null ? node.View : null;
                selecting = false;
            }
            foreach (TreeListNode shown in previousSelection.Where(n => n.View != null))
            {
                ShowSelected(shown);
            }
            if (FocusedNodeChanged != null)
            {
                FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(node));
            }
            RaiseSelectionChanged();
            return true;
        }

        private void RaiseSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>A click with Ctrl adds a node to the selection or takes it out, where several may be selected.</summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            var node = e.Node != null ? e.Node.Tag as TreeListNode : null;
            if (quiet > 0 || selecting || node == null)
            {
                return;
            }
            // Only a Ctrl+click toggles a node here; a Shift+click ends in MoveFocus and selects
            // just the clicked node, whereas with MultiSelect DevExpress selects the range of
            // nodes up to it.
            if (optionsSelection.MultiSelect && e.Action == TreeViewAction.ByMouse && (ModifierKeys & Keys.Control) != 0 && focused != null)
            {
                if (!selection.List.Remove(node))
                {
                    selection.List.Add(node);
                }
                ShowSelected(node);
                RaiseSelectionChanged();
                e.Cancel = true;
                return;
            }
            var args = new BeforeFocusNodeEventArgs(node);
            if (BeforeFocusNode != null)
            {
                BeforeFocusNode(this, args);
            }
            e.Cancel = !args.CanFocus;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (quiet == 0 && !selecting && e.Node != null)
            {
                MoveFocus(e.Node.Tag as TreeListNode, false);
            }
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            OnViewExpanded(e.Node, true);
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            OnViewExpanded(e.Node, false);
        }

        /// <summary>A node the user (or the TreeView itself) opened or closed.</summary>
        private void OnViewExpanded(TreeNode view, bool expanded)
        {
            var node = view != null ? view.Tag as TreeListNode : null;
            if (node == null || node.IsExpanded == expanded)
            {
                return;
            }
            node.IsExpanded = expanded;
            if (quiet == 0)
            {
                RaiseExpanded(node);
            }
        }

        /// <summary>Enter or F2 opens the editor, once KeyDown handlers have seen the key.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && (e.KeyCode == Keys.Return || e.KeyCode == Keys.F2))
            {
                ShowEditor();
            }
        }

        /// <summary>A second click on the focused node's text opens the editor.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeListHitInfo hit = CalcHitInfo(e.Location);
            clickToEdit = e.Button == MouseButtons.Left && e.Clicks == 1 && hit.HitInfoType == HitInfoType.Cell && hit.Node == focused && focused != null;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (clickToEdit)
            {
                clickToEdit = false;
                ShowEditor();
            }
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            var view = e.Item as TreeNode;
            var node = view != null ? view.Tag as TreeListNode : null;
            if (!optionsBehavior.DragNodes || node == null)
            {
                return;
            }
            if (BeforeDragNode != null)
            {
                BeforeDragNode(this, new BeforeDragNodeEventArgs(node));
            }
            DragDropEffects effect = DoDragDrop(new DataObject(typeof(TreeListNode).FullName, node), DragDropEffects.Move | DragDropEffects.Copy);
            if (effect == DragDropEffects.None && DragCancelNode != null)
            {
                DragCancelNode(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// After the DragDrop handlers, the dragged node moves under the node it was dropped on
        /// (with Shift: before it), and AfterDragNode is raised for it in its new place.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            var node = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            TreeListNode target = CalcHitInfo(PointToClient(new Point(e.X, e.Y))).Node;
            if (node == null || target == null || node.TreeList != this || node == target || target.HasAsParent(node) || e.Effect == DragDropEffects.None)
            {
                return;
            }
            (node.ParentNode != null ? node.ParentNode.Nodes : roots).List.Remove(node);
            if ((e.KeyState & 4) != 0)
            {
                TreeListNodes siblings = target.ParentNode != null ? target.ParentNode.Nodes : roots;
                siblings.List.Insert(siblings.IndexOf(target), node);
                node.ParentNode = target.ParentNode;
            }
            else
            {
                target.Nodes.List.Add(node);
                node.ParentNode = target;
            }
            if (AfterDragNode != null)
            {
                AfterDragNode(this, new NodeEventArgs(node));
            }
            ShowNodes();
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            AllowDrop = AllowDrop || optionsBehavior.DragNodes;
        }
    }
}
