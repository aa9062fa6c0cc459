/*
 * Shows a set of search-result tags as link labels in a flow panel, sized by how often each tag
 * occurs, and lets the user mark a tag as required, excluded or unselected. Populate clears the
 * panel, then measures, creates and colours one label per tag. A left click or a popup menu choice
 * recolours the label and raises TagClicked with the tag text and its new condition. A label's
 * filter state is kept only in its back colour, so GetFilterCondition must map back exactly the
 * colours that GetLabelBackColor hands out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using Dorsaren.Domain;

namespace Dorsaren.Forms.Search
{
	public class TagCloud : XtraUserControl
	{
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Font size range in pixels, because Populate builds its fonts with GraphicsUnit.Pixel;
		/// counts are mapped onto 10 to 18 by GetFontSize.
		/// </summary>
		private const int minPruneTagFontSize = 10;
		private const int maxPruneTagFontSize = 18;
		
		/// <summary>
		/// The label most recently right-clicked; link_MouseClick sets it before the popup opens,
		/// and the three menu handlers act on it.
		/// </summary>
		private LinkLabel contextLabel;
		private SearchPruneToolTipController toolTipController1;

	    public delegate void TagClickedHandler(object sender, TagClickedEventArgs e);
		/// <summary>
		/// Raised by OnTagClicked after the label has already been recoloured to the new condition.
		/// </summary>
		public event TagClickedHandler TagClicked;

		private IContainer components;
		private FlowLayoutPanel pruneTags;
		private PopupMenu tagPrunePopupMenu;
		private BarManager barManager1;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarButtonItem barButtonItem1;
		private BarButtonItem mustContainTagMenuItem;
		private BarButtonItem mustNotContainTagMenuItem;
		private BarButtonItem unselectTagMenuItem;

		/// <summary>
		/// Gets or sets the filter specification for the search.
		/// </summary>
		public Dictionary<string, TagFilterCondition> FilteredTags
		{
			// Read only by Populate when it creates a label, looked up by the tag's original-case
			// name rather than the lowercase label Name; null means no tag starts out selected.
			get;
			set;
		}

		/// <summary>
		/// Applied to the panel by SetFormTips, which runs in the constructor before a caller can
		/// set this, so a value set later takes effect only on the next Clear.
		/// </summary>
		public string ControlTooltip { get; set; }
		public string MustContainTagTooltip { get; set; }
		public string TagWithCountTooltip { get; set; }
		public string MustNotContainTagTooltip { get; set; }

        /// <summary>
        /// Only controls whether the "must not contain" menu item is shown; the constructor
        /// defaults it to true, and left clicks never produce an exclusion either way.
        /// </summary>
        public bool AllowNotSelection { get; set; }
		
		/// <summary>
		/// Also serves as the marker for an unselected tag, since GetFilterCondition compares label
		/// back colours against it.
		/// </summary>
		private Color containerBackColor = Color.White;

		public TagCloud()
			: base()
		{
		    InitializeComponent();

			// The colour chosen here must be set before any label is created, because labels are
			// later classified by comparing against it.
			if (ApplicationConfiguration.GetInstance().ColorScheme == "Silver")
			{
				containerBackColor = Dorsaren.Domain.ColorScheme.GetBackColor();
			}
			else
			{
				containerBackColor = Dorsaren.Domain.ColorScheme.GetLightBackColor();
			}

			pruneTags.BackColor = containerBackColor;

			toolTipController1 = new SearchPruneToolTipController();
			SetFormTips();

            AllowNotSelection = true;
		}

		/// <summary>
		/// Removes and disposes every tag label and rebuilds the tooltip controller, so Populate
		/// always starts from an empty panel.
		/// </summary>
		public void Clear()
		{
			pruneTags.SuspendLayout();

		    // Walks backwards because disposing a control also removes it from its parent's
		    // collection, which would shift the indices of a forward loop.
		    for (int index = pruneTags.Controls.Count - 1; index >= 0; index--)
			{
			    Control ctrl = pruneTags.Controls[index];
				log.Debug("Clean up Prune Link Label" + ctrl);
				toolTipController1.RemoveClientControl(ctrl);
                ctrl.MouseClick -= link_MouseClick;
				ctrl.Dispose();
			}

			// Replacing the controller drops any tooltip registrations left on the disposed
			// labels; Controls.Clear then removes anything still present.
			ResetToolTips();
			pruneTags.Controls.Clear();
			pruneTags.ResumeLayout(true);
		}

		public void ShowErrorMessage(string message)
		{
			// CreateErrorMessageLabel already adds the label to pruneTags, so the Parent check
			// below finds it in place and skips a second add.
			Clear();

			LabelControl label = CreateErrorMessageLabel();
			if (label.Parent != pruneTags)
			{
				pruneTags.Controls.Add(label);
			}
			label.Text = message;
			label.Visible = true;
		}

		private LabelControl CreateErrorMessageLabel()
		{
			LabelControl label = new LabelControl();
			label.Padding = new Padding(3, 0, 0, 0);
			label.Name = "labelErrorMessage";
			label.Size = new Size(88, 13);
			label.TabIndex = 0;
			label.Text = "labelErrorMessage";
			// Overrides the 88x13 size set above so the message spans the panel width less 10
			// pixels before vertical auto-sizing takes over.
			label.Size = new Size((pruneTags.Size.Width - 10), pruneTags.Size.Height - 5);
			label.Anchor = ((AnchorStyles.Left
						| AnchorStyles.Right));
			label.ForeColor = Color.DimGray;
			pruneTags.Controls.Add(label);
			label.AutoSizeMode = LabelAutoSizeMode.Vertical;
			label.AutoSize = true;

			return label;
		}

		/// <summary>
		/// Recreate the tool tip mechanism to handle new tags (for clean up).
		/// </summary>
		private void ResetToolTips()
		{
			if (toolTipController1 != null)
			{
				toolTipController1.RemoveClientControl(pruneTags);
				toolTipController1.UnregisterFormEvents(ParentForm);
				toolTipController1.Dispose();
			}
			toolTipController1 = new SearchPruneToolTipController();
			SetFormTips();
		}

		private void SetFormTips()
		{
			toolTipController1.SetSuperTip(pruneTags, Utils.GetSimpleSuperTip(ControlTooltip));
		}

		/// <summary>
		/// Enables menu items by the tag's current state: an unselected tag can be required or
		/// excluded; a required tag cannot be required again; an excluded tag cannot be excluded
		/// again; Unselect is enabled only for a selected tag.
		/// </summary>
		private void UpdateContextMenuState(Control tag)
		{
		    if (AllowNotSelection)
		    {
                mustNotContainTagMenuItem.Visibility = BarItemVisibility.Always;
            } 
            else
            {
                mustNotContainTagMenuItem.Visibility = BarItemVisibility.Never;
            }

			TagFilterCondition condition = GetFilterCondition(tag, containerBackColor);
			switch (condition)
			{
				case TagFilterCondition.none:
					mustContainTagMenuItem.Enabled = true;
					mustNotContainTagMenuItem.Enabled = true;
					unselectTagMenuItem.Enabled = false;
					break;
				case TagFilterCondition.all:
					mustContainTagMenuItem.Enabled = false;
					mustNotContainTagMenuItem.Enabled = true;
					unselectTagMenuItem.Enabled = true;
					break;
				case TagFilterCondition.without:
					mustContainTagMenuItem.Enabled = true;
					mustNotContainTagMenuItem.Enabled = false;
					unselectTagMenuItem.Enabled = true;
					break;
			}
		}

		/// <summary>
		/// Back colours are compared with exact Color equality, so a label must get its colour from
		/// the same values GetLabelBackColor uses; any other colour falls through to none.
		/// </summary>
		private static TagFilterCondition GetFilterCondition(Control tag, Color containerBackColor)
		{
			TagFilterCondition condition = TagFilterCondition.none;
			if (tag.BackColor == containerBackColor)
			{
				condition = TagFilterCondition.none;
			}
			else if (tag.BackColor == Color.RoyalBlue)
			{
				condition = TagFilterCondition.all;
			}
			else if (tag.BackColor == Color.OrangeRed)
			{
				condition = TagFilterCondition.without;
			}

			return condition;
		}

		#region label operations

		private void link_MouseClick(object sender, MouseEventArgs e)
		{
			// Right click only records the label and opens the menu at the cursor; the condition
			// changes only when a menu item is picked.
			if ((e.Button & MouseButtons.Right) != 0)
			{
				LinkLabel tag = sender as LinkLabel;
				contextLabel = tag;

				UpdateContextMenuState(tag);

				tagPrunePopupMenu.ShowPopup(MousePosition);
				return;
			}
			if ((e.Button & MouseButtons.Left) != 0)
			{
				LinkLabel clickedTag = sender as LinkLabel;
			    if (clickedTag == null) return;
			    TagFilterCondition condition = GetFilterCondition(clickedTag, containerBackColor);
			    // Left click toggles: a required or excluded tag goes back to none, and anything
			    // else becomes required.
			    switch (condition)
			    {
			        case TagFilterCondition.all:
			        case TagFilterCondition.without:
			            OnTagClicked(clickedTag, TagFilterCondition.none);
			            break;
			        default:
			            OnTagClicked(clickedTag, TagFilterCondition.all);
			            break;
			    }
			}
		}

		#endregion label operations

		/// <summary>
		/// Find the minimum and maximum values in the input dictionary
		/// </summary>
		/// <param name="input">Input Items</param>
		/// <param name="min">Min value in the list</param>
		/// <param name="max">Max value in the list</param>
		private void FindMinMax(SortedDictionary<string, int> input, out int min, out int max)
		{
			// With empty input these sentinels are never replaced; Populate then has no tags to
			// size, so they are not used.
			min = Int32.MaxValue;
			max = Int32.MinValue;

			foreach (KeyValuePair<string, int> pair in input)
			{
				if (pair.Value > max)
				{
					max = pair.Value;
				}

				if (pair.Value < min)
				{
					min = pair.Value;
				}
			}
		}

		/// <summary>
		/// Create and display the list of display tags.
		/// </summary>
		/// <param name="tagsInResults">Dictionary of unique and total tags with counts</param>
		public void Populate(SortedDictionary<string, int> tagsInResults)
		{
			log.Info("Populate entered");
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();

			pruneTags.Visible = false;
			Clear();
			pruneTags.Padding = new Padding(1, 2, 1, 0);

			// A 1x1 bitmap exists only to supply a Graphics object for MeasureString.
			Image img = new Bitmap(1, 1);
			Graphics g = Graphics.FromImage(img);

			int min, max;
			FindMinMax(tagsInResults, out min, out max);

			foreach (var pair in tagsInResults)
			{
				string tagName = pair.Key;
				string lookupKey = tagName.ToLower();

			    // Clear has emptied the panel, so a match here comes from an earlier key in this
			    // same loop whose lowercase form is equal, e.g. "Foo" then "foo"; the second only
			    // resizes the first label and keeps its text.
			    Control existing = pruneTags.Controls[lookupKey];
				string textToDisplay = (existing != null) ? existing.Text : tagName;

				float newFontSize = GetFontSize(pair, min, max);

				// Smaller fonts get a larger top margin to line them up with larger neighbours:
				// size 10 gives 3, 12 gives 2, 14 gives 1, and 15 or more gives 0, with 1 more
				// added in Margin.
				int topMargin = 0;
				if (newFontSize < 9.0f)
				{
					topMargin = 5;
				}
				else if (newFontSize < 10.0f)
				{
					topMargin = 4;
				}
				else if (newFontSize < 11.0f)
				{
					topMargin = 3;
				}
				else if (newFontSize < 13.0f)
				{
					topMargin = 2;
				}
				else if (newFontSize < 15.0f)
				{
					topMargin = 1;
				}
				Font font = new Font("Arial", newFontSize, FontStyle.Regular, GraphicsUnit.Pixel);
				SizeF labelSize = g.MeasureString(textToDisplay, font);
				// Measured width truncated plus 8 pixels of padding, e.g. 41.7 becomes 49.
				int newWidth = (int)labelSize.Width + 8;

				if (existing == null)
				{
					LinkLabel label = new LinkLabel();
					label.LinkColor = GetLabelLinkColor(TagFilterCondition.none);
					label.ActiveLinkColor = label.LinkColor;
					label.Text = tagName;
					label.Name = lookupKey; // Name is used for identification.
				    label.TextAlign = ContentAlignment.MiddleCenter;

					label.AutoSize = false;

				    label.Margin = new Padding(1, topMargin + 1, 0, 0);
				    label.Font = font;
				    label.Width = newWidth;
				    // Adds 0.5 before rounding so the height rarely falls short of the measured
				    // text, e.g. 15.2 becomes 16.
				    label.Height = (int) Math.Round(labelSize.Height + 0.5);
				    label.LinkBehavior = LinkBehavior.HoverUnderline;
					label.MouseClick += link_MouseClick;

					TagFilterCondition tagFilterCondition = TagFilterCondition.none;
					if (FilteredTags != null && FilteredTags.ContainsKey(tagName))
					{
						tagFilterCondition = FilteredTags[tagName];
						MarkLinkSelected(label, tagFilterCondition);
					}

					// Only required and excluded tags get a tooltip; an unselected tag yields an
					// empty string and none is set.
					string toolTip = GetPruneTagToolTip(tagFilterCondition, pair.Value);
					if (!string.IsNullOrEmpty(toolTip))
					{
						toolTipController1.SetSuperTip(label, Utils.GetSimpleSuperTip(toolTip));
					}
					pruneTags.Controls.Add(label);
				}
				else
				{
					pruneTags.Controls[lookupKey].Width = newWidth;
					pruneTags.Controls[lookupKey].Font = font;
				}
			}
			// The panel stays hidden from the start of the rebuild until all labels are added and
			// sized.
			pruneTags.Visible = true;
			log.InfoFormat("Populating tag cloud with {0} items took {1}ms", pruneTags.Controls.Count, stopwatch.ElapsedMilliseconds);
		}

		/// <summary>
		/// Gets the font size to display the specific tag at.
		/// </summary>
		/// <param name="tag">The tag to measure.</param>
		private float GetFontSize(KeyValuePair<string, int> tag, int min, int max)
		{
			// With one distinct count the log range would be zero, so every tag gets the middle
			// size of 14.
			if (min == max)
			{
				return 14;  // Handles a divide by zero error;
			}

			// Log scaling: with min 1 and max 100, a count of 10 gives (ln 10 - 0) / ln 100 = 0.5,
			// so 10 + round(8 * 0.5) = 14; the min count gives 10 and the max gives 18.
			double logWeightedValue = (Math.Log(tag.Value) - Math.Log(min)) / (Math.Log(max) - Math.Log(min));
			return minPruneTagFontSize + (float)Math.Round((maxPruneTagFontSize - minPruneTagFontSize) * logWeightedValue);
		}

		/// <summary>
		/// Only recolours labels back to the unselected look; TagClicked is not raised.
		/// </summary>
		public void ClearSelected()
		{
            foreach (object ctrl in pruneTags.Controls)
            {
                LinkLabel tag = ctrl as LinkLabel;
                if (tag != null)
                {
                    MarkLinkSelected(tag, TagFilterCondition.none);
                }
            }
		}

		/// <summary>
		/// Marks as required each label whose displayed text is a key, using the dictionary's
		/// comparer; counts are ignored, other labels are left as they are, and no event is raised.
		/// </summary>
		public void MarkSelected(Dictionary<string, int> tagNames)
		{
			foreach (object ctrl in pruneTags.Controls)
			{
				LinkLabel tag = ctrl as LinkLabel;
				if (tag != null)
				{
					if (tagNames.ContainsKey(tag.Text))
					{
						MarkLinkSelected(tag, TagFilterCondition.all);
					}
				}
			}
		}

		private void MarkLinkSelected(LinkLabel label, TagFilterCondition condition)
		{
			label.BackColor = GetLabelBackColor(condition, containerBackColor);
			label.LinkColor = GetLabelLinkColor(condition);
		}

		/// <summary>
		/// Selected tags get white text over their coloured background; unselected tags get the
		/// blue link colour.
		/// </summary>
		private static Color GetLabelLinkColor(TagFilterCondition filter)
		{
			Color linkColor = Color.White;

			switch (filter)
			{
				case TagFilterCondition.none:
					linkColor = Color.FromArgb(0, 118, 204);
					break;
			}

			return linkColor;
		}

		/// <summary>
		/// The none condition, or any unlisted value, returns the container colour, which
		/// GetFilterCondition reads back as none.
		/// </summary>
		private static Color GetLabelBackColor(TagFilterCondition filter, Color containerBackColor)
		{
			Color backColor = containerBackColor;

			switch (filter)
			{
				case TagFilterCondition.all:
					backColor = Color.RoyalBlue;
					break;
				case TagFilterCondition.without:
					backColor = Color.OrangeRed;
					break;
			}

			return backColor;
		}

		private string GetPruneTagToolTip(TagFilterCondition filter, int tagCount)
		{
			string tooltip;
			switch (filter)
			{
				case TagFilterCondition.all:
					tooltip = MustContainTagTooltip;
					break;
				case TagFilterCondition.without:
					tooltip = MustNotContainTagTooltip;
					break;
				default:
					tooltip = String.Empty;
					break;
			}

			return tooltip;
		}

		/// <summary>
		/// Handles what action should be taken when a tag is clicked.
		/// </summary>
		/// <param name="tagLabel">The tag that was clicked.</param>
		/// <param name="condition">The filter specification.</param>
		private void OnTagClicked(LinkLabel tagLabel, TagFilterCondition condition)
		{
			tagLabel.BackColor = GetLabelBackColor(condition, containerBackColor);
			tagLabel.LinkColor = GetLabelLinkColor(condition);

			if (TagClicked != null)
			{
				TagClicked(this, new TagClickedEventArgs(tagLabel.Text, condition));
			}
		}

		/// <summary>
		/// Acts on contextLabel, which was set by the right click that opened the menu.
		/// </summary>
		private void unselectTagMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			OnTagClicked(contextLabel, TagFilterCondition.none);
		}

		private void mustNotContainTagMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			OnTagClicked(contextLabel, TagFilterCondition.without);
		}

		private void mustContainTagMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			OnTagClicked(contextLabel, TagFilterCondition.all);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components owns the popup menu and bar manager created in InitializeComponent.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// The popup menu lists the three items wired to the handlers above; it needs barManager1
		/// as its Manager to be shown.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			SuperToolTip superToolTip1 = new SuperToolTip();
			ToolTipItem toolTipItem1 = new ToolTipItem();
			SuperToolTip superToolTip2 = new SuperToolTip();
			ToolTipItem toolTipItem2 = new ToolTipItem();
			SuperToolTip superToolTip3 = new SuperToolTip();
			ToolTipItem toolTipItem3 = new ToolTipItem();
			pruneTags = new FlowLayoutPanel();
			tagPrunePopupMenu = new PopupMenu(components);
			mustContainTagMenuItem = new BarButtonItem();
			mustNotContainTagMenuItem = new BarButtonItem();
			unselectTagMenuItem = new BarButtonItem();
			barManager1 = new BarManager(components);
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			barButtonItem1 = new BarButtonItem();
			((ISupportInitialize)(tagPrunePopupMenu)).BeginInit();
			((ISupportInitialize)(barManager1)).BeginInit();
			SuspendLayout();
			// 
			// pruneTags
			// 
			pruneTags.AutoScroll = true;
			pruneTags.AutoScrollMinSize = new Size(100, 100);
			pruneTags.Dock = DockStyle.Fill;
			pruneTags.Location = new Point(0, 0);
			pruneTags.Name = "pruneTags";
			pruneTags.Size = new Size(150, 150);
			pruneTags.TabIndex = 1;
			// 
			// tagPrunePopupMenu
			// 
			tagPrunePopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(mustContainTagMenuItem),
				new LinkPersistInfo(mustNotContainTagMenuItem),
				new LinkPersistInfo(unselectTagMenuItem)});
			tagPrunePopupMenu.Manager = barManager1;
			tagPrunePopupMenu.Name = "tagPrunePopupMenu";
			// 
			// mustContainTagMenuItem
			// 
			mustContainTagMenuItem.Caption = "Must contain this tag";
			mustContainTagMenuItem.Id = 3;
			mustContainTagMenuItem.Name = "mustContainTagMenuItem";
			toolTipItem1.Text = "Prune search results: Every item MUST contain this tag";
			superToolTip1.Items.Add(toolTipItem1);
			mustContainTagMenuItem.SuperTip = superToolTip1;
			mustContainTagMenuItem.ItemClick += mustContainTagMenuItem_ItemClick;
			// 
			// mustNotContainTagMenuItem
			// 
			mustNotContainTagMenuItem.Caption = "Must not contain tag";
			mustNotContainTagMenuItem.Id = 4;
			mustNotContainTagMenuItem.Name = "mustNotContainTagMenuItem";
			toolTipItem2.Text = "Prune search results: Every item MUST NOT contain this tag";
			superToolTip2.Items.Add(toolTipItem2);
			mustNotContainTagMenuItem.SuperTip = superToolTip2;
			mustNotContainTagMenuItem.ItemClick += mustNotContainTagMenuItem_ItemClick;
			// 
			// unselectTagMenuItem
			// 
			unselectTagMenuItem.Caption = "Unselect";
			unselectTagMenuItem.Id = 5;
			unselectTagMenuItem.Name = "unselectTagMenuItem";
			unselectTagMenuItem.ItemClick += unselectTagMenuItem_ItemClick;
			// 
			// barManager1
			// 
			barManager1.DockControls.Add(barDockControlTop);
			barManager1.DockControls.Add(barDockControlBottom);
			barManager1.DockControls.Add(barDockControlLeft);
			barManager1.DockControls.Add(barDockControlRight);
			barManager1.Form = this;
			barManager1.Items.AddRange(new BarItem[] {
				barButtonItem1,
				mustContainTagMenuItem,
				mustNotContainTagMenuItem,
				unselectTagMenuItem});
			barManager1.MaxItemId = 6;
			// 
			// barButtonItem1
			// 
			barButtonItem1.Caption = "Must contain this tag";
			barButtonItem1.Id = 0;
			barButtonItem1.Name = "barButtonItem1";
			toolTipItem3.Text = "Prune search results: Every item MUST contain this tag";
			superToolTip3.Items.Add(toolTipItem3);
			barButtonItem1.SuperTip = superToolTip3;
			// 
			// TagCloud
			// 
			Appearance.BackColor = Color.White;
			Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseFont = true;
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(pruneTags);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Name = "TagCloud";
			((ISupportInitialize)(tagPrunePopupMenu)).EndInit();
			((ISupportInitialize)(barManager1)).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}

	/// <summary>
	/// Carries the clicked label's text and the condition that was just applied to it.
	/// </summary>
	public class TagClickedEventArgs : EventArgs
	{
		public string TagName { get; set; }
		public TagFilterCondition Condition { get; set; }

        public TagClickedEventArgs(string tagName, TagFilterCondition condition)
		{
			TagName = tagName;
			Condition = condition;
		}
	}
}
