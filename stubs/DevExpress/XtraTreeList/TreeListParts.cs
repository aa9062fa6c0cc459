// Stand-in for the parts of DevExpress.XtraTreeList (with .Nodes and .Columns) around the tree
// itself: nodes, columns, options, appearances, hit information, event arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node of a tree list: one record of its data source, under the record its parent field names.</summary>
    public class TreeListNode
    {
        private readonly TreeListNodes nodes;
        private bool visible = true;

        internal TreeListNode(TreeList treeList)
        {
            TreeList = treeList;
            nodes = new TreeListNodes();
        }

        internal object Record { get; set; }
        internal int Generation { get; set; }
        internal bool IsExpanded { get; set; }
        internal TreeNode View { get; set; }
        internal Color DrawnForeColor { get; set; }
        internal Color DrawnBackColor { get; set; }

        public TreeList TreeList { get; private set; }
        public int Id { get; internal set; }
        public TreeListNodes Nodes { get { return nodes; } }
        public TreeListNode ParentNode { get; internal set; }

        /// <summary>A hidden node is left out of the tree with all its children.</summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set { TreeList.SetExpanded(this, value); }
        }

        /// <summary>The value of a column (given as the column, its index or its field name) for this node's record.</summary>
        public object GetValue(object column)
        {
            return TreeList.GetNodeValue(this, TreeList.FindColumn(column));
        }

        public bool HasAsParent(TreeListNode node)
        {
            for (TreeListNode parent = ParentNode; parent != null; parent = parent.ParentNode)
            {
                if (parent == node)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Only reading and enumeration are offered here, while the DevExpress TreeListNodes collection
    /// also has members to add, remove and clear nodes.
    /// </summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        internal readonly List<TreeListNode> List = new List<TreeListNode>();

        public int Count { get { return List.Count; } }

        public TreeListNode this[int index] { get { return List[index]; } }

        public int IndexOf(TreeListNode node)
        {
            return List.IndexOf(node);
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return List.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        private readonly TreeListOptionsColumn optionsColumn = new TreeListOptionsColumn();

        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int MinWidth { get; set; }
        public string Name { get; set; }
        public TreeListOptionsColumn OptionsColumn { get { return optionsColumn; } }
        public SortOrder SortOrder { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
    }

    public class TreeListColumnCollection : NotifyingCollection<TreeListColumn>
    {
    }
}

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Only four kinds of hit are named here, while the DevExpress HitInfoType also names column
    /// headers, expand buttons, the indicator and other regions of the control.
    /// </summary>
    public enum HitInfoType { None, Cell, SelectImage, StateImage }

    public enum LineStyle { Solid, None }

    /// <summary>
    /// Only two modes are named here, while DevExpress also has ShowAlways and ShowOnlyInEditor.
    /// </summary>
    public enum ShowButtonModeEnum { Default, ShowForFocusedNode }

    public enum TreeListState { Regular, Editing }

    public class TreeListOptionsBehavior
    {
        public TreeListOptionsBehavior()
        {
            Editable = true;
        }

        public bool AllowIncrementalSearch { get; set; }
        public bool AutoChangeParent { get; set; }
        public bool AutoMoveRowFocus { get; set; }
        public bool CanCloneNodesOnDrop { get; set; }
        public bool DragNodes { get; set; }
        public bool Editable { get; set; }
        public bool EnableFiltering { get; set; }
        public bool ExpandNodesOnIncrementalSearch { get; set; }
        public bool ImmediateEditor { get; set; }
    }

    public class TreeListOptionsColumn
    {
        public TreeListOptionsColumn()
        {
            AllowEdit = true;
        }

        public bool AllowEdit { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool InvertSelection { get; set; }
        public bool MultiSelect { get; set; }
    }

    /// <summary>
    /// Every option here starts false, as C# auto-properties do, while in DevExpress ShowColumns,
    /// ShowHorzLines, ShowVertLines, ShowIndicator and ShowFocusedFrame start true.
    /// </summary>
    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; }
        public bool ShowFocusedFrame { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowVertLines { get; set; }
    }

    public class TreeListAppearanceCollection
    {
        private readonly AppearanceObject empty = new AppearanceObject();
        private readonly AppearanceObject evenRow = new AppearanceObject();
        private readonly AppearanceObject fixedLine = new AppearanceObject();
        private readonly AppearanceObject focusedCell = new AppearanceObject();
        private readonly AppearanceObject focusedRow = new AppearanceObject();
        private readonly AppearanceObject oddRow = new AppearanceObject();
        private readonly AppearanceObject row = new AppearanceObject();
        private readonly AppearanceObject selectedRow = new AppearanceObject();

        public AppearanceObject Empty { get { return empty; } }
        public AppearanceObject EvenRow { get { return evenRow; } }
        public AppearanceObject FixedLine { get { return fixedLine; } }
        public AppearanceObject FocusedCell { get { return focusedCell; } }
        public AppearanceObject FocusedRow { get { return focusedRow; } }
        public AppearanceObject OddRow { get { return oddRow; } }
        public AppearanceObject Row { get { return row; } }
        public AppearanceObject SelectedRow { get { return selectedRow; } }
    }

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node, HitInfoType type)
        {
            Node = node;
            HitInfoType = type;
        }

        public HitInfoType HitInfoType { get; private set; }
        public TreeListNode Node { get; private set; }
    }

    /// <summary>
    /// Only counting and indexing are offered here, while the DevExpress TreeListMultiSelection
    /// also has members to add and remove selected nodes.
    /// </summary>
    public class TreeListMultiSelection
    {
        internal readonly List<TreeListNode> List = new List<TreeListNode>();

        public int Count { get { return List.Count; } }

        public TreeListNode this[int index] { get { return List[index]; } }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; private set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class BeforeDragNodeEventArgs : NodeEventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node) : base(node)
        {
        }
    }

    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);

    public class BeforeFocusNodeEventArgs : NodeEventArgs
    {
        public BeforeFocusNodeEventArgs(TreeListNode node) : base(node)
        {
            CanFocus = true;
        }

        public bool CanFocus { get; set; }
    }

    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode node) : base(node)
        {
        }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    /// <summary>Two nodes being sorted; Result starts as their order by the sort column's values.</summary>
    public class CompareNodeValuesEventArgs : EventArgs
    {
        public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, int result)
        {
            Node1 = node1;
            Node2 = node2;
            Result = result;
        }

        /// <summary>
        /// Only the two nodes and Result are carried here, while the DevExpress arguments also give
        /// the sort column, both cell values and the sort order.
        /// </summary>
        public TreeListNode Node1 { get; private set; }
        public TreeListNode Node2 { get; private set; }
        public int Result { get; set; }
    }

    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);

    public class CustomDrawNodeCellEventArgs : NodeEventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, AppearanceObject appearance) : base(node)
        {
            Appearance = appearance;
        }

        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class FilterNodeEventArgs : NodeEventArgs
    {
        public FilterNodeEventArgs(TreeListNode node) : base(node)
        {
        }

        public bool Handled { get; set; }
    }

    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

    public class GetCustomNodeCellEditEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node) : base(node)
        {
        }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    public class GetNodeDisplayValueEventArgs : NodeEventArgs
    {
        public GetNodeDisplayValueEventArgs(TreeListNode node, object value) : base(node)
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    public delegate void GetNodeDisplayValueEventHandler(object sender, GetNodeDisplayValueEventArgs e);

    public class GetSelectImageEventArgs : NodeEventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node) : base(node)
        {
            NodeImageIndex = -1;
        }

        public int NodeImageIndex { get; set; }
    }

    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);

    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node) : base(node)
        {
            NodeImageIndex = -1;
        }

        public int NodeImageIndex { get; set; }
    }

    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
}
