/*
 * A tag tree control lets the user turn tags on and off in a tag filter model. Clicking a node's
 * state or select image, or pressing Space, flips the tag's filter condition in the model. The
 * model's PropertyChanged event triggers a redraw, and the redraw asks for each node's image
 * again, so the images always come from the model's current conditions. When a node is expanded or
 * collapsed, its state is cached in the add-in configuration. After a data reload the cached
 * states are restored, with those handlers detached so the restore does not write back into the
 * cache.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Grid;
using System.ComponentModel;
using Dorsaren.Domain;
using Dorsaren.Forms;
using Dorsaren.Forms.Controls;
using Dorsaren.Forms.Filter;
using Dorsaren.Model.Filter;
using Dorsaren.Domain.Config;

namespace Dorsaren.Forms.Filter
{
	public partial class FilterByTagTree : UserControl
	{
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private FilterByTagTreeModel model;
		private int eventHandlersCount;
		private MasterConfiguration masterConfiguration;

		/// <summary>
		/// Looks up the add-in instance on every access and returns the Tagger entry. It returns
		/// null when the current instance is not an AddinModule, and every caller then skips
		/// caching.
		/// </summary>
		private ExpandedTags expandedTags
		{
			get
			{
				AddinModule tagAddIn = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
				if (tagAddIn != null)
				{
					return tagAddIn.Configuration.TagTreeExpandedTags[TagTreeLocation.Tagger];
				}
				return null;
			}
		}

		public FilterByTagTree()
		{
			InitializeComponent();

			// The tree's appearances below copy the control's color, so focused and selected rows
			// get no highlight background of their own.
			if (ApplicationConfiguration.GetInstance().ColorScheme == "Silver")
            {
                this.BackColor = ColorScheme.GetBackColor();
			}
            else
            {
                this.BackColor = ColorScheme.GetLightBackColor();
            }
			this.tagFilterTree.Appearance.Empty.BackColor = this.BackColor;
			this.tagFilterTree.Appearance.Row.BackColor = this.BackColor;
			this.tagFilterTree.Appearance.FixedLine.BackColor = this.BackColor;
			this.tagFilterTree.Appearance.FocusedCell.BackColor = this.BackColor;
			this.tagFilterTree.Appearance.FocusedRow.BackColor = this.BackColor;
			this.tagFilterTree.Appearance.SelectedRow.BackColor = this.BackColor;
            // The counter starts at 0, so this attaches the expand and collapse handlers once.
            EnableExpandEvents();

		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FilterByTagTreeModel Model
		{
			get
			{
				return model;
			}
			set
			{
				// A null value only clears the field. The tree keeps its current data source.
				this.model = value;
				if (this.model != null)
				{
					this.tagFilterTree.DataSource = this.model.Bundles.DataSource;
					this.model.PropertyChanged += new PropertyChangedEventHandler(model_PropertyChanged);
				}
			}
		}

		private void model_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Redrawing makes the tree raise GetStateImage again, so the check images match the
			// model's changed filter.
			tagFilterTree.LayoutChanged();
		}

		/// <summary>
		/// A tag counts as checked only when its condition is all or oneOf. A null or empty name,
		/// or any other condition such as none, gives Unchecked, so Indeterminate is never
		/// returned.
		/// </summary>
		private CheckState GetCheckState(string checkTagName)
		{
			if (!string.IsNullOrEmpty(checkTagName))
			{
				TagFilterCondition condition = model.GetTagFilterCondition(checkTagName);
				if (condition == TagFilterCondition.all || condition == TagFilterCondition.oneOf)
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
				// Unchecking stores none. Checking stores the model's current composition
				// operator, so with operator oneOf the tag is added as oneOf.
				TagFilterCondition condition = TagFilterCondition.none;
				if (checkState == CheckState.Checked)
				{
					condition = model.CompositionOperator;
				}
				model.ChangeFilter(checkTagName, condition);
			}
		}

		/// <summary>
		/// Flips a node's check state. Personal-root nodes are ignored, and so are nodes whose
		/// first column (the Name field) is empty.
		/// </summary>
		private void SetCheckedNode(TreeListNode node)
		{
			TagBundleListItem nameSlot = tagFilterTree.GetDataRecordByNode(node) as TagBundleListItem;

			if (nameSlot != null && nameSlot.IsPersonalRoot) return;

			string checkTagName = node.GetValue(0) as string;

			if (string.IsNullOrEmpty(checkTagName))
			{
				return;
			}

			CheckState state = GetCheckState(checkTagName);
			if (state == CheckState.Unchecked)
			{
				state = CheckState.Checked;
			}
			else
			{
				state = CheckState.Unchecked;
			}

			SetCheckState(checkTagName, state);


		}

		/// <summary>
		/// The image index depends on the check state and the kind of node. Unchecked: group root
		/// 5, bundle root 3, other 0. Checked: 6, 4 and 1. A node that is both a group root and a
		/// bundle root gets the group image.
		/// </summary>
		private void tagFilterTree_GetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
		{
			// bundle roots need a different image.
			TagBundleListItem name = tagFilterTree.GetDataRecordByNode(e.Node) as TagBundleListItem;
			bool isBundleRoot = false;
			if (name != null && name.IsBundleRoot)
			{
				isBundleRoot = true;
			}

			bool isGroupRoot = false;
			if (name != null && name.IsGroupRoot)
			{
				isGroupRoot = true;
			}


			CheckState state = GetCheckState(e.Node.GetValue(0) as string);
			if (state == CheckState.Unchecked)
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
			else if (state == CheckState.Checked)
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


		private void tagFilterTree_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == System.Windows.Forms.Keys.Space)
			{
				this.SetCheckedNode(tagFilterTree.FocusedNode);
			}
		}

		private void tagFilterTree_MouseDown(object sender, MouseEventArgs e)
		{
			if (MouseButtons.Left == e.Button)
			{
				this.Focus();
				TreeListHitInfo hitInfo = tagFilterTree.CalcHitInfo(new Point(e.X, e.Y));

				// Only hits on the state or select image change the filter. Clicks on the node
				// text leave it unchanged.
				if (hitInfo.HitInfoType == HitInfoType.StateImage || hitInfo.HitInfoType == HitInfoType.SelectImage)
				{
					SetCheckedNode(hitInfo.Node);
				}
			}
		}

		private void tagFilterTree_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
		{
			TagBundleListItem bundle = tagFilterTree.GetDataRecordByNode(e.Node) as TagBundleListItem;
			if (bundle != null && bundle.IsPersonalRoot)
			{
				// The personal root shows a resource caption in place of its Name value.
				e.Value = Properties.Resources.Config_TagsPersonalBundle;
			}
		}

		private void tagFilterTree_FilterNode(object sender, FilterNodeEventArgs e)
		{
			TagBundleListItem bundle = tagFilterTree.GetDataRecordByNode(e.Node) as TagBundleListItem;

			if (bundle != null && bundle.IsNewTagPlaceholder)
			{
				// Handled tells the tree to use the Visible value set here, which hides new-tag
				// placeholder rows. Other nodes keep the default filtering.
				e.Handled = true;
				e.Node.Visible = false;
			}
		}

		private void tagFilterTree_NodesReloaded(object sender, EventArgs e)
		{
			if (this.expandedTags != null)
			{
				// Restoring cached states expands and collapses nodes. The handlers are detached
				// during the restore so those changes are not cached again.
				DisableExpandEvents();
				expandedTags.LoadCachedTreeNodeStates(tagFilterTree);
				EnableExpandEvents();
			}
		}

		private void EnableExpandEvents()
		{
			// The counter stays at 0 or 1, so the handlers are never attached twice, and disabling
			// while detached does nothing.
			if (eventHandlersCount == 0)
			{
				this.tagFilterTree.AfterExpand += new NodeEventHandler(tagFilterTree_AfterExpand);
				this.tagFilterTree.AfterCollapse += new NodeEventHandler(tagFilterTree_AfterCollapse);
				eventHandlersCount++;
			}
		}

		private void DisableExpandEvents()
		{
			if (eventHandlersCount > 0)
			{
				this.tagFilterTree.AfterExpand -= new NodeEventHandler(tagFilterTree_AfterExpand);
				this.tagFilterTree.AfterCollapse -= new NodeEventHandler(tagFilterTree_AfterCollapse);
				eventHandlersCount--;
			}

		}

		private void tagFilterTree_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
		{
			TagBundleListItem n1 = tagFilterTree.GetDataRecordByNode(e.Node1) as TagBundleListItem;
			TagBundleListItem n2 = tagFilterTree.GetDataRecordByNode(e.Node2) as TagBundleListItem;

			// Sibling order follows each item's Index, not its name. For example, Index 2 against
			// 5 gives -1, so node 1 sorts first. Both nodes must map to TagBundleListItem records,
			// or the access fails.
			if (n1.Index > n2.Index)
			{
				e.Result = 1;
			}
			else if (n1.Index < n2.Index)
			{
				e.Result = -1;
			}
			else
			{
				e.Result = 0;
			}

		}

		private void tagFilterTree_AfterExpand(object sender, NodeEventArgs e)
		{
			if (this.expandedTags != null)
			{
				// Expanding and collapsing both record the node's current expanded state.
				this.expandedTags.CacheNodeExpandedState(e.Node);
			}
		}

		private void tagFilterTree_AfterCollapse(object sender, NodeEventArgs e)
		{
			if (this.expandedTags != null)
			{
				this.expandedTags.CacheNodeExpandedState(e.Node);
			}
		}

		private void tagFilterTree_GetSelectImage(object sender, DevExpress.XtraTreeList.GetSelectImageEventArgs e)
		{

		}

		private MasterConfiguration GetConfiguration()
		{
			// The configuration is fetched on the first call and reused after that.
			if (this.masterConfiguration == null)
			{
				AddinModule tagloAddIn = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
				this.masterConfiguration = tagloAddIn.MasterConfiguration;
			}
			return this.masterConfiguration;
		}

		private void dorsarenSimpleButtonCollapseAll_Click(object sender, EventArgs e)
		{
			// Clicking Collapse All folds every node, and each collapse goes through the
			// AfterCollapse handler, which caches that node's state.
			tagFilterTree.CollapseAll();
		}

		private void dorsarenSimpleButtonExpandAll_Click(object sender, EventArgs e)
		{
			tagFilterTree.ExpandAll();
		}

	}
}
