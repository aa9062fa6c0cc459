/*
 * Shows the tag bundles of a MasterConfiguration in a DevExpress tree and lets the user add,
 * rename, delete, reorder, sort and search tags through a context menu, keyboard keys, drag and
 * drop and an inline editor. The MasterConfiguration setter binds the tree to the
 * ConsolidatedTagBundles data source. Every command then goes through that bundles object, and the
 * tree reflects its changes. Editing takes a fixed path: ShowingEditor decides whether an editor
 * may open, ValidatingEditor records the old name, and HiddenEditor finishes the add or rename.
 * Deleting or renaming a tag can also change tagged content, which first calls ForceSave on the
 * ICancellable. The MasterConfiguration and Cancellable properties must therefore be set before
 * those commands run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using C5;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;
using Dorsaren.Forms.Config;
using Dorsaren.Properties;

namespace Dorsaren.Forms
{
    public class TagBundler : UserControl
    {
        /// <summary>
        /// Signature of SelectionChanged; the args carry the list items built by
        /// GetSelectedTagBundleListItems.
        /// </summary>
        public delegate void SelectionChangedHandler(object sender, SelectionChangedEventArgs args);

        /// <summary>
        /// The logger traces editor and delete steps; the editor log lines include the sortCalls
        /// counter.
        /// </summary>
        private static readonly log4net.ILog log =
            log4net.LogManager.GetLogger(
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        private IContainer components;
        private TreeList tagTree;
        private TreeListColumn colTagName;
        private PopupMenu popupMenu1;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem removeTagItem;
        private BarListItem barListItem1;
        private BarAndDockingController barAndDockingController1;
        private BarLinkContainerItem barLinkContainerItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit newTagTextEdit;
        private BarButtonItem sortAllChildTagsItem;
        private BarButtonItem SortAllBundlesMenuItem;
        private BarButtonItem barButtonItem4;
        private BarButtonItem addTagItem;
        private BarButtonItem renameTagItem;
        private BarButtonItem addChildTagItem;
        private BarButtonItem deleteTagAndAllChildTagsMenuItem;
        private BarButtonItem barButtonItemSearchTag;

        /// <summary>
        /// Assigned only by the MasterConfiguration setter and stays null until then; every command
        /// uses it, so the setter must run first.
        /// </summary>
        private ConsolidatedTagBundles bundles;
        private MasterConfiguration masterConfiguration;
        /// <summary>
        /// Cache of expanded and collapsed node states for the Config tree location; the expand,
        /// collapse and reload handlers skip caching while it is null.
        /// </summary>
        private ExpandedTags expandedTags;
        /// <summary>
        /// Name of the focused tag, captured in ValidatingEditor before an edit is posted and
        /// compared in RenameTag to detect a real rename; set back to empty after a rename.
        /// </summary>
        private string oldBundleName;
        /// <summary>
        /// Counts CompareNodeValues calls; it is only written into log messages.
        /// </summary>
        private int sortCalls;
        /// <summary>
        /// One-shot permission to open the editor on an existing tag; RenameSelectedTag and Return
        /// or F2 set it, and every ShowingEditor call clears it.
        /// </summary>
        private bool editorActivationAllowed;

        private bool _instantCategoryRemoval = true;
        /// <summary>
        /// The tag separators plus slash and backslash; key presses of any of these are swallowed
        /// in both the tree editor and the placeholder editor.
        /// </summary>
        private string forbiddenTagEditorChars = string.Concat(Tagger.TagSeparators, "/\\");
        private readonly ToolTipController tooltip = new ToolTipController();
        /// <summary>
        /// Set through a write-only property; its ForceSave runs before any change to tagged
        /// content.
        /// </summary>
        private Forms.Config.ICancellable cancellable;
        /// <summary>
        /// Filled lazily by tagTree_GetStateImage, one image per distinct node-state key.
        /// </summary>
        private ImageList tagColorImageList;
        /// <summary>
        /// Holds three fixed images whose positions tagTree_GetSelectImage uses directly.
        /// </summary>
        private ImageList tagActionImageList;

        public bool InstantCategoryRemoval
        {
            set { _instantCategoryRemoval = value; }
            get { return _instantCategoryRemoval; }
        }

        /// <summary>
        /// True when more than one node is selected; the context menu uses it to disable rename.
        /// </summary>
        public bool MultipleSelection
        {
            get { return tagTree.Selection.Count > 1; }
        }

        /// <summary>
        /// Raised when the tree selection changes and again after every editor closes.
        /// </summary>
        public event SelectionChangedHandler SelectionChanged;
        /// <summary>
        /// Raised with empty args on every focused-node change.
        /// </summary>
        public event EventHandler TagSelected;

        public TagBundler()
        {
            InitializeComponent();
            InitImageLists();
        }

        /// <summary>
        /// The select image list gets entries 0 to 2 in a fixed order: 0 and 2 are the same
        /// tree-root image and 1 is the lightning image for tags with actions, so reordering these
        /// Add calls changes which icon each node shows.
        /// </summary>
        private void InitImageLists()
        {
            tagColorImageList = new ImageList();
            tagColorImageList.ImageSize = new Size(16, 16);
            tagColorImageList.ColorDepth = ColorDepth.Depth32Bit;
            tagColorImageList.TransparentColor = Color.White;
            tagTree.StateImageList = tagColorImageList;

            tagActionImageList = new ImageList();
            tagActionImageList.ImageSize = new Size(16, 16);
            tagActionImageList.ColorDepth = ColorDepth.Depth32Bit;
            tagActionImageList.TransparentColor = Color.White;
            tagTree.SelectImageList = tagActionImageList;

            tagActionImageList.Images.Add(Resources.tree_root_node);
            tagActionImageList.Images.Add(Resources.lightning_whiteBG);
            tagActionImageList.Images.Add(Resources.tree_root_node);
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MasterConfiguration MasterConfiguration
        {
            get { return masterConfiguration; }
            // The order matters: bundles is set before binding, and cached expand states are
            // applied only after the data source has produced nodes. The placeholder returned by
            // FindPersonalRootNewTagPrototype is discarded here.
            set
            {
                masterConfiguration = value;
                bundles = masterConfiguration.AllBundles;

                tagTree.DataSource = bundles.DataSource;
                expandedTags = masterConfiguration.UserConfiguration.TagTreeExpandedTags[TagTreeLocation.Config];
                expandedTags.LoadCachedTreeNodeStates(tagTree);

                FindPersonalRootNewTagPrototype();
            }
        }

        public string SelectedTag
        {
            get
            {
                // Reads column 0, the Name column and the tree's only column; returns null when no
                // node has focus.
                if (tagTree.FocusedNode != null)
                {
                    return (string)tagTree.FocusedNode.GetValue(0);
                }
                return null;
            }
        }

        public TreeListNode SelectedNode
        {
            get { return tagTree.FocusedNode; }
        }

        public TagBundleListItem SelectedListItem
        {
            get
            {
                // The as-cast yields null when there is no focused node record or when the record
                // is not a TagBundleListItem.
                return (tagTree.GetDataRecordByNode(tagTree.FocusedNode) as TagBundleListItem);
            }
        }

        public ICancellable Cancellable
        {
            set { cancellable = value; }
        }

        /// <summary>
        /// Scans only top-level nodes. At the first personal root it returns that root's first
        /// direct child whose type is NewTagPlaceholder, and stops searching after that root
        /// whether or not one is found; returns null when there is no match.
        /// </summary>
        private TreeListNode FindPersonalRootNewTagPrototype()
        {
            foreach (TreeListNode node in tagTree.Nodes)
            {
                TagBundleListItem item = tagTree.GetDataRecordByNode(node) as TagBundleListItem;
                if (item != null && item.BundleRoot.IsPersonalRoot)
                {
                    if (node.Nodes == null || node.Nodes.Count == 0)
                    {
                        break;
                    }
                    else
                    {
                        foreach (TreeListNode childNode in node.Nodes)
                        {
                            TagBundleListItem childItem = tagTree.GetDataRecordByNode(childNode) as TagBundleListItem;
                            if (childItem != null && childItem.BundleType == TagBundleListItem.BundleTypeFlag.NewTagPlaceholder)
                            {
                                return childNode;
                            }
                        }
                        break;
                    }
                }
            }
            return null;
        }

        private void tagTree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (TagSelected != null)
                TagSelected(this, new EventArgs());
        }

        #region Drag And Drop

        /// <summary>
        /// Rejects a drop before a top-level node (ParentId 0 with Shift held) and rejects moves
        /// that bundles disallows for the dragged item or the target; anything else is judged by
        /// GetDragNodeEffect.
        /// </summary>
        private void tagBundleTree_DragOver(object sender, DragEventArgs e)
        {
            var tree = sender as TreeList;
            // DragEventArgs carries screen coordinates, so they are converted to client
            // coordinates before the hit test.
            TreeListHitInfo hi = tree.CalcHitInfo(tree.PointToClient(new Point(e.X, e.Y)));

            var dragNode = GetDragNode(e.Data);

            if (hi.Node != null)
            {
                TagBundleListItem item = tagTree.GetDataRecordByNode(dragNode) as TagBundleListItem;
                TagBundleListItem destNodeItem = tagTree.GetDataRecordByNode(hi.Node) as TagBundleListItem;

                if (item != null && destNodeItem != null)
                {
                    // Example: dragging a tag over a bundle root with Shift held gives ParentId 0
                    // and insert true, so the effect is None even if both moves are allowed.
                    if ((destNodeItem.ParentId == 0 && IsInsert(e)) ||
                         !bundles.CanMove(item) ||
                         !bundles.CanMoveTo(destNodeItem))
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                }
            }

            e.Effect = GetDragNodeEffect(dragNode, hi.Node, IsInsert(e), IsCopy(e));
        }

        private static TreeListNode GetDragNode(IDataObject data)
        {
            return data.GetData(typeof(TreeListNode)) as TreeListNode;
        }

        /// <summary>
        /// Bit 8 of KeyState is the Ctrl key.
        /// </summary>
        private static bool IsCopy(DragEventArgs e)
        {
            return (e.KeyState & 8) != 0;
        }

        private static bool IsInsert(DragEventArgs e)
        {
            // Bit 4 of KeyState is the Shift key; a Shift drop is treated as an insert before the
            // target.
            return (e.KeyState & 4) != 0;
        }


        /// <summary>
        /// Checks run in this order: no node, no target, target inside the dragged subtree, or
        /// target equal to the dragged node all give None. Ctrl gives Copy only if the tree allows
        /// cloning on drop. A plain drop onto the node's own parent is None because the node is
        /// already its child; with Shift it becomes a Move that reorders.
        /// </summary>
        private DragDropEffects GetDragNodeEffect(TreeListNode node, TreeListNode destNode, bool before, bool copy)
        {
            if (node == null) return DragDropEffects.None;
            if (destNode == null) return DragDropEffects.None;
            if (destNode.HasAsParent(node)) return DragDropEffects.None;
            if (node == destNode) return DragDropEffects.None;
            if (copy && tagTree.OptionsBehavior.CanCloneNodesOnDrop) return DragDropEffects.Copy;
            if (!before && destNode == node.ParentNode) return DragDropEffects.None;
            return DragDropEffects.Move;
        }

        #endregion

        #region Context menu commands

        /// <summary>
        /// Mouse coordinates are already client-relative, so no conversion is needed. The clicked
        /// node is focused before the menu items are enabled, so the commands act on it. Search is
        /// enabled exactly when delete is, and rename also requires a single selection.
        /// </summary>
        private void tagTree_MouseClick(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Right) != 0)
            {
                var tree = sender as TreeList;
                TreeListHitInfo hi = tree.CalcHitInfo(new Point(e.X, e.Y));
                if (hi.Node != null)
                {
                    tree.FocusedNode = hi.Node;

                    TagBundleListItem item = tagTree.GetDataRecordByNode(hi.Node) as TagBundleListItem;
                    if (item != null)
                    {
                        removeTagItem.Enabled = bundles.CanRemove(item);
                        addTagItem.Enabled = bundles.CanAdd(item);
                        addChildTagItem.Enabled = bundles.CanAddChild(item);
                        barButtonItemSearchTag.Enabled = removeTagItem.Enabled;
                        renameTagItem.Enabled = (bundles.CanRename(item) && !MultipleSelection);

                        // MousePosition is in screen coordinates, which is what ShowPopup takes.
                        popupMenu1.ShowPopup(MousePosition);
                    }
                }
            }
        }

        private void addTagItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddTag();
        }

        /// <summary>
        /// Inserts a new sibling at the focused node's position. If bundles refuses, focus jumps to
        /// the personal root's placeholder and its editor opens instead. Group-root tags need
        /// confirmation first. The add is completed later in tagTree_HiddenEditor through
        /// EndAddingNewTag.
        /// </summary>
        public void AddTag()
        {
            log.Info("AddTag");

            TagBundleListItem item = tagTree.GetDataRecordByNode(tagTree.FocusedNode) as TagBundleListItem;

            if (item != null)
            {
                if (!bundles.CanAdd(item))
                {
                    SetFocusToPersonalRoot();
                    return;
                }

                if (!CheckModifyGroupTags(item))
                {
                    return;
                }

                // Relies on the focused node having a parent node.
                var currentNode = tagTree.FocusedNode;
                TreeListNode parentNode = currentNode.ParentNode;
                TagBundleListItem parentItem = tagTree.GetDataRecordByNode(parentNode) as TagBundleListItem;

                // Example: when the focused node is the third child (index 2), StartAddingNewTag
                // inserts at 2 and parentNode.Nodes[2] is read back as the new node; this requires
                // the tree to reflect the insert before the next line runs.
                int newTagIndex = parentNode.Nodes.IndexOf(currentNode);
                bundles.StartAddingNewTag(parentItem, newTagIndex);

                TreeListNode newTagNode = parentNode.Nodes[newTagIndex];
                tagTree.FocusedNode = newTagNode;
                tagTree.ShowEditor();
            }
        }

        /// <summary>
        /// Items outside a group root pass without a prompt; group-root items need a Yes answer.
        /// </summary>
        private bool CheckModifyGroupTags(TagBundleListItem item)
        {
            return !(item.BundleRoot.IsGroupRoot) || CheckModifyGroupTagsPrompt();
        }

        /// <summary>
        /// Passes the user configuration, the setting name ShowModifyGroupTagsPrompt and Yes as the
        /// default result; only a Yes result lets the change go ahead.
        /// </summary>
        private bool CheckModifyGroupTagsPrompt()
        {
            DialogResultEx dr = MessageAndProgressForm.ShowIfPropertySet(masterConfiguration.UserConfiguration, "ShowModifyGroupTagsPrompt",
                DialogResultEx.Yes, Resources.EM_TagConfig_ModifyGroupTags, Resources.EM_TagConfig_ModifyGroupTags_Caption,
                MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question);
            return (dr == DialogResultEx.Yes);
        }

        private void addChildTagItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddChildTag();
        }

        /// <summary>
        /// Appends the new tag as the focused node's last child. Example: with 4 children,
        /// newTagIndex is 4 and Nodes[4] is the new node.
        /// </summary>
        public void AddChildTag()
        {
            log.Info("AddChildTag");

            TagBundleListItem item = tagTree.GetDataRecordByNode(tagTree.FocusedNode) as TagBundleListItem;
            if (item == null || !bundles.CanAddChild(item))
            {
                return;
            }

            if (!CheckModifyGroupTags(item))
            {
                return;
            }

            var currentNode = tagTree.FocusedNode;

            int newTagIndex = currentNode.Nodes.Count;
            bundles.StartAddingNewTag(item, newTagIndex);

            TreeListNode newTagNode = currentNode.Nodes[newTagIndex];
            tagTree.FocusedNode = newTagNode;
            tagTree.ShowEditor();
        }


        private void removeTagItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            RemoveSelectedTags();
        }

        public void RemoveSelectedTags()
        {
            DeleteSelectedTags(false);
        }

        private void deleteTagAndAllChildTagsMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            RemoveSelectedTagsAndAllChildTags();
        }

        public void RemoveSelectedTagsAndAllChildTags()
        {
            DeleteSelectedTags(true);
        }

        /// <summary>
        /// Asks for one confirmation for the whole selection, then a group-root confirmation. It
        /// deletes with bundle events switched off, then offers to remove the deleted tags from
        /// content. The finally block restores the event mode and calls ResetBindings, so the tree
        /// rebinds once even if deletion throws.
        /// </summary>
        private void DeleteSelectedTags(bool deleteChildTagsMode)
        {
            log.InfoFormat("DeleteSelectedTags entered. deleteChildTagsMode: {0}", deleteChildTagsMode);
            var selectedListItems = GetSelectedTagBundleListItems();
            if (selectedListItems.Count == 0)
            {
                return;
            }

            DialogResultEx result = GetDeleteTagsPromptResult(selectedListItems, deleteChildTagsMode);
            if (result != DialogResultEx.Yes)
            {
                return;
            }

            if (!CheckModifyGroupTags(selectedListItems))
            {
                return;
            }

            C5.HashSet<Tag> tagsToDelete;
            // ToggleRaiseEvents returns the previous mode, which the finally block restores.
            bool oldMode = bundles.ToggleRaiseEvents(false);
            try
            {
                tagsToDelete = DeleteTagsAndBundles(deleteChildTagsMode, selectedListItems);
            }
            finally
            {
                bundles.ToggleRaiseEvents(oldMode);
                bundles.ResetBindings();
            }

            // Runs only after the bindings are reset. It receives only tags that were actually
            // deleted; tags that only lost a bundle instance are not included.
            RemoveTagsFromContent(tagsToDelete);
        }

        /// <summary>
        /// Skips items that ValidListItem or CanRemove rejects. The Yes/No-to-all answer is passed
        /// from one item to the next so that an "all" answer covers later items. lastItem lets the
        /// final prompt show plain Yes/No.
        /// </summary>
        private C5.HashSet<Tag> DeleteTagsAndBundles(bool deleteChildTagsMode, List<TagBundleListItem> selectedListItems)
        {
            var deletedTags = new C5.HashSet<Tag>();

            DialogResultEx deleteTagOrBundleResponse = DialogResultEx.None;
            for (int i = 0; i < selectedListItems.Count; i++)
            {
                var selectedItem = selectedListItems[i];
                if (bundles.ValidListItem(selectedItem) && bundles.CanRemove(selectedItem))
                {
                    List<TagBundleListItem> listItemsToDelete = GetListItemsToDelete(selectedItem, deleteChildTagsMode);

                    bool lastItem = i == (selectedListItems.Count - 1);
                    deleteTagOrBundleResponse = ChooseDeleteTagOrBundle(deleteTagOrBundleResponse, listItemsToDelete, deletedTags, lastItem);
                }
            }

            return deletedTags;
        }

        /// <summary>
        /// Takes the Tags collection of the first list item and removes from it. Each multi-bundled
        /// tag prompts unless an "all" answer is in force: No removes only this bundle instance,
        /// and Yes deletes the tag. Removals are batched after the loop, and the answer is returned
        /// for the next call.
        /// </summary>
        private DialogResultEx ChooseDeleteTagOrBundle(DialogResultEx deleteTagOrBundleResponse, List<TagBundleListItem> listItemsToDelete, C5.HashSet<Tag> deletedTags, bool lastItem)
        {
            var tags = bundles.GetTagsForListItem(listItemsToDelete[0]);

            var tagsToRemove = new List<Tag>();
            var bundlesToRemove = new List<TagBundleListItem>();
            for (int j = 0; j < listItemsToDelete.Count; j++)
            {
                TagBundleListItem selItem = listItemsToDelete[j];

                Tag tag = new Tag(selItem.Name);
                bool multiBundle = bundles.IsMultiBundledTag(selItem);
                if (multiBundle)
                {
                    // A previous Yes, No or None prompts again; only YesToAll and NoToAll carry
                    // over without a new question.
                    switch (deleteTagOrBundleResponse)
                    {
                        case DialogResultEx.NoToAll:
                            break;
                        case DialogResultEx.YesToAll:
                            break;
                        default:
                            // The last-prompt flag is true only for the final item of the final
                            // selection. Example: with two selections of three items each, only j
                            // == 2 on the second call shows Yes/No alone.
                            deleteTagOrBundleResponse = PromptDeleteTagOrBundle(selItem, lastItem && (j == listItemsToDelete.Count - 1));
                            break;
                    }

                    // Only a No answer on a multi-bundled tag removes the bundle instead of the
                    // tag. Such a tag is never added to deletedTags, so it is not offered for
                    // content removal.
                    if (deleteTagOrBundleResponse == DialogResultEx.No || deleteTagOrBundleResponse == DialogResultEx.NoToAll)
                    {
                        bundlesToRemove.Add(selItem);
                        continue;
                    }
                }
                tagsToRemove.Add(tag);
            }

            // Bundle instances are removed first, then the tags, and deletedTags is a set, so the
            // same tag name from several selections appears once.
            bundles.RemoveTagBundles(bundlesToRemove);
            tags.Remove(tagsToRemove);
            deletedTags.AddAll(tagsToRemove);

            return deleteTagOrBundleResponse;
        }

        /// <summary>
        /// The message names the tag and its collection. To-all buttons appear only when more
        /// prompts can follow.
        /// </summary>
        private DialogResultEx PromptDeleteTagOrBundle(TagBundleListItem item, bool lastItem)
        {
            string message = string.Format(Resources.EM_TagConfig_DeleteTagAllBundledInstances, item.Name, GetTagCollectionName(item));
            MessageBoxButtonsEx buttons;
            if (!lastItem)
            {
                buttons = MessageBoxButtonsEx.YesYesToAllNoNoToAll;
            }
            else
            {
                buttons = MessageBoxButtonsEx.YesNo;
            }
            var result = MessageAndProgressForm.Show(message, Resources.EM_TagConfig_DeleteTagAllBundledInstances_Caption,
                buttons, MessageBoxIcon.Question);
            return result;
        }

        /// <summary>
        /// Returns the bundle root's name, the localized personal label for the personal root, or
        /// empty when there is no root.
        /// </summary>
        private static string GetTagCollectionName(TagBundleListItem item)
        {
            var bundleRoot = item.BundleRoot;
            if (bundleRoot != null)
            {
                if (!bundleRoot.IsPersonalRoot)
                {
                    return bundleRoot.Name;
                }
                return Resources.Config_TagsPersonalBundle;
            }
            return string.Empty;
        }

        /// <summary>
        /// In child mode the selected item is appended after its children, so listItemsToDelete[0]
        /// is the first child when there is one; that item's Tags collection is the one used in
        /// ChooseDeleteTagOrBundle.
        /// </summary>
        private List<TagBundleListItem> GetListItemsToDelete(TagBundleListItem selectedItem, bool deleteChildTagsMode)
        {
            List<TagBundleListItem> listItemsToDelete;

            if (deleteChildTagsMode)
            {
                listItemsToDelete = bundles.GetChildListItems(selectedItem);
                listItemsToDelete.Add(selectedItem);
            }
            else
            {
                listItemsToDelete = new List<TagBundleListItem>();
                listItemsToDelete.Add(selectedItem);
            }
            return listItemsToDelete;
        }

        /// <summary>
        /// Prompts per tag until a to-all answer. NoToAll stops the loop, No skips the tag, and Yes
        /// or YesToAll deletes it from content. ForceSave runs before every tag, whatever the
        /// answer. Example with 3 tags: the first prompt offers to-all buttons, YesToAll there
        /// deletes all three, and the third tag's prompt would show no to-all buttons.
        /// </summary>
        private void RemoveTagsFromContent(ICollectionValue<Tag> tagsToDelete)
        {
            int j = 0;
            DialogResultEx result = DialogResultEx.None;
            foreach (Tag tag in tagsToDelete)
            {
                cancellable.ForceSave();

                if (result != DialogResultEx.YesToAll && result != DialogResultEx.NoToAll)
                {
                    bool isLastTag = j == (tagsToDelete.Count - 1);
                    result = Tags.ShowDeleteTagOnContentPrompt(tag.Name, !isLastTag);
                }

                switch (result)
                {
                    case DialogResultEx.NoToAll:
                        return;
                    case DialogResultEx.YesToAll:
                    case DialogResultEx.Yes:
                        Tags.DeleteTagOnContent(tag);
                        break;
                }
                j++;
            }
        }

        /// <summary>
        /// Prompts once if any item belongs to a group root; otherwise passes without asking.
        /// </summary>
        private bool CheckModifyGroupTags(List<TagBundleListItem> items)
        {
            bool groupsTagsWillBeChanged = false;
            foreach (var item in items)
            {
                if (item.BundleRoot.IsGroupRoot)
                {
                    groupsTagsWillBeChanged = true;
                    break;
                }
            }
            return (!groupsTagsWillBeChanged || CheckModifyGroupTagsPrompt());
        }

        /// <summary>
        /// One item is named in the prompt; several are given as a count.
        /// </summary>
        private DialogResultEx GetDeleteTagsPromptResult(List<TagBundleListItem> selectedListItems, bool deleteChildTagsMode)
        {
            DialogResultEx result;
            if (selectedListItems.Count == 1)
            {
                var selectedItem = selectedListItems[0];
                result = Tags.ShowDeleteTagPrompt(selectedItem.Name, deleteChildTagsMode);
            }
            else
            {
                result = Tags.ShowDeleteTagsPrompt(selectedListItems.Count, deleteChildTagsMode);
            }
            return result;
        }

        /// <summary>
        /// Follows the tree's Selection order and drops nodes whose record is not a
        /// TagBundleListItem.
        /// </summary>
        private List<TagBundleListItem> GetSelectedTagBundleListItems()
        {
            var selectedListItems = new List<TagBundleListItem>();
            for (int i = 0; i < tagTree.Selection.Count; i++)
            {
                TagBundleListItem item = tagTree.GetDataRecordByNode(tagTree.Selection[i]) as TagBundleListItem;
                if (item != null)
                {
                    selectedListItems.Add(item);
                }
            }

            return selectedListItems;
        }

        private List<TreeListNode> GetSelectedTreeListNodes()
        {
            var result = new List<TreeListNode>();
            for (int i = 0; i < tagTree.Selection.Count; i++)
            {
                result.Add(tagTree.Selection[i]);
            }

            return result;
        }

        private void renameTagItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            RenameSelectedTag();
        }

        /// <summary>
        /// Grants the one-shot edit permission that tagTree_ShowingEditor checks and clears.
        /// </summary>
        public void RenameSelectedTag()
        {
            editorActivationAllowed = true;
            tagTree.ShowEditor();
        }

        #endregion

        /// <summary>
        /// A placeholder or an item being added may always open the editor; an existing non-root
        /// tag may do so only with the one-shot flag. Anything not being added still passes the
        /// group-root confirmation. The flag is cleared whether or not the editor opens, so each
        /// Return, F2 or rename grants exactly one attempt.
        /// </summary>
        private void tagTree_ShowingEditor(object sender, CancelEventArgs e)
        {
            log.Info("Showing Editor: " + sortCalls);

			TagBundleListItem itemUnderEditor = tagTree.GetDataRecordByNode(tagTree.FocusedNode) as TagBundleListItem;

			bool allowShowEditor = false;
			if (itemUnderEditor != null)
			{
				if (itemUnderEditor.IsNewTagPlaceholder || itemUnderEditor.Adding)
				{
					allowShowEditor = true;
				}
				else if (!itemUnderEditor.IsBundleRoot && editorActivationAllowed)
				{
					allowShowEditor = true;
				}
			}

            // A null item leaves allowShowEditor false, so the short-circuit never dereferences
            // it.
            if (!allowShowEditor || (!itemUnderEditor.Adding && !CheckModifyGroupTags(itemUnderEditor)))
            {
                e.Cancel = true;
            }

            editorActivationAllowed = false;
        }

        /// <summary>
        /// Items being added are completed with their current Name. Existing items go through
        /// RenameTag. The placeholder is skipped because its Return key handler already added the
        /// tag. SelectionChanged is raised in every case.
        /// </summary>
        private void tagTree_HiddenEditor(object sender, EventArgs e)
        {
            log.Info("Hidden editor: " + sortCalls);

            var bundleListItem = tagTree.GetDataRecordByNode(tagTree.FocusedNode) as TagBundleListItem;
            if (bundleListItem != null && !bundleListItem.IsNewTagPlaceholder)
            {
                if (bundleListItem.Adding)
                {
                    bundles.EndAddingNewTag(bundleListItem, bundleListItem.Name);
                }
                else
                {
                    RenameTag(bundleListItem);
                }
            }

            OnSelectionChanged();
            log.Info("End Hidden editor: " + sortCalls);
        }

        /// <summary>
        /// Acts only when the name recorded in ValidatingEditor is non-empty and differs from the
        /// new one. The content prompt is shown first, but the tag is renamed in Tags whatever the
        /// answer. Only a Yes also saves and renames the tag on content.
        /// </summary>
        private void RenameTag(TagBundleListItem bundleListItem)
        {
            Tags tags = bundles.GetTagsForListItem(bundleListItem);
            if (tags != null && !string.IsNullOrEmpty(oldBundleName) && !oldBundleName.Equals(bundleListItem.Name))
            {
                DialogResultEx result = Tags.ShowRenameTagOnContentPrompt(oldBundleName, bundleListItem.BundleRoot.IsGroupRoot);

                Tag tagToRename = new Tag(oldBundleName);
                Tag replacementTag = new Tag(bundleListItem.Name);

                tags.Rename(tagToRename, replacementTag);
                oldBundleName = string.Empty;

                if (result == DialogResultEx.Yes)
                {
                    cancellable.ForceSave();
                    Tags.RenameTagOnContent(tagToRename, replacementTag);
                }
            }
        }

        /// <summary>
        /// Runs before the edited value is posted, so the record's Name is still the pre-edit name;
        /// placeholders and items being added are not recorded.
        /// </summary>
        private void tagTree_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            log.Info("Validating editor: " + sortCalls);
            TagBundleListItem bundleListItem = tagTree.GetDataRecordByNode(tagTree.FocusedNode) as TagBundleListItem;
            if (bundleListItem != null && !bundleListItem.IsNewTagPlaceholder && !bundleListItem.Adding)
            {
                oldBundleName = bundleListItem.Name;
            }
        }

        /// <summary>
        /// Only placeholder rows use newTagTextEdit; all other rows keep the column's default
        /// editor.
        /// </summary>
        private void tagTree_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            var item = tagTree.GetDataRecordByNode(e.Node) as TagBundleListItem;
            if (item != null && item.IsNewTagPlaceholder)
            {
                e.RepositoryItem = newTagTextEdit;
            }
        }

        #region NewTag text editor control events

        /// <summary>
        /// On Return, trimmed non-empty text becomes a new tag under the placeholder's parent at
        /// index 1, while blank text just closes the editor. Handled stops the key from reaching
        /// the tree.
        /// </summary>
        private void newTagTextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                var editor = sender as DevExpress.XtraEditors.TextEdit;
                if (editor != null)
                {
                    string text = editor.Text.Trim();
                    if (!string.IsNullOrEmpty(text))
                    {
                        TreeListNode currentNode = tagTree.FocusedNode;
                        TreeListNode parentNode = currentNode.ParentNode;
                        TagBundleListItem bundleListItem = tagTree.GetDataRecordByNode(parentNode) as TagBundleListItem;

                        bundles.AddNewTag(bundleListItem, 1, text);
                    }
                    e.Handled = true;
                    tagTree.HideEditor();
                }
            }
        }

        /// <summary>
        /// Swallows forbidden characters typed into the placeholder editor and shows the hint.
        /// </summary>
        private void newTagTextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (forbiddenTagEditorChars.IndexOf(e.KeyChar) != -1)
            {
                e.Handled = true;
                ShowForbiddenCharsTooltip(sender as Control);
            }
        }

        /// <summary>
        /// Does the same filtering for the tree's regular in-place editor, anchoring the hint on
        /// the active editor.
        /// </summary>
        private void tagTree_EditorKeyPress(object sender, KeyPressEventArgs e)
        {
            if (forbiddenTagEditorChars.IndexOf(e.KeyChar) != -1)
            {
                e.Handled = true;
                var editor = tagTree.ActiveEditor;
                if (editor != null)
                {
                    ShowForbiddenCharsTooltip(editor);
                }
            }
        }

        /// <summary>
        /// The control's Location is relative to its parent and is converted with this control's
        /// PointToScreen; the hint then appears 15 pixels lower.
        /// </summary>
        private void ShowForbiddenCharsTooltip(Control showForControl)
        {
            if (showForControl != null)
            {
                Point showPoint = PointToScreen(showForControl.Location);
                showPoint.Y += 15;
                tooltip.ShowHint(Resources.EM_TagBundler_NewTag_InvalidCharsInput, showPoint);
            }
        }

        /// <summary>
        /// The placeholder always displays the watermark text instead of its value.
        /// </summary>
        private void newTagTextEdit_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            e.DisplayText = Resources.Config_TagsAddTagWatermark;
        }

        /// <summary>
        /// Together with the parse handler, this keeps the placeholder's edit value empty in both
        /// directions, so typed text is used only by the Return key handler and never posted to the
        /// record.
        /// </summary>
        private void newTagTextEdit_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            e.Value = string.Empty;
        }

        private void newTagTextEdit_ParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            e.Value = string.Empty;
        }
        #endregion

        /// <summary>
        /// Greys out the placeholder row so it reads as a prompt, not a tag.
        /// </summary>
        private void tagTree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            TagBundleListItem item = tagTree.GetDataRecordByNode(e.Node) as TagBundleListItem;

            if (item != null && item.IsNewTagPlaceholder)
            {
                e.Appearance.ForeColor = SystemColors.GrayText;
            }
        }

        /// <summary>
        /// The personal root shows the localized label instead of its stored name.
        /// </summary>
        private void tagTree_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
            TagBundleListItem item = tagTree.GetDataRecordByNode(e.Node) as TagBundleListItem;
            if (item != null && item.IsPersonalRoot)
            {
                e.Value = Resources.Config_TagsPersonalBundle;
            }
        }

        /// <summary>
        /// Reapplies the cached expand states after the data source reloads nodes.
        /// </summary>
        private void tagTree_NodesReloaded(object sender, EventArgs e)
        {
            if (expandedTags != null)
            {
                expandedTags.LoadCachedTreeNodeStates(tagTree);
            }
        }

        private void tagTree_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
        }

        /// <summary>
        /// Moves every selected node to the position of e.Node in its new parent, taking nodes from
        /// the highest Id down. After the first same-parent node that was above the drop point,
        /// each further one lowers the drop index by one, floored at 0. Example: drop index 5 with
        /// selected siblings at Index 1 and 3 moves the first to 5 and the second to 4.
        /// </summary>
        private void tagTree_AfterDragNode(object sender, NodeEventArgs e)
        {
            try
            {
                TreeListNode parentNode = e.Node.ParentNode;
                TagBundleListItem parentItem = tagTree.GetDataRecordByNode(parentNode) as TagBundleListItem;
                var selectedNodes = GetSelectedTreeListNodes();

                // sort by highest Id to lowest
                selectedNodes.Sort(delegate(TreeListNode x, TreeListNode y) { return y.Id.CompareTo(x.Id); });

                int dropIndex = parentNode.Nodes.IndexOf(e.Node);
                int dropCount = 0;

                for (int i = 0; i < selectedNodes.Count; i++)
                {
                    bool drop = false;
                    TreeListNode node = selectedNodes[i];
                    TagBundleListItem item = tagTree.GetDataRecordByNode(node) as TagBundleListItem;
                    if (item.ParentId == parentItem.Id && item.Index < dropIndex)
                    {
                        drop = true;
                        dropCount++;
                    }
                    if (drop && dropCount > 1)
                    {
                        dropIndex--;
                        dropIndex = Math.Max(0, dropIndex);
                    }

                    bundles.MoveBundle(item, parentItem, dropIndex);
                }
            }
            finally
            {
                // Closes the sort batch opened in tagTree_DragDrop and caches the expand states
                // after the move.
                tagTree.EndSort();
                expandedTags.CacheAllExpandedNodesState(tagTree);
            }
        }

        /// <summary>
        /// Focuses the personal root's placeholder and opens its editor; when none exists, null is
        /// passed as the focused node.
        /// </summary>
        public void SetFocusToPersonalRoot()
        {
            tagTree.SetFocusedNode(FindPersonalRootNewTagPrototype());
            tagTree.ShowEditor();
        }

        /// <summary>
        /// Replaces name sorting with the items' Index order: records that are not list items sort
        /// first and equal Index values compare as 0. Example: Index 2 against Index 5 gives -1.
        /// </summary>
        private void tagTree_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            sortCalls++;
            TagBundleListItem item1 = tagTree.GetDataRecordByNode(e.Node1) as TagBundleListItem;
            TagBundleListItem item2 = tagTree.GetDataRecordByNode(e.Node2) as TagBundleListItem;

            if (item1 == null && item2 == null)
            {
                e.Result = 0;
                return;
            }
            if (item2 == null)
            {
                e.Result = 1;
                return;
            }
            if (item1 == null)
            {
                e.Result = -1;
                return;
            }
            if (item1.Index > item2.Index)
            {
                e.Result = 1;
                return;
            }
            if (item1.Index < item2.Index)
            {
                e.Result = -1;
                return;
            }

            e.Result = 0;
        }

        private void tagTree_DragCancelNode(object sender, EventArgs e)
        {
        }

        #region Arrow commands

        /// <summary>
        /// Moves items in ascending Index order inside one sort batch, so adjacent items keep
        /// together. Example: items at 2 and 3 become 1 and 2.
        /// </summary>
        public void MoveSelectedTagUp()
        {
            List<TagBundleListItem> items = GetSelectedTagBundleListItems();
            items.Sort(delegate(TagBundleListItem x, TagBundleListItem y) { return x.Index.CompareTo(y.Index); });

            tagTree.BeginSort();
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] != null)
                {
                    bundles.MoveUp(items[i]);
                }
            }
            tagTree.EndSort();
        }

        /// <summary>
        /// Mirrors MoveSelectedTagUp in descending Index order, so items at 3 and 2 become 4 and 3.
        /// </summary>
        public void MoveSelectedTagDown()
        {
            List<TagBundleListItem> items = GetSelectedTagBundleListItems();
            items.Sort(delegate(TagBundleListItem x, TagBundleListItem y) { return y.Index.CompareTo(x.Index); });

            tagTree.BeginSort();
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] != null)
                {
                    bundles.MoveDown(items[i]);
                }
            }
            tagTree.EndSort();
        }

        #endregion

        /// <summary>
        /// Opens the sort batch that tagTree_AfterDragNode closes in its finally block.
        /// </summary>
        private void tagTree_DragDrop(object sender, DragEventArgs e)
        {
            tagTree.BeginSort();
        }

        private void sortAllChildTagsItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SortCurrentTagChildren();
        }

        /// <summary>
        /// Sorts the children of the focused item.
        /// </summary>
        public void SortCurrentTagChildren()
        {
            bundles.SortChildren(SelectedListItem);
        }

        private void SortAllBundlesMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            bundles.SortAllBundles();
        }

        /// <summary>
        /// KeyData includes modifiers, so only a bare Return or F2 in the Regular state grants the
        /// edit permission, and every other key clears it. Delete removes the selection without
        /// child tags.
        /// </summary>
        private void tagTree_KeyDown(object sender, KeyEventArgs e)
        {
            editorActivationAllowed = (tagTree.State == TreeListState.Regular 
                && (e.KeyData == Keys.Return || e.KeyData == Keys.F2));

            if (e.KeyData == Keys.Delete)
            {
                RemoveSelectedTags();
            }
        }

        private void tagTree_SelectionChanged(object sender, EventArgs e)
        {
            OnSelectionChanged();
        }

        private void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, new SelectionChangedEventArgs(GetSelectedTagBundleListItems()));
            }
        }

        private void tagTree_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {

        }

        /// <summary>
        /// False for an empty selection; true as soon as one selected item is a bundle root or the
        /// placeholder.
        /// </summary>
        public bool AnyBundleRootOrNewTagTempleateSelected()
        {
            var selectedItems = GetSelectedTagBundleListItems();
            foreach (var item in selectedItems)
            {
                if (item.IsBundleRoot ||
                    item.BundleType == TagBundleListItem.BundleTypeFlag.NewTagPlaceholder)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores the node's new collapsed state in the cache.
        /// </summary>
        private void tagTree_AfterCollapse(object sender, NodeEventArgs e)
        {
            if (expandedTags != null)
            {
                expandedTags.CacheNodeExpandedState(e.Node);
            }
        }

        /// <summary>
        /// Stores the node's new expanded state in the cache.
        /// </summary>
        private void tagTree_AfterExpand(object sender, NodeEventArgs e)
        {
            if (expandedTags != null)
            {
                expandedTags.CacheNodeExpandedState(e.Node);
            }
        }

        /// <summary>
        /// Builds a TagTreeNodeState for the node: group root, plain root, placeholder with the
        /// default color, or the tag's settings, with defaults when none exist. Its ToString is the
        /// image-list key, so each distinct state is rendered only once.
        /// </summary>
        private void tagTree_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            TagBundleListItem item = tagTree.GetDataRecordByNode(e.Node) as TagBundleListItem;
            if (item != null)
            {
                TagTreeNodeState nodeState;
                if (item.IsBundleRoot)
                {
                    if (item.IsGroupRoot)
                    {
                        nodeState = new TagTreeNodeState { IsGroupRoot = true };
                    }
                    else
                    {
                        nodeState = new TagTreeNodeState { IsRootNode = true };
                    }
                }
                else if (item.IsNewTagPlaceholder)
                {
                    nodeState = new TagTreeNodeState { IsPrivate = false, TagColor = masterConfiguration.UserConfiguration.DefaultTagColor };
                }
                else
                {
                    TagSettings settings = masterConfiguration.UserConfiguration.AllTagsSettings.SettingsForTag(item.Name);
                    if (settings == null)
                    {
                        settings = new TagSettings();
                    }
                    nodeState = new TagTreeNodeState(settings);
                }

                if (!tagColorImageList.Images.ContainsKey(nodeState.ToString()))
                {
                    var module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                    // Asks for the glowing image variant when the host version reported by the
                    // add-in module is 12 or higher.
                    bool glow = module.OutlookVersion >= 12;
                    var image = TreeNodeStateImageProvider.GetImage(nodeState, glow);
                    tagColorImageList.Images.Add(nodeState.ToString(), image);
                }

                int imageIndex = tagColorImageList.Images.IndexOfKey(nodeState.ToString());
                e.NodeImageIndex = imageIndex;
            }
        }

        /// <summary>
        /// Uses the fixed indices from InitImageLists: 2 for bundle roots, 1 for tags with any
        /// action set, and 0 otherwise.
        /// </summary>
        private void tagTree_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            var item = tagTree.GetDataRecordByNode(e.Node) as TagBundleListItem;
            if (item != null)
            {
                if (item.IsBundleRoot)
                {
                    e.NodeImageIndex = 2;
                }
                else
                {
                    TagSettings settings = masterConfiguration.UserConfiguration.AllTagsSettings.SettingsForTag(item.Name);
                    if (settings == null)
                    {
                        settings = new TagSettings();
                    }
                    if (settings.TagActions.HasActionSet())
                    {
                        e.NodeImageIndex = 1;
                    }
                    else
                    {
                        e.NodeImageIndex = 0;
                    }
                }
            }
        }

        public override void Refresh()
        {
            tagTree.Refresh();
            tagTree.Refresh();
            base.Refresh();
        }

        public void ExpandAll()
        {
            tagTree.ExpandAll();
        }

        public void CollapseAll()
        {
            tagTree.CollapseAll();
        }

        /// <summary>
        /// Works only while the search menu item is enabled; that state was last set on right
        /// click. The loop breaks after index 5, so at most six selected nodes are read. Their
        /// names go to the add-in's search form.
        /// </summary>
        public void SearchForTags()
        {
            if (!barButtonItemSearchTag.Enabled)
            {
                return;
            }

            List<string> selectedTags = new List<string>();

            for (int i = 0; i < tagTree.Selection.Count; i++)
            {
                TagBundleListItem item = tagTree.GetDataRecordByNode(tagTree.Selection[i]) as TagBundleListItem;
                if (item != null)
                {
                    selectedTags.Add(item.Name);
                }

                if (i > 4)
                {
                    break;
                }
            }

            if (selectedTags.Count > 0)
            {
                AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                addin.SearchForm.ExecuteTagsQuery(selectedTags, true, false);
            }
        }

        private void barButtonItemSearchTag_ItemClick(object sender, ItemClickEventArgs e)
        {
            SearchForTags();
        }

        /// <summary>
        /// Disposes the components container, which owns the popup menu, bar manager and
        /// controller, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// KeyFieldName Id and ParentFieldName ParentId build the hierarchy from the flat data
        /// source. The ascending sort on the Name column is what makes the tree call
        /// CompareNodeValues. AutoChangeParent is off, and the drag handlers perform all moves
        /// through bundles.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tagTree = new TreeList();
            colTagName = new TreeListColumn();
            newTagTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            popupMenu1 = new PopupMenu(components);
            addTagItem = new BarButtonItem();
            addChildTagItem = new BarButtonItem();
            removeTagItem = new BarButtonItem();
            deleteTagAndAllChildTagsMenuItem = new BarButtonItem();
            renameTagItem = new BarButtonItem();
            sortAllChildTagsItem = new BarButtonItem();
            SortAllBundlesMenuItem = new BarButtonItem();
            barButtonItemSearchTag = new BarButtonItem();
            barManager1 = new BarManager(components);
            barAndDockingController1 = new BarAndDockingController(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            barListItem1 = new BarListItem();
            barLinkContainerItem1 = new BarLinkContainerItem();
            barButtonItem4 = new BarButtonItem();
            ((ISupportInitialize)tagTree).BeginInit();
            ((ISupportInitialize)newTagTextEdit).BeginInit();
            ((ISupportInitialize)popupMenu1).BeginInit();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)barAndDockingController1).BeginInit();
            SuspendLayout();
            // 
            // tagTree
            // 
            tagTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            tagTree.Columns.AddRange(new TreeListColumn[] { colTagName });
            tagTree.Dock = DockStyle.Fill;
            tagTree.KeyFieldName = "Id";
            tagTree.Location = new Point(0, 0);
            tagTree.Name = "tagTree";
            tagTree.OptionsBehavior.AllowIncrementalSearch = true;
            tagTree.OptionsBehavior.AutoChangeParent = false;
            tagTree.OptionsBehavior.AutoMoveRowFocus = true;
            tagTree.OptionsBehavior.DragNodes = true;
            tagTree.OptionsBehavior.EnableFiltering = true;
            tagTree.OptionsBehavior.ExpandNodesOnIncrementalSearch = true;
            tagTree.OptionsBehavior.ImmediateEditor = false;
            tagTree.OptionsSelection.InvertSelection = true;
            tagTree.OptionsSelection.MultiSelect = true;
            tagTree.OptionsView.ShowColumns = false;
            tagTree.OptionsView.ShowFocusedFrame = false;
            tagTree.OptionsView.ShowHorzLines = false;
            tagTree.OptionsView.ShowIndicator = false;
            tagTree.OptionsView.ShowVertLines = false;
            tagTree.ParentFieldName = "ParentId";
            tagTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { newTagTextEdit });
            tagTree.Size = new Size(559, 390);
            tagTree.TabIndex = 0;
            tagTree.AfterDragNode += new NodeEventHandler(tagTree_AfterDragNode);
            tagTree.CompareNodeValues += new CompareNodeValuesEventHandler(tagTree_CompareNodeValues);
            tagTree.NodesReloaded += new EventHandler(tagTree_NodesReloaded);
            tagTree.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(tagTree_CustomDrawNodeCell);
            tagTree.KeyDown += new KeyEventHandler(tagTree_KeyDown);
            tagTree.SelectionChanged += new EventHandler(tagTree_SelectionChanged);
            tagTree.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(tagTree_CustomNodeCellEdit);
            tagTree.AfterCollapse += new NodeEventHandler(tagTree_AfterCollapse);
            tagTree.EditorKeyPress += new KeyPressEventHandler(tagTree_EditorKeyPress);
            tagTree.DragOver += new DragEventHandler(tagBundleTree_DragOver);
            tagTree.AfterExpand += new NodeEventHandler(tagTree_AfterExpand);
            tagTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(tagTree_FocusedNodeChanged);
            tagTree.BeforeDragNode += new BeforeDragNodeEventHandler(tagTree_BeforeDragNode);
            tagTree.BeforeFocusNode += new BeforeFocusNodeEventHandler(tagTree_BeforeFocusNode);
            tagTree.MouseClick += new MouseEventHandler(tagTree_MouseClick);
            tagTree.DragCancelNode += new EventHandler(tagTree_DragCancelNode);
            tagTree.GetStateImage += new GetStateImageEventHandler(tagTree_GetStateImage);
            tagTree.HiddenEditor += new EventHandler(tagTree_HiddenEditor);
            tagTree.GetNodeDisplayValue += new GetNodeDisplayValueEventHandler(tagTree_GetNodeDisplayValue);
            tagTree.ShowingEditor += new CancelEventHandler(tagTree_ShowingEditor);
            tagTree.DragDrop += new DragEventHandler(tagTree_DragDrop);
            tagTree.GetSelectImage += new GetSelectImageEventHandler(tagTree_GetSelectImage);
            tagTree.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(tagTree_ValidatingEditor);
            // 
            // colTagName
            // 
            colTagName.Caption = "Tag Name";
            colTagName.FieldName = "Name";
            colTagName.Name = "colTagName";
            colTagName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            colTagName.Visible = true;
            colTagName.VisibleIndex = 0;
            // 
            // newTagTextEdit
            // 
            newTagTextEdit.AppearanceFocused.BackColor = Color.Orange;
            newTagTextEdit.AppearanceFocused.Options.UseBackColor = true;
            newTagTextEdit.AutoHeight = false;
            newTagTextEdit.Name = "newTagTextEdit";
            newTagTextEdit.KeyPress += new KeyPressEventHandler(newTagTextEdit_KeyPress);
            newTagTextEdit.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(newTagTextEdit_FormatEditValue);
            newTagTextEdit.KeyDown += new KeyEventHandler(newTagTextEdit_KeyDown);
            newTagTextEdit.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(newTagTextEdit_ParseEditValue);
            newTagTextEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(newTagTextEdit_CustomDisplayText);
            // 
            // popupMenu1
            // 
            popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(addTagItem),
                new LinkPersistInfo(addChildTagItem),
                new LinkPersistInfo(removeTagItem, true),
                new LinkPersistInfo(deleteTagAndAllChildTagsMenuItem),
                new LinkPersistInfo(renameTagItem, true),
                new LinkPersistInfo(sortAllChildTagsItem, true),
                new LinkPersistInfo(SortAllBundlesMenuItem),
                new LinkPersistInfo(barButtonItemSearchTag, true)});
            popupMenu1.Manager = barManager1;
            popupMenu1.Name = "popupMenu1";
            // 
            // addTagItem
            // 
            addTagItem.Caption = Resources.TagBundler_menuAddTag;
            addTagItem.Glyph = Resources.Add;
            addTagItem.Id = 10;
            addTagItem.Name = "addTagItem";
            addTagItem.ItemClick += new ItemClickEventHandler(addTagItem_ItemClick);
            // 
            // addChildTagItem
            // 
            addChildTagItem.Caption = Resources.TagBundler_menuAddChildTag;
            addChildTagItem.Glyph = Resources.import;
            addChildTagItem.Id = 12;
            addChildTagItem.Name = "addChildTagItem";
            addChildTagItem.ItemClick += new ItemClickEventHandler(addChildTagItem_ItemClick);
            // 
            // removeTagItem
            // 
            removeTagItem.Caption = "Delete Tag(s)";
            removeTagItem.Glyph = Resources.Delete;
            removeTagItem.Id = 2;
            removeTagItem.Name = "removeTagItem";
            removeTagItem.ItemClick += new ItemClickEventHandler(removeTagItem_ItemClick);
            // 
            // deleteTagAndAllChildTagsMenuItem
            // 
            deleteTagAndAllChildTagsMenuItem.Caption = "Delete Tag(s) and All Child Tags";
            deleteTagAndAllChildTagsMenuItem.Glyph = Resources.DeleteChildTags;
            deleteTagAndAllChildTagsMenuItem.Id = 13;
            deleteTagAndAllChildTagsMenuItem.Name = "deleteTagAndAllChildTagsMenuItem";
            deleteTagAndAllChildTagsMenuItem.ItemClick += new ItemClickEventHandler(deleteTagAndAllChildTagsMenuItem_ItemClick);
            // 
            // renameTagItem
            // 
            renameTagItem.Caption = Resources.TagBundler_menuRenameTag;
            renameTagItem.Glyph = Resources.rename;
            renameTagItem.Id = 11;
            renameTagItem.Name = "renameTagItem";
            renameTagItem.ItemClick += new ItemClickEventHandler(renameTagItem_ItemClick);
            // 
            // sortAllChildTagsItem
            // 
            sortAllChildTagsItem.Caption = Resources.TagBundler_menuSortChildTags;
            sortAllChildTagsItem.Id = 5;
            sortAllChildTagsItem.Name = "sortAllChildTagsItem";
            sortAllChildTagsItem.ItemClick += new ItemClickEventHandler(sortAllChildTagsItem_ItemClick);
            // 
            // SortAllBundlesMenuItem
            // 
            SortAllBundlesMenuItem.Caption = Resources.TagBundler_menuSortAllBundles;
            SortAllBundlesMenuItem.Id = 6;
            SortAllBundlesMenuItem.Name = "SortAllBundlesMenuItem";
            SortAllBundlesMenuItem.ItemClick += new ItemClickEventHandler(SortAllBundlesMenuItem_ItemClick);
            // 
            // barButtonItemSearchTag
            // 
            barButtonItemSearchTag.Caption = "Search for this Tag";
            barButtonItemSearchTag.Glyph = Resources.MagGlassSmall;
            barButtonItemSearchTag.Hint = "Open Search to automatically show everything tagged with the selected tag(s) in your default search locations";
            barButtonItemSearchTag.Id = 14;
            barButtonItemSearchTag.Name = "barButtonItemSearchTag";
            barButtonItemSearchTag.ItemClick += new ItemClickEventHandler(barButtonItemSearchTag_ItemClick);
            // 
            // barManager1
            // 
            barManager1.Controller = barAndDockingController1;
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] {
                removeTagItem,
                barListItem1,
                barLinkContainerItem1,
                sortAllChildTagsItem,
                SortAllBundlesMenuItem,
                addTagItem,
                renameTagItem,
                addChildTagItem,
                deleteTagAndAllChildTagsMenuItem,
                barButtonItemSearchTag});
            barManager1.MaxItemId = 15;
            // 
            // barAndDockingController1
            // 
            barAndDockingController1.PaintStyleName = "Skin";
            barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // barListItem1
            // 
            barListItem1.Caption = "barListItem1";
            barListItem1.Id = 3;
            barListItem1.Name = "barListItem1";
            // 
            // barLinkContainerItem1
            // 
            barLinkContainerItem1.Caption = "barLinkContainerItem1";
            barLinkContainerItem1.Id = 4;
            barLinkContainerItem1.Name = "barLinkContainerItem1";
            // 
            // barButtonItem4
            // 
            barButtonItem4.Id = -1;
            barButtonItem4.Name = "barButtonItem4";
            // 
            // TagBundler
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(tagTree);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "TagBundler";
            Size = new Size(559, 390);
            ((ISupportInitialize)tagTree).EndInit();
            ((ISupportInitialize)newTagTextEdit).EndInit();
            ((ISupportInitialize)popupMenu1).EndInit();
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)barAndDockingController1).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
