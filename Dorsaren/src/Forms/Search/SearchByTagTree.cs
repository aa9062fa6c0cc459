/*
 * Shows tags as a tree bound to a search model and lets the user toggle each tag's filter
 * condition by clicking or pressing Space. The tree is fed from model.Bundles.DataSource, linked
 * by Id and ParentId. Check state is never kept in the nodes: GetCheckState asks the model on
 * every paint, and a model PropertyChanged forces a relayout so the state images follow each
 * ChangeFilter. Expanded and collapsed nodes are written to an ExpandedTags cache, and the expand
 * handlers are detached while that cache is replayed into the tree. Selection icons are built on
 * demand and stored in an image list keyed by node state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using log4net;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;
using Dorsaren.Model.Search;
using Dorsaren.Properties;

namespace Dorsaren.Forms.Search
{
    public class SearchByTagTree : UserControl
    {
        #region Internal

                #region Statics

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

                #endregion

        #region Locals

        private SearchByTagTreeModel model;

        /// <summary>
        /// Stays null until LoadCachedTreeNodeStates supplies a cache; while null, expand and
        /// collapse changes are not recorded.
        /// </summary>
        private ExpandedTags expandedTags;
        /// <summary>
        /// Holds the selection icons. SetImageByKey adds them on demand, and a new, empty list
        /// replaces it each time ShowTreeNodeState is set to true.
        /// </summary>
        private ImageList selectImageList;

        private bool showTreeNodeState;
        /// <summary>
        /// Delegate chain behind the replacement KeyDown event, raised from tagSearchTree_KeyDown.
        /// </summary>
        private KeyEventHandler ev;
        /// <summary>
        /// Only ever 0 or 1; it stops the expand and collapse handlers from being attached twice.
        /// </summary>
        private int eventHandlersCount;

        /// <summary>
        /// Filled lazily by GetConfiguration.
        /// </summary>
        private Dorsaren.Domain.Config.MasterConfiguration masterConfiguration;

        private IContainer components;
        private TreeList tagSearchTree;
        private TreeListColumn tagName;
        /// <summary>
        /// Designer image list of seven state images; GetStateImage picks indexes 0 to 6 from it.
        /// </summary>
        private ImageList checkStateImageList;

        #endregion

        #endregion

        #region Build & Destroy

        public SearchByTagTree()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Passes this control's Enabled value on to the inner tree, so disabling the control
            // also blocks clicks and keys in the tree.
            EnabledChanged += SearchByTagTree_EnabledChanged;
            EnableExpandEvents();

            // Must come after InitializeComponent, because the setter assigns
            // tagSearchTree.SelectImageList.
            ShowTreeNodeState = true;

            // Color Scheme Settings
            if (ApplicationConfiguration.GetInstance().ColorScheme == "Silver")
            {
                BackColor = ColorScheme.GetFlatPanelBackColor();
            }
            else
            {
                BackColor = ColorScheme.GetLightBackColor();
            }

            // Tree List overrides the solid background with layers of control
            tagSearchTree.Appearance.Empty.BackColor = BackColor;
            tagSearchTree.Appearance.Row.BackColor = BackColor;
            tagSearchTree.Appearance.FixedLine.BackColor = BackColor;
            tagSearchTree.Appearance.FocusedRow.BackColor = BackColor;
            tagSearchTree.Appearance.SelectedRow.BackColor = BackColor;
            tagSearchTree.Appearance.FocusedCell.BackColor = BackColor;
        }

        void SearchByTagTree_EnabledChanged(object sender, EventArgs e)
        {
            // Only the control's own Enabled changes are copied to the tree.
            if (ReferenceEquals(sender, this))
            {
                tagSearchTree.Enabled = (sender as Control).Enabled;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Should be used to bind this control to a <see cref="SearchByTagTreeModel"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchByTagTreeModel Model
        {
            get { return model; }
            set
            {
                model = value;
                if (model != null)
                {
                    // The tree reads Id and ParentId from this source to build the hierarchy and
                    // shows Name in its only column.
                    tagSearchTree.DataSource = model.Bundles.DataSource;
                    // Needed because check states are read from the model while painting; without
                    // this, a filter change would not show until the next repaint.
                    model.PropertyChanged += model_PropertyChanged;
                }
            }
        }

        public bool ShowTreeNodeState
        {
            get { return showTreeNodeState; }
            set
            {
                showTreeNodeState = value;
                if (showTreeNodeState)
                {
                    // Starts empty, so turning the state display off and on again rebuilds every
                    // icon on first use.
                    selectImageList = new ImageList();
                    selectImageList.ImageSize = new Size(16, 16);
                    selectImageList.ColorDepth = ColorDepth.Depth32Bit;
                    selectImageList.TransparentColor = Color.White;

                    tagSearchTree.SelectImageList = selectImageList;
                }
                else
                {
                    selectImageList = null;

                    tagSearchTree.SelectImageList = null;
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Hides Control.KeyDown so that subscribers get the inner tree's key presses, which this
        /// UserControl would not raise itself.
        /// </summary>
        public new event KeyEventHandler KeyDown
        {
            add
            {
                KeyEventHandler oldHandler;
                KeyEventHandler newHandler = ev;
                do
                {
                    oldHandler = newHandler;
                    KeyEventHandler combinedHandler = (KeyEventHandler) Delegate.Combine(oldHandler, value);
                    // CompareExchange stores the combined chain only if ev still holds oldHandler.
                    // If another thread changed ev in the meantime, it returns that newer value
                    // and the loop combines again from it.
                    newHandler = Interlocked.CompareExchange(ref ev, combinedHandler, oldHandler);
                } while (newHandler != oldHandler);
            }

            remove
            {
                KeyEventHandler oldHandler;
                KeyEventHandler newHandler = ev;
                do
                {
                    oldHandler = newHandler;
                    KeyEventHandler combinedHandler = (KeyEventHandler) Delegate.Remove(oldHandler, value);
                    // Same retry loop as add, with Delegate.Remove; removing a handler that is not
                    // in the chain leaves ev unchanged.
                    newHandler = Interlocked.CompareExchange(ref ev, combinedHandler, oldHandler);
                } while (newHandler != oldHandler);
            }
        }
        #endregion

        #region Event Handlers

        private void model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Forces the tree to redraw, which reruns GetStateImage against the model's current
            // conditions.
            tagSearchTree.LayoutChanged();
        }

        private CheckState GetCheckState(string checkTagName)
        {
            // A null or empty name, as on rows without a Name value, always counts as Unchecked.
            if (!string.IsNullOrEmpty(checkTagName))
            {
                TagFilterCondition tag = model.GetTagFilterCondition(checkTagName);
                // Checked means exactly that the tag's condition equals the model's default. Any
                // other condition shows as Unchecked, so this never returns Indeterminate.
                if (tag == model.DefaultFilterCondition)
                {
                    return CheckState.Checked;
                }
            }
            return CheckState.Unchecked;
        }

        private void SetCheckState(string checkTagName, CheckState checkState)
        {
            if (!string.IsNullOrEmpty(checkTagName))
            {
                // Unchecking sets Yield rather than clearing the filter, so the tag keeps an
                // explicit condition in the model.
                TagFilterCondition filterCondition = (checkState == CheckState.Checked)
                                                         ? model.DefaultFilterCondition
                                                         : TagFilterCondition.Yield;

                model.ChangeFilter(checkTagName, filterCondition);
            }
        }

        /// <summary>
        /// Toggles the tag under a node between the model's default condition and Yield. Bundle
        /// roots and nodes without a name are ignored.
        /// </summary>
        private void SetCheckedNode(TreeListNode node)
        {
            if (node == null)
            {
              return;
            }

            TagBundleListItem record = tagSearchTree.GetDataRecordByNode(node) as TagBundleListItem;
            if (record != null && record.IsBundleRoot)
            {
                return;
            }

            // Column 0 is tagName, which is bound to the record's Name field.
            string checkTagName = node.GetValue(0) as string;
            if (string.IsNullOrEmpty(checkTagName))
            {
                return;
            }

            // The current state comes from the model, so a tag whose condition is neither default
            // nor Yield (Unchecked here) becomes the default on its first toggle.
            CheckState checkState = GetCheckState(checkTagName);
            // Change the toggle-type depending on value.
            if (checkState == CheckState.Unchecked)
            {
                checkState = CheckState.Checked;
            }
            else
            {
                checkState = CheckState.Unchecked;
            }
            SetCheckState(checkTagName, checkState);
        }

        private void tagSearchTree_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space)
            {
                // Bundle roots can't be focused (see BeforeFocusNode), so Space only reaches tags
                // and group roots.
                SetCheckedNode(tagSearchTree.FocusedNode);
            }
            // Call out anyone interested in our key hit
            if (ev != null)
            {
                // Subscribers run after the Space toggle, so they see the updated filter; the
                // sender they get is the inner tree, not this control.
                ev(sender, e);
            }
        }

        private void tagSearchTree_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Takes focus first, so later Space presses go to the tree.
                Focus();
                TreeListHitInfo hitInfo = tagSearchTree.CalcHitInfo(new Point(e.X, e.Y));
                // Only clicks on a row's text or its state image toggle; clicks on expand buttons
                // or empty space do not.
                if (hitInfo.HitInfoType == HitInfoType.Cell || hitInfo.HitInfoType == HitInfoType.StateImage)
                {
                    TreeListNode node = hitInfo.Node;
                    SetCheckedNode(node);
                }
            }
        }

        private void tagSearchTree_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
            TagBundleListItem tagNode = tagSearchTree.GetDataRecordByNode(e.Node) as TagBundleListItem;
            if (tagNode != null)
            {
                if (tagNode.IsPersonalRoot)
                {
                    // The personal root shows localized text instead of its stored Name.
                    e.Value = Resources.Config_TagsPersonalBundle; // Personal Tags
                }
            }
        }

        private void tagSearchTree_FilterNode(object sender, FilterNodeEventArgs e)
        {
            TagBundleListItem tag = tagSearchTree.GetDataRecordByNode(e.Node) as TagBundleListItem;
            if (tag != null && tag.IsNewTagPlaceholder)
            {
                // Handled tells the tree to keep this node's visibility as set, so new-tag
                // placeholder rows stay hidden whatever the filter.
                e.Handled = true;
                e.Node.Visible = false;
            }
        }

        private void tagSearchTree_NodesReloaded(object sender, EventArgs e)
        {
            log.Info("tagSearchTree_NodesReloaded");
            // Use cached tags states to force back the last treenode state for this user
            if (expandedTags != null)
            {
                // Handlers are detached while the cache is replayed; otherwise each expand it
                // causes would be written back into the cache it is being read from.
                DisableExpandEvents();
                expandedTags.LoadCachedTreeNodeStates(tagSearchTree);
                EnableExpandEvents();
            }
        }

        private void EnableExpandEvents()
        {
            if (eventHandlersCount == 0)
            {
                tagSearchTree.AfterExpand += tagSearchTree_AfterExpand;
                tagSearchTree.AfterCollapse += tagSearchTree_AfterCollapse;
                eventHandlersCount++;
            }
        }

        private void DisableExpandEvents()
        {
            if (eventHandlersCount > 0)
            {
                tagSearchTree.AfterExpand -= tagSearchTree_AfterExpand;
                tagSearchTree.AfterCollapse -= tagSearchTree_AfterCollapse;
                eventHandlersCount--;
            }
        }

        private void tagSearchTree_CompareNodeValues(
            object sender, CompareNodeValuesEventArgs e)
        {
            TagBundleListItem tag1 = tagSearchTree.GetDataRecordByNode(e.Node1) as TagBundleListItem;
            TagBundleListItem tag2 = tagSearchTree.GetDataRecordByNode(e.Node2) as TagBundleListItem;

            // Sibling order follows each record's Index rather than its name. Both records are
            // cast without a null check, so every node must be backed by a TagBundleListItem.
            if (tag1.Index > tag2.Index)
            {
                e.Result = 1;
            }
            else if (tag1.Index < tag2.Index)
            {
                e.Result = -1;
            }
            else
            {
                e.Result = 0;
            }
        }

        private void tagSearchTree_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            TagBundleListItem record = tagSearchTree.GetDataRecordByNode(e.Node) as TagBundleListItem;
            if (record != null && record.IsBundleRoot)
            {
                // Bundle roots can't take focus, which keeps keyboard toggling away from them.
                e.CanFocus = false;
            }
        }

        private void tagSearchTree_AfterExpand(object sender, NodeEventArgs e)
        {
            if (expandedTags != null)
            {
                expandedTags.CacheNodeExpandedState(e.Node);
            }
        }

        private void tagSearchTree_AfterCollapse(object sender, NodeEventArgs e)
        {
            if (expandedTags != null)
            {
                expandedTags.CacheNodeExpandedState(e.Node);
            }
        }

        public void LoadCachedTreeNodeStates(ExpandedTags expandedTags)
        {
            // Kept so later expand and collapse changes are recorded; passing null turns recording
            // off without touching the tree.
            this.expandedTags = expandedTags;
            if (expandedTags != null)
            {
                DisableExpandEvents();
                expandedTags.LoadCachedTreeNodeStates(tagSearchTree);
                EnableExpandEvents();
            }
        }
        #endregion

        #region Other Methods

        private void tagSearchTree_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            TagBundleListItem record = tagSearchTree.GetDataRecordByNode(e.Node) as TagBundleListItem;
            bool isBundleRoot = false;

            if (record != null && record.IsBundleRoot)
            {
                isBundleRoot = true;
            }

            bool isGroupRoot = false;

            if (record != null && record.IsGroupRoot)
            {
                isGroupRoot = true;
            }

            // Group root outranks bundle root. For example, a checked group root gets index 6, a
            // checked bundle root 4, and an unchecked plain tag 0.
            CheckState checkState = GetCheckState(e.Node.GetValue(0) as string);

            if (checkState == CheckState.Unchecked)
            {
                if (isGroupRoot)
                {
                    e.NodeImageIndex = 5;
                }
                else if (isBundleRoot)
                {
                    e.NodeImageIndex = 3;
                }
                else
                {
                    e.NodeImageIndex = 0;
                }
            }
            else if (checkState == CheckState.Checked)
            {
                if (isGroupRoot)
                {
                    e.NodeImageIndex = 6;
                }
                else if (isBundleRoot)
                {
                    e.NodeImageIndex = 4;
                }
                else
                {
                    e.NodeImageIndex = 1;
                }
            }
            else
            {
                // Any state other than Checked or Unchecked uses the unchecked icons for roots and
                // index 2 for plain tags.
                if (isGroupRoot)
                {
                    e.NodeImageIndex = 5;
                }
                else if (isBundleRoot)
                {
                    e.NodeImageIndex = 3;
                }
                else
                {
                    e.NodeImageIndex = 2;
                }
            }
        }

        private void tagSearchTree_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            TagBundleListItem record = tagSearchTree.GetDataRecordByNode(e.Node) as TagBundleListItem;
            if (record != null)
            {
                TagTreeNodeState state;
                if(record.IsBundleRoot)
                {
                    // Bundle roots always get one fixed state, not one built from tag settings.
                    state = new TagTreeNodeState
                                        {
                                            IsGroupRoot = true,
                                            IsRootNodeSecondIcon = true
                                        };

                }
                else
                {
                    // Settings are looked up by the record's Name in the user's configuration.
                    TagSettings tagSettings = GetConfiguration().UserConfiguration.AllTagsSettings[record.Name];
                    state = new TagTreeNodeState(tagSettings);
                }

                // Without this check SetImageByKey would run with a null SelectImageList, because
                // the setter clears it when the state display is off.
                if (ShowTreeNodeState)
                {
                    SetImageByKey(state, e);
                }
            }
        }

        private void SetImageByKey(TagTreeNodeState state, GetSelectImageEventArgs e)
        {
            ImageList list = tagSearchTree.SelectImageList as ImageList;
            // Add the image for this TagTreeNodeState to the Image List on first use.
            if (!list.Images.ContainsKey(state.ToString()))
            {
                AddinModule module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                // A version of 12 or higher selects the icon set passed to GetImage.
                bool isTwelve = module.OutlookVersion >= 12;

                Image image = TreeNodeStateImageProvider.GetImage(state, isTwelve);
                list.Images.Add(state.ToString(), image);
            }
            // Looked up again by key, so a newly added image and an existing one are found the
            // same way.
            int index = list.Images.IndexOfKey(state.ToString());


            e.NodeImageIndex = index;
        }

        private MasterConfiguration GetConfiguration()
        {
            if (masterConfiguration == null)
            {
                // Read once from the current add-in module and kept for later calls.
                AddinModule module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                masterConfiguration = module.MasterConfiguration;
            }
            return masterConfiguration;
        }

        public void ExpandAll()
        {
            tagSearchTree.ExpandAll();
        }

        public void CollapseAll()
        {
            tagSearchTree.CollapseAll();
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // The container owns checkStateImageList. selectImageList is not added to it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchByTagTree));
            this.tagSearchTree = new DevExpress.XtraTreeList.TreeList();
            this.tagName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.checkStateImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tagSearchTree)).BeginInit();
            this.SuspendLayout();
            // 
            // tagSearchTree
            // 
            this.tagSearchTree.Appearance.EvenRow.BackColor = System.Drawing.Color.Silver;
            this.tagSearchTree.Appearance.EvenRow.Options.UseBackColor = true;
            this.tagSearchTree.Appearance.OddRow.BackColor = System.Drawing.Color.Silver;
            this.tagSearchTree.Appearance.OddRow.Options.UseBackColor = true;
            this.tagSearchTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tagSearchTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tagName});
            resources.ApplyResources(this.tagSearchTree, "tagSearchTree");
            this.tagSearchTree.KeyFieldName = "Id";
            this.tagSearchTree.Name = "tagSearchTree";
            this.tagSearchTree.OptionsBehavior.AllowIncrementalSearch = true;
            this.tagSearchTree.OptionsBehavior.Editable = false;
            this.tagSearchTree.OptionsBehavior.EnableFiltering = true;
            this.tagSearchTree.OptionsBehavior.ExpandNodesOnIncrementalSearch = true;
            this.tagSearchTree.OptionsView.ShowColumns = false;
            this.tagSearchTree.OptionsView.ShowHorzLines = false;
            this.tagSearchTree.OptionsView.ShowIndicator = false;
            this.tagSearchTree.OptionsView.ShowVertLines = false;
            this.tagSearchTree.ParentFieldName = "ParentId";
            this.tagSearchTree.StateImageList = this.checkStateImageList;
            this.tagSearchTree.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.None;
            this.tagSearchTree.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.tagSearchTree_GetStateImage);
            this.tagSearchTree.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.tagSearchTree_GetSelectImage);
            this.tagSearchTree.GetNodeDisplayValue += new DevExpress.XtraTreeList.GetNodeDisplayValueEventHandler(this.tagSearchTree_GetNodeDisplayValue);
            this.tagSearchTree.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.tagSearchTree_BeforeFocusNode);
            this.tagSearchTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.tagSearchTree_CompareNodeValues);
            this.tagSearchTree.NodesReloaded += new System.EventHandler(this.tagSearchTree_NodesReloaded);
            this.tagSearchTree.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.tagSearchTree_FilterNode);
            this.tagSearchTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tagSearchTree_KeyDown);
            this.tagSearchTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tagSearchTree_MouseDown);
            // 
            // tagName
            // 
            resources.ApplyResources(this.tagName, "tagName");
            this.tagName.FieldName = "Name";
            this.tagName.Name = "tagName";
            this.tagName.OptionsColumn.AllowEdit = false;
            // 
            // checkStateImageList
            // 
            this.checkStateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("checkStateImageList.ImageStream")));
            this.checkStateImageList.TransparentColor = System.Drawing.Color.Magenta;
            this.checkStateImageList.Images.SetKeyName(0, "");
            this.checkStateImageList.Images.SetKeyName(1, "");
            this.checkStateImageList.Images.SetKeyName(2, "");
            this.checkStateImageList.Images.SetKeyName(3, "TagsTransBg16x16.png");
            this.checkStateImageList.Images.SetKeyName(4, "TagsTransBgChk16x16.png");
            this.checkStateImageList.Images.SetKeyName(5, "teamFeedTransBg16x16.png");
            this.checkStateImageList.Images.SetKeyName(6, "teamFeedTransBg16x16Checked.png");
            // 
            // SearchByTagTree
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tagSearchTree);
            resources.ApplyResources(this, "$this");
            this.Name = "SearchByTagTree";
            ((System.ComponentModel.ISupportInitialize)(this.tagSearchTree)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
