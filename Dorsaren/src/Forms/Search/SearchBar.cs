/*
 * A search pane that stacks three collapsible sections (tags, date/time and people) in a panel
 * that scrolls by hand, with a tag text box kept in step with the tag tree model in both
 * directions. When the user edits the text box, ApplyFiltersFromTagTextBoxSelector rebuilds the
 * model from the recognized tags. The updatingModel flag stops the model's own change events from
 * reloading the text box during that rebuild, and outside it a model change rewrites the text box.
 * For layout, ExtendTagFilter grows the tag section to fill free space, and setNavScrollBar
 * compares content height with the viewport and moves the inner panel's Top to scroll. Both layout
 * methods return early until Load sets isLoaded. The models are given in through properties, and
 * all but Model are handed on to the matching child controls.
 */
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraEditors;
using Dorsaren.Model.Search;
using Dorsaren.Domain;
using log4net;
using AddinExpress.MSO;

namespace Dorsaren.Forms.Search
{
	public class SearchBar : UserControl
	{
		private SearchModel model;
		/// <summary>
		/// Null until the TagTreeModel property is set. The text box and radio group handlers use
		/// it without a check, so the property has to be set before the user can edit tags or
		/// switch the mode.
		/// </summary>
		private SearchByTagTreeModel tagTreeModel;
        private MoreSearchModel peopleSearchModel;
        private DateTimeSearchModel dateTimeSearchModel;
		/// <summary>
		/// True only while ApplyFiltersFromTagTextBoxSelector runs. The two model event handlers
		/// read it to ignore changes the pane made itself.
		/// </summary>
		private bool updatingModel;
		/// <summary>
		/// Set once in SearchBar_Load and never cleared. Resize can fire before Load, when the
		/// control sizes are not yet final, so this gates both layout methods.
		/// </summary>
		private bool isLoaded;

		public SearchBar()
		{
			// Must come first, because every control used below is created there.
			InitializeComponent();

			// Suggestions are loaded before the TagsChanged and EnterKeyPressed handlers are
			// attached below.
			IntializeTagTextBoxSelector();
			// The people section starts collapsed; the first layout in ExtendTagFilter may open
			// it.
			this.panelControlPeopleContainer.Visible = false;
			// The down-arrow image matches the collapsed state set just above.
			this.dorsarenSimpleButtonExpandoMore.Image = global::Dorsaren.Properties.Resources.NewNavBarDownButton;
			this.tagTextBoxSelector.WatermarkText =
			    global::Dorsaren.Properties.Resources.TagTextBoxSelector_FindHint;
			// These two handlers are attached here in code, after InitializeComponent, not in the
			// designer section.
			this.tagTextBoxSelector.EnterKeyPressed += new System.EventHandler(this.tagTextBoxSelector_EnterKeyPressed);
			this.tagTextBoxSelector.TagsChanged += new TagsChangedEventHandler(tagTextBoxSelector_TagsChanged);

			// Replaces the fixed yellow gradient that the designer gives the three headers with
			// the colors of the current scheme.
			ColorScheme.ApplyColorToGradientPanel(this.panelControlPeopleHeader, false);
			ColorScheme.ApplyColorToGradientPanel(this.panelControlTagFilterHeader, false);
			ColorScheme.ApplyColorToGradientPanel(this.panelControlTimeHeader, false);
			ColorScheme.ApplyColorToFlatPanel(this.panelControlTagBoxPanel, false);
			this.labelControlPeople.ForeColor = ColorScheme.GetForeColor(true);
			this.labelControlTags.ForeColor = this.labelControlPeople.ForeColor;
			this.labelControlTime.ForeColor = this.labelControlPeople.ForeColor;
			this.labelControlMode.Appearance.ForeColor = ColorScheme.GetForeColor(false);
			this.radioGroupAndOr.ForeColor = ColorScheme.GetForeColor(false);

			// The comparison is exact and case-sensitive, so any other spelling takes the light
			// back color.
			if (ApplicationConfiguration.GetInstance().ColorScheme == "Silver")
			{
				this.BackColor = ColorScheme.GetFlatPanelBackColor();
				// Under the Silver scheme the tag box border takes the back color, so the border
				// does not show.
				this.panelControlTagBoxPanel.Appearance.BorderColor = this.BackColor;
			}
			else
			{
				this.BackColor = ColorScheme.GetLightBackColor();
			}
			// The child search controls and the containers take the pane's back color, so the
			// sections blend with it.
			this.searchByPeople.BackColor = this.BackColor;
			this.searchByDateTime.BackColor = this.BackColor;
			this.searchByTagTree.BackColor = this.BackColor;
			this.panelControlPeopleContainer.Appearance.BackColor = this.BackColor;
			this.panelControlTagFilterContainer.Appearance.BackColor = this.BackColor;
		}

		/// <summary>
		/// Called once from the constructor. It overwrites the comma-only DividerChars and the
		/// suggestion list set by the designer.
		/// </summary>
		private void IntializeTagTextBoxSelector()
		{
			// Replaces the designer's single comma divider with the tagger's own separators.
			this.tagTextBoxSelector.DividerChars = Tagger.TagSeparators.ToCharArray();
			// The `as` cast gives null when CurrentInstance is missing or of another type, and the
			// check below covers both cases.
			AddinModule dorsaren = AddinModule.CurrentInstance as AddinModule;
			// The add-in instance can be absent, for example at design time. In that case no
			// suggestions are loaded.
			if (dorsaren != null)
			{
				this.tagTextBoxSelector.LoadSuggestions(dorsaren.AllBundles);
			}
		}

		/// <summary>
		/// Subscribed in the TagTreeModel setter. Any property change rebuilds the whole text box
		/// text from FilteredTags; it does not patch the text.
		/// </summary>
		private void tagTreeModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Skipped while this pane is pushing text box tags into the model. Otherwise the text
			// box would be reloaded from its own edit.
			if (this.updatingModel)
			{
				return;
			}

			// Load tag textbox selector from model
			string tagString = string.Empty;
			// Lists only tags whose condition is not None, joined by commas. For example, a (set),
			// b (None), c (set) gives "a,c". With no tags this gives an empty string, which
			// empties the text box.
			foreach (string tagName in tagTreeModel.FilteredTags.Keys)
			{
				if (tagTreeModel.FilteredTags[tagName] != TagFilterCondition.None)
				{
					tagString += tagName + ",";
				}
			}
			tagString = tagString.TrimEnd(',');
			this.tagTextBoxSelector.LoadText(tagString);
		}

		/// <summary>
		/// The same guard is needed here, because ApplyFiltersFromTagTextBoxSelector calls Clear on
		/// the model while updatingModel is set.
		/// </summary>
		void tagTreeModel_ClearSearch(System.EventArgs e)
		{
			if (this.updatingModel)
			{
				return;
			}

			this.tagTextBoxSelector.LoadText("");
		}
		
		/// <summary>
		/// Logs the recognized tag count on every change, even when nothing reaches the model.
		/// </summary>
		private void tagTextBoxSelector_TagsChanged(object sender, TagsChangedEventArgs e)
		{
			log.Info("TextBoxSelector tags: " + this.tagTextBoxSelector.RecognizedTags.Count);
			if (!e.HasRecognizedTagChanges)
			{
				// Don't update the tags tree if there are no changes.
				return;
			}
			
			this.ApplyFiltersFromTagTextBoxSelector();
		}

		/// <summary>
		/// Pressing Enter only logs the count. Filtering already happened through TagsChanged.
		/// </summary>
		void tagTextBoxSelector_EnterKeyPressed(object sender, System.EventArgs e)
		{
			log.Info("TextBoxSelector tags: " + this.tagTextBoxSelector.RecognizedTags.Count);
		}
		
		/// <summary>
		/// Rebuilds the tree model from nothing, using the recognized tags only. Text the selector
		/// did not recognize never reaches the model.
		/// </summary>
		private void ApplyFiltersFromTagTextBoxSelector()
		{
			// Load model from tag textbox selector
			this.updatingModel = true;
			// The tree is cleared first, so any per-tag condition chosen in the tree is replaced
			// by the default condition for every recognized tag.
			this.tagTreeModel.Clear();
			foreach (Tag tag in this.tagTextBoxSelector.RecognizedTags)
			{
				this.tagTreeModel.ChangeFilter(tag.Name, tagTreeModel.DefaultFilterCondition);
			}
			// Cleared after the loop, so that later changes made in the tree itself reload the
			// text box again.
			this.updatingModel = false;
		}

		/// <summary>
		/// Runs the first full layout once the control is loaded and its sizes are final.
		/// </summary>
		private void SearchBar_Load(object sender, System.EventArgs e)
		{
			// Must be set before the two calls, since both return early until the control is
			// loaded.
			this.isLoaded = true;
			// Passing true lets the people section open once, depending on the available height.
			this.ExtendTagFilter(true);
			// Runs after ExtendTagFilter, so the scroll range is measured from the heights it has
			// just set.
			this.setNavScrollBar();
		}

		/// <summary>
		/// Makes the tag filter section take up whatever vertical space the other sections leave
		/// free. It only ever grows the section, never shrinks it. Nothing happens before Load,
		/// because the sizes are not final until then.
		/// </summary>
		private void ExtendTagFilter(bool isFirstTime)
		{
			// The Tag filter should always extend to the bottom border
			if (this.isLoaded)
			{
				// The first layout opens the people section only when there is room for it. Below
				// 601 pixels it stays collapsed, as the constructor left it.
				if (isFirstTime && this.panelControlNavContainerForBorder.Height > 600)
				{
					this.panelControlPeopleContainer.Visible = true;
					this.dorsarenSimpleButtonExpandoMore.Image =
						global::Dorsaren.Properties.Resources.NewNavBarUpButton;
				}
				// Headers and the splitter always count. The tag container counts even when it is
				// hidden, but the people and date containers count only while visible.
				int height = this.panelControlTagFilterHeader.Height
				             + this.panelControlTagFilterContainer.Height
				             + this.splitterControlNavBarTagFilter.Height
				             + this.panelControlTimeHeader.Height
				             + this.panelControlPeopleHeader.Height;

				if(this.panelControlPeopleContainer.Visible)
				{
					height += this.panelControlPeopleContainer.Height;
				}
				if(this.panelControlTimeContainer.Visible)
				{
					height += this.panelControlTimeContainer.Height;
				}
				// This is the space left free, less one pixel. For example, a 500-pixel viewport
				// with 420 pixels of content gives 80, so the tag container grows by 79.
				height = this.panelControlNavContainerForBottomBorder.Height - height;
				if (height > 1)
				{
					this.panelControlTagFilterContainer.Height = this.panelControlTagFilterContainer.Height + (height - 1);
				}
			}
		}

		// Properties ///////////////////////////////////////////////////////////

        /// <summary>
        /// This search pane's date/time search model
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public DateTimeSearchModel DateTimeSearchModel
        {
            get
            {
                return this.dateTimeSearchModel;
            }
            set
            {
                this.dateTimeSearchModel = value;
                // The child date/time control is given the same instance, so the pane and the
                // child share one model.
                this.searchByDateTime.Model = this.dateTimeSearchModel;
            }
        }

        /// <summary>
        /// This search pane's people search model
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public MoreSearchModel MoreSearchModel
        {
            get
            {
                return this.peopleSearchModel;
            }
            set
            {
                this.peopleSearchModel = value;
                // The child people control is given the same instance, so the pane and the child
                // share one model.
                this.searchByPeople.Model = this.peopleSearchModel;
            }
        }

		/// <summary>
		/// This search pane's tag tree search model
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(
			System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public SearchByTagTreeModel TagTreeModel
		{
			get
			{
				return this.tagTreeModel;
			}
			set
			{
				this.tagTreeModel = value;
				// The tree control and the pane's handlers below all work on this one model
				// instance.
				this.searchByTagTree.Model = tagTreeModel;
				// Overrides the designer setting, which shows node state.
				this.searchByTagTree.ShowTreeNodeState = false;
				// Each assignment adds these handlers again to the model given.
				this.tagTreeModel.ClearSearch += new SearchCriteriaModelClearSearchHandler(this.tagTreeModel_ClearSearch);
				this.tagTreeModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.tagTreeModel_PropertyChanged);
				// Uses the enum name, so it matches the parsing in
				// radioGroupAndOr_SelectedIndexChanged.
				this.radioGroupAndOr.EditValue = this.tagTreeModel.DefaultFilterCondition.ToString();
			}
		}

		/// <summary>
		/// This search pane's search model
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(
			System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public SearchModel Model
		{
			get
			{
				return model;
			}
			// Only stored. Unlike the other three model properties, it is not passed to any child
			// control.
			set
			{
				this.model = value;
			}
		}

		// Events ///////////////////////////////////////////////////////////////

		private void panelControlTagFilterHeader_Click(object sender, System.EventArgs e)
		{
			// Wired to both the tag header panel and its expander button.
			if (this.panelControlTagFilterContainer.Visible)
			{
				this.panelControlTagFilterContainer.Visible = false;
				// The splitter is disabled while the tag section is hidden, so the hidden section
				// cannot be resized.
				this.splitterControlNavBarTagFilter.Enabled = false;
				this.dorsarenSimpleButtonExpandoTag.Image =
					global::Dorsaren.Properties.Resources.NewNavBarDownButton;
			}
			else
			{
				this.panelControlTagFilterContainer.Visible = true;
				this.splitterControlNavBarTagFilter.Enabled = true;
				this.dorsarenSimpleButtonExpandoTag.Image =
					global::Dorsaren.Properties.Resources.NewNavBarUpButton;
			}
			// The scroll range is measured again, but the free space is not handed back to other
			// sections here.
			this.setNavScrollBar();
		}
		
		/// <summary>
		/// Wired to both the date header panel and its expander button. Collapsing changes only the
		/// image and the scroll range.
		/// </summary>
		private void panelControlTimeHeader_Click(object sender, System.EventArgs e)
		{
			if (this.panelControlTimeContainer.Visible)
			{
				this.panelControlTimeContainer.Visible = false;
				this.dorsarenSimpleButtonExpandoDates.Image =
					global::Dorsaren.Properties.Resources.NewNavBarDownButton;
			}
			else
			{
				this.panelControlTimeContainer.Visible = true;
				this.dorsarenSimpleButtonExpandoDates.Image =
					global::Dorsaren.Properties.Resources.NewNavBarUpButton;

				// This is how far the bottom of the date section falls below the viewport,
				// corrected for the current scroll (Top) and a 2-pixel margin.
				int needHeight = (this.panelControlTimeContainer.Top + this.panelControlTimeContainer.Height)
						- this.panelControlNavContainerForBottomBorder.Height
					+ this.panelControlNavContainer.Top + 2;
				if (needHeight > 0)
				{
					// The tag area gives up the space only if it keeps more than it loses. For
					// example, with a need of 40, a 200-pixel tag area shrinks to 160, but a
					// 70-pixel one stays as it is and the content scrolls up by 40 instead.
					if (needHeight * 2 < this.panelControlTagFilterContainer.Height)
					{
						this.panelControlTagFilterContainer.Height =
							this.panelControlTagFilterContainer.Height - needHeight;
					}
					else
					{
						// Scrolls by moving the inner panel up. For example, Top 1 with a need of
						// 40 becomes -39, and setNavScrollBar then sets the bar's value to 40 to
						// match.
						this.panelControlNavContainer.Top = this.panelControlNavContainer.Top - needHeight;
					}
				}
			}
			// Runs after any height or Top change above, so the bar reflects the new layout.
			this.setNavScrollBar();
		}
		
		/// <summary>
		/// Wired to both the people header panel and its expander button.
		/// </summary>
		private void panelControlPeopleHeader_Click(object sender, System.EventArgs e)
		{
			if (this.panelControlPeopleContainer.Visible)
			{
				this.panelControlPeopleContainer.Visible = false;
				this.dorsarenSimpleButtonExpandoMore.Image =
					global::Dorsaren.Properties.Resources.NewNavBarDownButton;
				// Collapsing the people section gives its space back to the tag area. Collapsing
				// the date section does not.
				this.ExtendTagFilter(false);
			}
			else
			{
				this.panelControlPeopleContainer.Visible = true;
				this.dorsarenSimpleButtonExpandoMore.Image =
					global::Dorsaren.Properties.Resources.NewNavBarUpButton;

				// Same calculation as for the date section, with a 1-pixel margin.
				int needHeight = (this.panelControlPeopleContainer.Top + this.panelControlPeopleContainer.Height)
						- this.panelControlNavContainerForBottomBorder.Height
				     + this.panelControlNavContainer.Top + 1;
				// The same rule as for the date section applies: shrink the tag area only while it
				// keeps more than twice the need, otherwise scroll.
				if (needHeight > 0)
				{
					if (needHeight * 2 < this.panelControlTagFilterContainer.Height)
					{
						this.panelControlTagFilterContainer.Height =
							this.panelControlTagFilterContainer.Height - needHeight;
					}
					else
					{
						this.panelControlNavContainer.Top = this.panelControlNavContainer.Top - needHeight;
					}
				}
			}
			this.setNavScrollBar();
		}

		/// <summary>
		/// Inverse of the mapping in setNavScrollBar. For example, a value of 40 gives Top -39.
		/// </summary>
		private void vScrollBarNavBar_ValueChanged(object sender, System.EventArgs e)
		{
			// Value 0 maps to Top 1, the same resting position that setNavScrollBar restores.
			this.panelControlNavContainer.Top = this.vScrollBarNavBar.Value * -1 + 1;
		}

		/// <summary>
		/// Adds up the content height the same way ExtendTagFilter does and compares it with the
		/// viewport. It then either shows and sizes the bar, or hides it and resets the scroll.
		/// </summary>
		private void setNavScrollBar()
		{
			if (!this.isLoaded)
			{
				return;
			}
			// The viewport is the bottom-border panel, which clips panelControlNavContainer.
			int visibleHeight = this.panelControlNavContainerForBottomBorder.Height;
			int height = this.panelControlTagFilterHeader.Height
				+ this.panelControlTagFilterContainer.Height
				+ this.splitterControlNavBarTagFilter.Height
				+ this.panelControlTimeHeader.Height
				+ this.panelControlPeopleHeader.Height;
			if (this.panelControlPeopleContainer.Visible)
			{
				height += this.panelControlPeopleContainer.Height;
			}
			if (this.panelControlTimeContainer.Visible)
			{
				height += this.panelControlTimeContainer.Height;
			}
			// Content exactly as tall as the viewport needs no bar, so that case takes the else
			// branch.
			if (height > visibleHeight)
			{
				this.vScrollBarNavBar.Visible = true;
				// Leaves room beside the content for the scroll bar plus a 3-pixel margin.
				this.panelControlNavContainerForBottomBorder.Width
					= this.panelControlNavContainerForBorder.Width - this.vScrollBarNavBar.Width - 3;
				// The overflow is the content height minus the viewport height. The reachable
				// maximum value is Maximum - LargeChange + 1, which equals overflow + 1. For
				// example, with 700 pixels of content in a 500-pixel viewport: overflow 200,
				// Maximum 401, LargeChange 201, SmallChange 33, and the last value is 201, giving
				// Top -200.
				this.vScrollBarNavBar.Maximum = height - visibleHeight
					+ (height - visibleHeight) + 1;
				// Integer division, so an overflow below 6 gives a SmallChange of 0.
				this.vScrollBarNavBar.SmallChange = (height - visibleHeight) / 6;
				this.vScrollBarNavBar.LargeChange = height - visibleHeight + 1;
				// A Top of 1 or more means the content is not scrolled, so the bar goes back to 0.
				if (this.panelControlNavContainer.Top < 1)
				{
					// Converts the current Top back into a bar value. For example, Top -39 gives
					// 40, which keeps the bar in step after the expand handlers move the panel.
					this.vScrollBarNavBar.Value = -1 * this.panelControlNavContainer.Top + 1;
				}
				else
				{
					this.vScrollBarNavBar.Value = 0;
				}
			}
			else
			{
				this.vScrollBarNavBar.Visible = false;
				this.panelControlNavContainerForBottomBorder.Width
					= this.panelControlNavContainerForBorder.Width - 3;
				// With no overflow, the content goes back to its unscrolled position.
				this.panelControlNavContainer.Top = 1;
			}
		}
		
		/// <summary>
		/// Only the scroll range is measured again. ExtendTagFilter is not called, so dragging the
		/// tag area smaller leaves free space below the sections.
		/// </summary>
		private void splitterControlNavBarTagFilter_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// The user has changed the tag area's height, so the overflow must be measured again.
			this.setNavScrollBar();
		}
		
		/// <summary>
		/// Also fires before Load, when both calls return early because isLoaded is still false.
		/// </summary>
		private void SearchBar_Resize(object sender, System.EventArgs e)
		{
			this.ExtendTagFilter(false);
			// The tag area is extended first, so that the scroll bar is sized from the new
			// heights.
			this.setNavScrollBar();
		}

		/// <summary>
		/// Wired to Paint in InitializeComponent. It adds no drawing, so the control paints as
		/// usual.
		/// </summary>
		private void radioGroupAndOr_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		/// <summary>
		/// Wired to Paint in InitializeComponent. It adds no drawing.
		/// </summary>
		private void panelControlTagFilterContainer_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}
		/// <summary>
		/// Switching the AND/OR mode changes the default condition and rewrites the existing
		/// filters that used the old default.
		/// </summary>
		private void radioGroupAndOr_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The `as` cast gives null when EditValue is not a string, and the Parse call below
			// then throws.
			string andOr = this.radioGroupAndOr.EditValue as string;
			// The radio item values must be TagFilterCondition names; Enum.Parse throws on
			// anything else, including null.
			TagFilterCondition newCondition = (TagFilterCondition)System.Enum.Parse(typeof(TagFilterCondition), andOr);
			// Read before it is overwritten, so that ReplaceFilter can swap the filters that still
			// carry the old condition.
			TagFilterCondition oldCondition = this.tagTreeModel.DefaultFilterCondition;
			this.tagTreeModel.DefaultFilterCondition = newCondition;
			this.tagTreeModel.ReplaceFilter(oldCondition, newCondition);
		}

		/// <summary>
		/// Reapplies the saved expanded nodes to the tag tree. Unlike IntializeTagTextBoxSelector
		/// it does not check for a null add-in instance, so it needs one running.
		/// </summary>
		public void RefreshTagsTree()
		{
			log.Info("RefreshTagsTree ");
			AddinModule dorsaren = AddinModule.CurrentInstance as AddinModule;
			// Restores the expanded nodes saved for the tagger's tag tree.
			ExpandedTags tagTreeExpandedTags = dorsaren.Configuration.TagTreeExpandedTags[TagTreeLocation.Tagger];
			this.searchByTagTree.LoadCachedTreeNodeStates(tagTreeExpandedTags);
		}

		/// <summary>
		/// Delegates to the tree control. The models and the text box are not touched.
		/// </summary>
		private void dorsarenSimpleButtonExpandAll_Click(object sender, System.EventArgs e)
		{
			this.searchByTagTree.ExpandAll();
		}

		/// <summary>
		/// Delegates to the tree control. The models and the text box are not touched.
		/// </summary>
		private void dorsarenSimpleButtonCollapseAll_Click(object sender, System.EventArgs e)
		{
			this.searchByTagTree.CollapseAll();
		}

		#region Component Designer generated code

		/// <summary>
		/// Disposes the components container when there is one. The base call then disposes the
		/// child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the control tree and wires the handlers. Most sizes, positions, texts and the
		/// radio item values come from the resource file through ApplyResources. Those radio values
		/// must be TagFilterCondition names, as radioGroupAndOr_SelectedIndexChanged parses them.
		/// The constructor later overrides the text box dividers and watermark, the header colors
		/// and the tree node state set here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchBar));
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
			this.panelControlNavContainerForBottomBorder = new DevExpress.XtraEditors.PanelControl();
			this.panelControlNavContainer = new DevExpress.XtraEditors.PanelControl();
			this.panelControlPeopleContainer = new DevExpress.XtraEditors.PanelControl();
			this.searchByPeople = new SearchByMore();
			this.panelControlPeopleHeader = new DevExpress.XtraEditors.PanelControl();
			this.dorsarenSimpleButtonExpandoMore = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.labelControlPeople = new DevExpress.XtraEditors.LabelControl();
			this.panelControlTimeContainer = new DevExpress.XtraEditors.PanelControl();
			this.searchByDateTime = new SearchByDateTime();
			this.panelControlTimeHeader = new DevExpress.XtraEditors.PanelControl();
			this.dorsarenSimpleButtonExpandoDates = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.labelControlTime = new DevExpress.XtraEditors.LabelControl();
			this.splitterControlNavBarTagFilter = new DevExpress.XtraEditors.SplitterControl();
			this.panelControlTagFilterContainer = new DevExpress.XtraEditors.PanelControl();
			this.searchByTagTree = new SearchByTagTree();
			this.panelControlTagBoxPanel = new DevExpress.XtraEditors.PanelControl();
			this.panelControlTagTextBoxBorder = new DevExpress.XtraEditors.PanelControl();
			this.tagTextBoxSelector = new TagTextBoxSelector();
			this.panelControlMode = new DevExpress.XtraEditors.PanelControl();
			this.dorsarenSimpleButtonCollapseAll = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.dorsarenSimpleButtonExpandAll = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.labelControlMode = new DevExpress.XtraEditors.LabelControl();
			this.radioGroupAndOr = new DevExpress.XtraEditors.RadioGroup();
			this.panelControlTagFilterHeader = new DevExpress.XtraEditors.PanelControl();
			this.dorsarenSimpleButtonExpandoTag = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
			this.labelControlTags = new DevExpress.XtraEditors.LabelControl();
			this.vScrollBarNavBar = new DevExpress.XtraEditors.VScrollBar();
			this.panelControlNavContainerForBorder = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelControlNavContainerForBottomBorder)).BeginInit();
			this.panelControlNavContainerForBottomBorder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlNavContainer)).BeginInit();
			this.panelControlNavContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlPeopleContainer)).BeginInit();
			this.panelControlPeopleContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlPeopleHeader)).BeginInit();
			this.panelControlPeopleHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlTimeContainer)).BeginInit();
			this.panelControlTimeContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlTimeHeader)).BeginInit();
			this.panelControlTimeHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlTagFilterContainer)).BeginInit();
			this.panelControlTagFilterContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlTagBoxPanel)).BeginInit();
			this.panelControlTagBoxPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlTagTextBoxBorder)).BeginInit();
			this.panelControlTagTextBoxBorder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlMode)).BeginInit();
			this.panelControlMode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupAndOr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlTagFilterHeader)).BeginInit();
			this.panelControlTagFilterHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlNavContainerForBorder)).BeginInit();
			this.panelControlNavContainerForBorder.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControlNavContainerForBottomBorder
			// 
			resources.ApplyResources(this.panelControlNavContainerForBottomBorder, "panelControlNavContainerForBottomBorder");
			this.panelControlNavContainerForBottomBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlNavContainerForBottomBorder.Controls.Add(this.panelControlNavContainer);
			this.panelControlNavContainerForBottomBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlNavContainerForBottomBorder.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlNavContainerForBottomBorder.Name = "panelControlNavContainerForBottomBorder";
			// 
			// panelControlNavContainer
			// 
			resources.ApplyResources(this.panelControlNavContainer, "panelControlNavContainer");
			this.panelControlNavContainer.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelControlNavContainer.Appearance.Options.UseBackColor = true;
			this.panelControlNavContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlNavContainer.Controls.Add(this.panelControlPeopleContainer);
			this.panelControlNavContainer.Controls.Add(this.panelControlPeopleHeader);
			this.panelControlNavContainer.Controls.Add(this.panelControlTimeContainer);
			this.panelControlNavContainer.Controls.Add(this.panelControlTimeHeader);
			this.panelControlNavContainer.Controls.Add(this.splitterControlNavBarTagFilter);
			this.panelControlNavContainer.Controls.Add(this.panelControlTagFilterContainer);
			this.panelControlNavContainer.Controls.Add(this.panelControlTagFilterHeader);
			this.panelControlNavContainer.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlNavContainer.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlNavContainer.Name = "panelControlNavContainer";
			// 
			// panelControlPeopleContainer
			// 
			this.panelControlPeopleContainer.Appearance.BackColor = System.Drawing.Color.White;
			this.panelControlPeopleContainer.Appearance.Options.UseBackColor = true;
			this.panelControlPeopleContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlPeopleContainer.Controls.Add(this.searchByPeople);
			resources.ApplyResources(this.panelControlPeopleContainer, "panelControlPeopleContainer");
			this.panelControlPeopleContainer.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlPeopleContainer.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlPeopleContainer.Name = "panelControlPeopleContainer";
			// 
			// searchByPeople
			// 
			resources.ApplyResources(this.searchByPeople, "searchByPeople");
			this.searchByPeople.BackColor = System.Drawing.Color.White;
			this.searchByPeople.Name = "searchByPeople";
			// 
			// panelControlPeopleHeader
			// 
			this.panelControlPeopleHeader.Appearance.BackColor = System.Drawing.Color.FromArgb(245, 245, 150);
			this.panelControlPeopleHeader.Appearance.BackColor2 = System.Drawing.Color.FromArgb(210, 220, 50);
			this.panelControlPeopleHeader.Appearance.BorderColor = System.Drawing.Color.Silver;
			this.panelControlPeopleHeader.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelControlPeopleHeader.Appearance.Options.UseBackColor = true;
			this.panelControlPeopleHeader.Appearance.Options.UseBorderColor = true;
			this.panelControlPeopleHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelControlPeopleHeader.Controls.Add(this.dorsarenSimpleButtonExpandoMore);
			this.panelControlPeopleHeader.Controls.Add(this.labelControlPeople);
			resources.ApplyResources(this.panelControlPeopleHeader, "panelControlPeopleHeader");
			this.panelControlPeopleHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlPeopleHeader.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlPeopleHeader.Name = "panelControlPeopleHeader";
			this.panelControlPeopleHeader.Click += new System.EventHandler(this.panelControlPeopleHeader_Click);
			// 
			// dorsarenSimpleButtonExpandoMore
			// 
			this.dorsarenSimpleButtonExpandoMore.AllowFocus = false;
			resources.ApplyResources(this.dorsarenSimpleButtonExpandoMore, "dorsarenSimpleButtonExpandoMore");
			this.dorsarenSimpleButtonExpandoMore.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonExpandoMore.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonExpandoMore.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.dorsarenSimpleButtonExpandoMore.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonExpandoMore.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonExpandoMore.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonExpandoMore.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonExpandoMore.Image = ((System.Drawing.Image)(resources.GetObject("dorsarenSimpleButtonExpandoMore.Image")));
			this.dorsarenSimpleButtonExpandoMore.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.dorsarenSimpleButtonExpandoMore.Name = "dorsarenSimpleButtonExpandoMore";
			resources.ApplyResources(toolTipItem1, "toolTipItem1");
			superToolTip1.Items.Add(toolTipItem1);
			this.dorsarenSimpleButtonExpandoMore.SuperTip = superToolTip1;
			this.dorsarenSimpleButtonExpandoMore.Click += new System.EventHandler(this.panelControlPeopleHeader_Click);
			// 
			// labelControlPeople
			// 
			this.labelControlPeople.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.labelControlPeople.Appearance.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
			this.labelControlPeople.Appearance.Options.UseFont = true;
			this.labelControlPeople.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this.labelControlPeople, "labelControlPeople");
			this.labelControlPeople.Name = "labelControlPeople";
			superToolTip2.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
			superToolTip2.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
			superToolTip2.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			superToolTip2.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			superToolTip2.Appearance.Options.UseBackColor = true;
			superToolTip2.Appearance.Options.UseFont = true;
			resources.ApplyResources(toolTipItem2, "toolTipItem2");
			superToolTip2.Items.Add(toolTipItem2);
			this.labelControlPeople.SuperTip = superToolTip2;
			// 
			// panelControlTimeContainer
			// 
			this.panelControlTimeContainer.Appearance.BackColor = System.Drawing.Color.White;
			this.panelControlTimeContainer.Appearance.Options.UseBackColor = true;
			this.panelControlTimeContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlTimeContainer.Controls.Add(this.searchByDateTime);
			resources.ApplyResources(this.panelControlTimeContainer, "panelControlTimeContainer");
			this.panelControlTimeContainer.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlTimeContainer.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlTimeContainer.Name = "panelControlTimeContainer";
			// 
			// searchByDateTime
			// 
			resources.ApplyResources(this.searchByDateTime, "searchByDateTime");
			this.searchByDateTime.BackColor = System.Drawing.Color.White;
			this.searchByDateTime.Name = "searchByDateTime";
			// 
			// panelControlTimeHeader
			// 
			this.panelControlTimeHeader.Appearance.BackColor = System.Drawing.Color.FromArgb(245, 245, 150);
			this.panelControlTimeHeader.Appearance.BackColor2 = System.Drawing.Color.FromArgb(210, 220, 50);
			this.panelControlTimeHeader.Appearance.BorderColor = System.Drawing.Color.Silver;
			this.panelControlTimeHeader.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelControlTimeHeader.Appearance.Options.UseBackColor = true;
			this.panelControlTimeHeader.Appearance.Options.UseBorderColor = true;
			this.panelControlTimeHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelControlTimeHeader.Controls.Add(this.dorsarenSimpleButtonExpandoDates);
			this.panelControlTimeHeader.Controls.Add(this.labelControlTime);
			resources.ApplyResources(this.panelControlTimeHeader, "panelControlTimeHeader");
			this.panelControlTimeHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlTimeHeader.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlTimeHeader.Name = "panelControlTimeHeader";
			this.panelControlTimeHeader.Click += new System.EventHandler(this.panelControlTimeHeader_Click);
			// 
			// dorsarenSimpleButtonExpandoDates
			// 
			this.dorsarenSimpleButtonExpandoDates.AllowFocus = false;
			resources.ApplyResources(this.dorsarenSimpleButtonExpandoDates, "dorsarenSimpleButtonExpandoDates");
			this.dorsarenSimpleButtonExpandoDates.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonExpandoDates.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonExpandoDates.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.dorsarenSimpleButtonExpandoDates.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonExpandoDates.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonExpandoDates.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonExpandoDates.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonExpandoDates.Image = ((System.Drawing.Image)(resources.GetObject("dorsarenSimpleButtonExpandoDates.Image")));
			this.dorsarenSimpleButtonExpandoDates.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.dorsarenSimpleButtonExpandoDates.Name = "dorsarenSimpleButtonExpandoDates";
			resources.ApplyResources(toolTipItem3, "toolTipItem3");
			superToolTip3.Items.Add(toolTipItem3);
			this.dorsarenSimpleButtonExpandoDates.SuperTip = superToolTip3;
			this.dorsarenSimpleButtonExpandoDates.Click += new System.EventHandler(this.panelControlTimeHeader_Click);
			// 
			// labelControlTime
			// 
			this.labelControlTime.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.labelControlTime.Appearance.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
			this.labelControlTime.Appearance.Options.UseFont = true;
			this.labelControlTime.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this.labelControlTime, "labelControlTime");
			this.labelControlTime.Name = "labelControlTime";
			superToolTip4.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
			superToolTip4.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
			superToolTip4.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			superToolTip4.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			superToolTip4.Appearance.Options.UseBackColor = true;
			superToolTip4.Appearance.Options.UseFont = true;
			resources.ApplyResources(toolTipItem4, "toolTipItem4");
			superToolTip4.Items.Add(toolTipItem4);
			this.labelControlTime.SuperTip = superToolTip4;
			// 
			// splitterControlNavBarTagFilter
			// 
			resources.ApplyResources(this.splitterControlNavBarTagFilter, "splitterControlNavBarTagFilter");
			this.splitterControlNavBarTagFilter.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
			this.splitterControlNavBarTagFilter.Name = "splitterControlNavBarTagFilter";
			this.splitterControlNavBarTagFilter.TabStop = false;
			this.splitterControlNavBarTagFilter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterControlNavBarTagFilter_SplitterMoved);
			// 
			// panelControlTagFilterContainer
			// 
			this.panelControlTagFilterContainer.Appearance.BackColor = System.Drawing.Color.White;
			this.panelControlTagFilterContainer.Appearance.Options.UseBackColor = true;
			this.panelControlTagFilterContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlTagFilterContainer.Controls.Add(this.searchByTagTree);
			this.panelControlTagFilterContainer.Controls.Add(this.panelControlTagBoxPanel);
			resources.ApplyResources(this.panelControlTagFilterContainer, "panelControlTagFilterContainer");
			this.panelControlTagFilterContainer.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlTagFilterContainer.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlTagFilterContainer.Name = "panelControlTagFilterContainer";
			this.panelControlTagFilterContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControlTagFilterContainer_Paint);
			// 
			// searchByTagTree
			// 
			resources.ApplyResources(this.searchByTagTree, "searchByTagTree");
			this.searchByTagTree.BackColor = System.Drawing.Color.FromArgb(248, 250, 252);
			this.searchByTagTree.Name = "searchByTagTree";
			this.searchByTagTree.ShowTreeNodeState = true;
			// 
			// panelControlTagBoxPanel
			// 
			resources.ApplyResources(this.panelControlTagBoxPanel, "panelControlTagBoxPanel");
			this.panelControlTagBoxPanel.Appearance.BackColor = System.Drawing.Color.White;
			this.panelControlTagBoxPanel.Appearance.BackColor2 = System.Drawing.Color.FromArgb(235, 235, 235);
			this.panelControlTagBoxPanel.Appearance.BorderColor = System.Drawing.Color.DarkGray;
			this.panelControlTagBoxPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelControlTagBoxPanel.Appearance.Options.UseBackColor = true;
			this.panelControlTagBoxPanel.Appearance.Options.UseBorderColor = true;
			this.panelControlTagBoxPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelControlTagBoxPanel.Controls.Add(this.panelControlTagTextBoxBorder);
			this.panelControlTagBoxPanel.Controls.Add(this.panelControlMode);
			this.panelControlTagBoxPanel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlTagBoxPanel.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlTagBoxPanel.Name = "panelControlTagBoxPanel";
			// 
			// panelControlTagTextBoxBorder
			// 
			resources.ApplyResources(this.panelControlTagTextBoxBorder, "panelControlTagTextBoxBorder");
			this.panelControlTagTextBoxBorder.Appearance.BackColor = System.Drawing.Color.White;
			this.panelControlTagTextBoxBorder.Appearance.BorderColor = System.Drawing.Color.DarkGray;
			this.panelControlTagTextBoxBorder.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.panelControlTagTextBoxBorder.Appearance.Options.UseBackColor = true;
			this.panelControlTagTextBoxBorder.Appearance.Options.UseBorderColor = true;
			this.panelControlTagTextBoxBorder.Appearance.Options.UseFont = true;
			this.panelControlTagTextBoxBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelControlTagTextBoxBorder.Controls.Add(this.tagTextBoxSelector);
			this.panelControlTagTextBoxBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlTagTextBoxBorder.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlTagTextBoxBorder.Name = "panelControlTagTextBoxBorder";
			// 
			// tagTextBoxSelector
			// 
			resources.ApplyResources(this.tagTextBoxSelector, "tagTextBoxSelector");
			this.tagTextBoxSelector.BackColor = System.Drawing.Color.White;
			this.tagTextBoxSelector.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tagTextBoxSelector.DividerChars = new char[] { ',' };
			this.tagTextBoxSelector.Edited = false;
			this.tagTextBoxSelector.ForeColor = System.Drawing.Color.Gray;
			this.tagTextBoxSelector.HierarchyDividers = "/\\";
			this.tagTextBoxSelector.MaxShownSuggestions = 128;
			this.tagTextBoxSelector.Name = "tagTextBoxSelector";
			this.tagTextBoxSelector.TagsNotOnAllItems = null;
			this.tagTextBoxSelector.WatermarkText = "Type here to select tags quickly";
			// 
			// panelControlMode
			// 
			resources.ApplyResources(this.panelControlMode, "panelControlMode");
			this.panelControlMode.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelControlMode.Appearance.BorderColor = System.Drawing.Color.DarkGray;
			this.panelControlMode.Appearance.Options.UseBackColor = true;
			this.panelControlMode.Appearance.Options.UseBorderColor = true;
			this.panelControlMode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlMode.Controls.Add(this.dorsarenSimpleButtonCollapseAll);
			this.panelControlMode.Controls.Add(this.dorsarenSimpleButtonExpandAll);
			this.panelControlMode.Controls.Add(this.labelControlMode);
			this.panelControlMode.Controls.Add(this.radioGroupAndOr);
			this.panelControlMode.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlMode.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlMode.Name = "panelControlMode";
			// 
			// dorsarenSimpleButtonCollapseAll
			// 
			this.dorsarenSimpleButtonCollapseAll.AllowFocus = false;
			this.dorsarenSimpleButtonCollapseAll.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonCollapseAll.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonCollapseAll.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.dorsarenSimpleButtonCollapseAll.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonCollapseAll.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonCollapseAll.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonCollapseAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonCollapseAll.Image = global::Dorsaren.Properties.Resources.MinusNoBrdr9x9;
			this.dorsarenSimpleButtonCollapseAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			resources.ApplyResources(this.dorsarenSimpleButtonCollapseAll, "dorsarenSimpleButtonCollapseAll");
			this.dorsarenSimpleButtonCollapseAll.Name = "dorsarenSimpleButtonCollapseAll";
			resources.ApplyResources(toolTipTitleItem1, "toolTipTitleItem1");
			toolTipItem5.LeftIndent = 6;
			resources.ApplyResources(toolTipItem5, "toolTipItem5");
			superToolTip5.Items.Add(toolTipTitleItem1);
			superToolTip5.Items.Add(toolTipItem5);
			this.dorsarenSimpleButtonCollapseAll.SuperTip = superToolTip5;
			this.dorsarenSimpleButtonCollapseAll.TabStop = false;
			this.dorsarenSimpleButtonCollapseAll.Click += new System.EventHandler(this.dorsarenSimpleButtonCollapseAll_Click);
			// 
			// dorsarenSimpleButtonExpandAll
			// 
			this.dorsarenSimpleButtonExpandAll.AllowFocus = false;
			this.dorsarenSimpleButtonExpandAll.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonExpandAll.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonExpandAll.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.dorsarenSimpleButtonExpandAll.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonExpandAll.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonExpandAll.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonExpandAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonExpandAll.Image = global::Dorsaren.Properties.Resources.PlusNoBrdr9x9;
			this.dorsarenSimpleButtonExpandAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			resources.ApplyResources(this.dorsarenSimpleButtonExpandAll, "dorsarenSimpleButtonExpandAll");
			this.dorsarenSimpleButtonExpandAll.Name = "dorsarenSimpleButtonExpandAll";
			resources.ApplyResources(toolTipTitleItem2, "toolTipTitleItem2");
			toolTipItem6.LeftIndent = 6;
			resources.ApplyResources(toolTipItem6, "toolTipItem6");
			superToolTip6.Items.Add(toolTipTitleItem2);
			superToolTip6.Items.Add(toolTipItem6);
			this.dorsarenSimpleButtonExpandAll.SuperTip = superToolTip6;
			this.dorsarenSimpleButtonExpandAll.TabStop = false;
			this.dorsarenSimpleButtonExpandAll.Click += new System.EventHandler(this.dorsarenSimpleButtonExpandAll_Click);
			// 
			// labelControlMode
			// 
			this.labelControlMode.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelControlMode.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.labelControlMode.Appearance.Options.UseFont = true;
			this.labelControlMode.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this.labelControlMode, "labelControlMode");
			this.labelControlMode.Name = "labelControlMode";
			resources.ApplyResources(toolTipTitleItem3, "toolTipTitleItem3");
			toolTipItem7.LeftIndent = 6;
			resources.ApplyResources(toolTipItem7, "toolTipItem7");
			superToolTip7.Items.Add(toolTipTitleItem3);
			superToolTip7.Items.Add(toolTipItem7);
			this.labelControlMode.SuperTip = superToolTip7;
			// 
			// radioGroupAndOr
			// 
			resources.ApplyResources(this.radioGroupAndOr, "radioGroupAndOr");
			this.radioGroupAndOr.Name = "radioGroupAndOr";
			this.radioGroupAndOr.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioGroupAndOr.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.radioGroupAndOr.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.radioGroupAndOr.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupAndOr.Properties.Appearance.Options.UseFont = true;
			this.radioGroupAndOr.Properties.Appearance.Options.UseForeColor = true;
			this.radioGroupAndOr.Properties.Appearance.Options.UseTextOptions = true;
			this.radioGroupAndOr.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.radioGroupAndOr.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupAndOr.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupAndOr.Properties.Items"), resources.GetString("radioGroupAndOr.Properties.Items1")),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupAndOr.Properties.Items2"), resources.GetString("radioGroupAndOr.Properties.Items3"))});
			this.radioGroupAndOr.SelectedIndexChanged += new System.EventHandler(this.radioGroupAndOr_SelectedIndexChanged);
			this.radioGroupAndOr.Paint += new System.Windows.Forms.PaintEventHandler(this.radioGroupAndOr_Paint);
			// 
			// panelControlTagFilterHeader
			// 
			this.panelControlTagFilterHeader.Appearance.BackColor = System.Drawing.Color.FromArgb(245, 245, 150);
			this.panelControlTagFilterHeader.Appearance.BackColor2 = System.Drawing.Color.FromArgb(210, 220, 50);
			this.panelControlTagFilterHeader.Appearance.BorderColor = System.Drawing.Color.Silver;
			this.panelControlTagFilterHeader.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelControlTagFilterHeader.Appearance.Options.UseBackColor = true;
			this.panelControlTagFilterHeader.Appearance.Options.UseBorderColor = true;
			this.panelControlTagFilterHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelControlTagFilterHeader.Controls.Add(this.dorsarenSimpleButtonExpandoTag);
			this.panelControlTagFilterHeader.Controls.Add(this.labelControlTags);
			resources.ApplyResources(this.panelControlTagFilterHeader, "panelControlTagFilterHeader");
			this.panelControlTagFilterHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.panelControlTagFilterHeader.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlTagFilterHeader.Name = "panelControlTagFilterHeader";
			this.panelControlTagFilterHeader.Click += new System.EventHandler(this.panelControlTagFilterHeader_Click);
			// 
			// dorsarenSimpleButtonExpandoTag
			// 
			this.dorsarenSimpleButtonExpandoTag.AllowFocus = false;
			resources.ApplyResources(this.dorsarenSimpleButtonExpandoTag, "dorsarenSimpleButtonExpandoTag");
			this.dorsarenSimpleButtonExpandoTag.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.dorsarenSimpleButtonExpandoTag.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dorsarenSimpleButtonExpandoTag.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.dorsarenSimpleButtonExpandoTag.Appearance.Options.UseBackColor = true;
			this.dorsarenSimpleButtonExpandoTag.Appearance.Options.UseFont = true;
			this.dorsarenSimpleButtonExpandoTag.Appearance.Options.UseForeColor = true;
			this.dorsarenSimpleButtonExpandoTag.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
			this.dorsarenSimpleButtonExpandoTag.Image = ((System.Drawing.Image)(resources.GetObject("dorsarenSimpleButtonExpandoTag.Image")));
			this.dorsarenSimpleButtonExpandoTag.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.dorsarenSimpleButtonExpandoTag.Name = "dorsarenSimpleButtonExpandoTag";
			resources.ApplyResources(toolTipItem8, "toolTipItem8");
			superToolTip8.Items.Add(toolTipItem8);
			this.dorsarenSimpleButtonExpandoTag.SuperTip = superToolTip8;
			this.dorsarenSimpleButtonExpandoTag.TabStop = false;
			this.dorsarenSimpleButtonExpandoTag.Click += new System.EventHandler(this.panelControlTagFilterHeader_Click);
			// 
			// labelControlTags
			// 
			this.labelControlTags.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.labelControlTags.Appearance.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
			this.labelControlTags.Appearance.Options.UseFont = true;
			this.labelControlTags.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this.labelControlTags, "labelControlTags");
			this.labelControlTags.Name = "labelControlTags";
			superToolTip9.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
			superToolTip9.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
			superToolTip9.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			superToolTip9.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			superToolTip9.Appearance.Options.UseBackColor = true;
			superToolTip9.Appearance.Options.UseFont = true;
			resources.ApplyResources(toolTipItem9, "toolTipItem9");
			superToolTip9.Items.Add(toolTipItem9);
			this.labelControlTags.SuperTip = superToolTip9;
			// 
			// vScrollBarNavBar
			// 
			resources.ApplyResources(this.vScrollBarNavBar, "vScrollBarNavBar");
			this.vScrollBarNavBar.Name = "vScrollBarNavBar";
			this.vScrollBarNavBar.SmallChange = 10;
			this.vScrollBarNavBar.ValueChanged += new System.EventHandler(this.vScrollBarNavBar_ValueChanged);
			// 
			// panelControlNavContainerForBorder
			// 
			resources.ApplyResources(this.panelControlNavContainerForBorder, "panelControlNavContainerForBorder");
			this.panelControlNavContainerForBorder.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelControlNavContainerForBorder.Appearance.Options.UseBackColor = true;
			this.panelControlNavContainerForBorder.Controls.Add(this.vScrollBarNavBar);
			this.panelControlNavContainerForBorder.Controls.Add(this.panelControlNavContainerForBottomBorder);
			this.panelControlNavContainerForBorder.Name = "panelControlNavContainerForBorder";
			// 
			// SearchBar
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panelControlNavContainerForBorder);
			this.Name = "SearchBar";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.SearchBar_Load);
			this.Resize += new System.EventHandler(this.SearchBar_Resize);
			((System.ComponentModel.ISupportInitialize)(this.panelControlNavContainerForBottomBorder)).EndInit();
			this.panelControlNavContainerForBottomBorder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlNavContainer)).EndInit();
			this.panelControlNavContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlPeopleContainer)).EndInit();
			this.panelControlPeopleContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlPeopleHeader)).EndInit();
			this.panelControlPeopleHeader.ResumeLayout(false);
			this.panelControlPeopleHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlTimeContainer)).EndInit();
			this.panelControlTimeContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlTimeHeader)).EndInit();
			this.panelControlTimeHeader.ResumeLayout(false);
			this.panelControlTimeHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlTagFilterContainer)).EndInit();
			this.panelControlTagFilterContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlTagBoxPanel)).EndInit();
			this.panelControlTagBoxPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlTagTextBoxBorder)).EndInit();
			this.panelControlTagTextBoxBorder.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlMode)).EndInit();
			this.panelControlMode.ResumeLayout(false);
			this.panelControlMode.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupAndOr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlTagFilterHeader)).EndInit();
			this.panelControlTagFilterHeader.ResumeLayout(false);
			this.panelControlTagFilterHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlNavContainerForBorder)).EndInit();
			this.panelControlNavContainerForBorder.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The viewport. Its height is the visible height used by both layout methods, and
		/// setNavScrollBar narrows its width when the bar shows.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl panelControlNavContainerForBottomBorder;
		/// <summary>
		/// The panel holding all the sections. Scrolling moves its Top, with 1 as the unscrolled
		/// position.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl panelControlNavContainer;
		private DevExpress.XtraEditors.PanelControl panelControlPeopleContainer;
		private DevExpress.XtraEditors.PanelControl panelControlPeopleHeader;
		private DevExpress.XtraEditors.LabelControl labelControlPeople;
		private DevExpress.XtraEditors.PanelControl panelControlTimeContainer;
		private DevExpress.XtraEditors.PanelControl panelControlTimeHeader;
		private DevExpress.XtraEditors.LabelControl labelControlTime;
		private DevExpress.XtraEditors.SplitterControl splitterControlNavBarTagFilter;
		/// <summary>
		/// Grows in ExtendTagFilter and shrinks when the date or people section expands. The
		/// splitter below it lets the user resize it.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl panelControlTagFilterContainer;
		private DevExpress.XtraEditors.PanelControl panelControlTagFilterHeader;
		private DevExpress.XtraEditors.LabelControl labelControlTags;
		/// <summary>
		/// Hidden unless the content overflows. Its value is kept as the inverse of the inner
		/// panel's Top.
		/// </summary>
		private DevExpress.XtraEditors.VScrollBar vScrollBarNavBar;
		/// <summary>
		/// Outer panel. Its height decides in ExtendTagFilter whether the people section opens on
		/// first layout.
		/// </summary>
		private DevExpress.XtraEditors.PanelControl panelControlNavContainerForBorder;
		private SearchByTagTree searchByTagTree;
		private SearchByMore searchByPeople;
		private SearchByDateTime searchByDateTime;
		private TagTextBoxSelector tagTextBoxSelector;
		private DevExpress.XtraEditors.RadioGroup radioGroupAndOr;
		private DevExpress.XtraEditors.PanelControl panelControlMode;
		private DevExpress.XtraEditors.LabelControl labelControlMode;
		private DevExpress.XtraEditors.PanelControl panelControlTagTextBoxBorder;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonExpandoTag;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonExpandoMore;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonExpandoDates;
		private DevExpress.XtraEditors.PanelControl panelControlTagBoxPanel;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonCollapseAll;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonExpandAll;
		#endregion
		/// <summary>
		/// One static logger named after the SearchBar type, used by the text box handlers and
		/// RefreshTagsTree.
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	}
}
