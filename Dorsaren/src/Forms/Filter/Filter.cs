using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C5;
using Dorsaren.Domain;
using Dorsaren.Domain.Filter;
using Dorsaren.Domain.Suggestions;
using Dorsaren.Forms.Search;
using log4net;
using Dorsaren.Forms.Controls;
using Dorsaren.Model.Filter;

namespace Dorsaren.Forms.Filter
{
    public partial class Filter : UserControl
    {
        /// <summary>
        /// Null until Model is assigned; the clear, radio and search folder handlers use it without
        /// a check.
        /// </summary>
        private FilterModel model;

        // Sub-models.
        private FilterByTagTreeModel tagTreeModel;
        private FilterByTagCloudModel filterByTagCloudModel;

        /// <summary>
        /// Whether or not we are updating the view with filter changes we are manually clearing.
        /// </summary>
        private bool manualClear = false;

        /// <summary>
        /// Ignore all UI events while updating model from textbox selector.
        /// </summary>
        private bool updatingModel = false;

        /// <summary>
        /// Need to remember the first time we're showing the tag cloud, because we don't want to
        /// load tags from the designer surface.
        /// </summary>
        private bool tagCloudShowingTheFirstTime = true;

        /// <summary>
        /// One value per radio group: Tagged, Not Tagged and These.
        /// </summary>
        private enum SearchOption { Tagged, NotTagged, These };

        /// <summary>
        /// log4net logger for this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Filter()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it needs the created textbox; its
            // DividerChars replace the designer's single comma.
            IntializeTagTextBoxSelector();

            // Watermark appears in tag text box when unfocused and there are no tags in it.
            tagTextBoxSelector.WatermarkText = Dorsaren.Properties.Resources.TagTextBoxSelector_FindHint;

            // Hook up all events to TagTextBoxSelector.
            tagTextBoxSelector.EnterKeyPressed += new EventHandler(tagTextBoxSelector_EnterKeyPressed);
            tagTextBoxSelector.TagsChanged += new TagsChangedEventHandler(tagTextBoxSelector_TagsChanged);

            // Handle the tag cloud visible changed event to populate the first time we show it.
            tagCloud.VisibleChanged += this.tagCloud_VisibleChanged;

            // Handle the tag clicked event for the cloud.
            tagCloud.TagClicked += this.tagCloud_TagClicked;

            // Don't cut off any tags potentially.
            tagCloud.AllowNotSelection = false;

            // Set tags in tag cloud tooltip.
            tagCloud.TagWithCountTooltip = Dorsaren.Properties.Resources.Filter_TagInTagCloud_Tooltip;

            // Set color scheme.
            this.VisibleChanged += this.Filter_VisibleChanged;
            this.BackColor = ColorScheme.GetBackColor();

            ColorScheme.ApplyColorToGradientPanel(this.panelControlButtonBar, false);
            ColorScheme.ApplyColorToFlatPanel(this.panelControlTagBoxPanel, false);
            this.panelControlTagBoxPanel.Appearance.BorderColor = ColorScheme.GetBorderColor();
            this.panelControlFilterBoxBorder.Appearance.BorderColor = ColorScheme.GetBorderColor();
            this.labelTitle.ForeColor = ColorScheme.GetForeColor(true);
            this.radioGroupTagged.ForeColor = ColorScheme.GetForeColor(false);
            this.radioGroupAndOr.ForeColor = this.radioGroupTagged.ForeColor;
            this.radioGroupNotTagged.ForeColor = this.radioGroupTagged.ForeColor;
            this.radioGroupThese.ForeColor = this.radioGroupTagged.ForeColor;
            this.labelControlMustHave.ForeColor = this.radioGroupTagged.ForeColor;
            this.dorsarenSimpleButtonTree.ForeColor = this.labelTitle.ForeColor;
            this.dorsarenSimpleButtonCloud.ForeColor = this.labelTitle.ForeColor;
            // Exact, case-sensitive match; any other scheme name uses the light back color.
            if (ApplicationConfiguration.GetInstance().ColorScheme == "Silver")
            {
                filterByTagTree.BackColor = ColorScheme.GetBackColor();
                this.panelSelectorBorder.Appearance.BackColor = ColorScheme.GetBackColor();
            }
            else
            {
                filterByTagTree.BackColor = ColorScheme.GetLightBackColor();
                this.panelSelectorBorder.Appearance.BackColor = ColorScheme.GetLightBackColor();
            }

            // Need to check if we should show the tag cloud or tree the first time, in case the control
            // does not resize.
            UpdateTreeOrCloudVisibilityBasedOnUserSettings();
        }

        /// <summary>
        /// Update the visibility of the tag cloud and tag tree based on the user's settings.
        /// </summary>
        private void UpdateTreeOrCloudVisibilityBasedOnUserSettings()
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            // Without a configuration, the designer's visibility settings are kept.
            if (config == null)
            {
                return;
            }

            if (config.ShowTagCloudInFilter)
            {
                tagCloud.Visible = true;
                filterByTagTree.Visible = false;

                dorsarenSimpleButtonTree.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                dorsarenSimpleButtonCloud.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                // Tag records which view button is active; true marks the shown view.
                dorsarenSimpleButtonCloud.Tag = true;
                dorsarenSimpleButtonTree.Tag = false;
            }
            else
            {
                // In tree mode the refresh button is hidden here. In cloud mode its visibility is
                // set by tagCloud_VisibleChanged.
                buttonRefresh.Visible = false;
                tagCloud.Visible = false;
                filterByTagTree.Visible = true;

                dorsarenSimpleButtonCloud.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                dorsarenSimpleButtonTree.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                dorsarenSimpleButtonCloud.Tag = false;
                dorsarenSimpleButtonTree.Tag = true;
            }
        }

        /// <summary>
        /// Handle the tag filter getting shown. It may have been hidden and we need to figure out
        /// what tags we need to show.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void Filter_VisibleChanged(object sender, EventArgs e)
        {
            UpdateTreeOrCloudVisibilityBasedOnUserSettings();
        }

        /// <summary>
        /// Need to ensure the tag cloud is initially populated on show
        /// (not populated at construction because tags would be loaded in designer view).
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void tagCloud_VisibleChanged(object sender, EventArgs e)
        {
            // The refresh button exists only for the cloud, and its visibility feeds the layout
            // offset, so position is recomputed after it changes.
            buttonRefresh.Visible = tagCloud.Visible;
            SetRefreshButtonLeft();
            CheckTagCloudPopulated();
        }

        /// <summary>
        /// Check that the tag cloud is populated, might have to asynchronously populate it.
        /// </summary>
        private void CheckTagCloudPopulated()
        {
            if (!tagCloud.Visible)
            {
                return;
            }

            // The first showing always loads, whatever the expiry state. Loading is deferred to
            // here so the designer surface never reads the tag store.
            if (tagCloudShowingTheFirstTime)
            {
                tagCloudShowingTheFirstTime = false;
                GetTagsForTagCloudAsync();
                return;
            }

            // After the first load, tags are reloaded only when the current folder's cached tags
            // have expired.
            if (filterByTagCloudModel.IsExpired(filterByTagCloudModel.CurrentFolderInfo))
            {
                GetTagsForTagCloudAsync();
            }
        }

        /// <summary>
        /// Kick off background worker to load tags from datastore.
        /// </summary>
        private void GetTagsForTagCloudAsync()
        {
            // Search folders get an error message in the cloud and no load is started.
            if (filterByTagCloudModel.CurrentFolderInfo.IsSearchFolder)
            {
                tagCloud.ShowErrorMessage(Dorsaren.Properties.Resources.EM_TagCloud_NotAvaliableInSearchFolders);
                return;
            }

            filterByTagCloudModel.GetTagsAsyncCompleted +=
                new RunWorkerCompletedEventHandler(filterByTagCloudModel_GetTagsAsyncCompleted);
            filterByTagCloudModel.GetTagsAsync();
        }

        /// <summary>
        /// Populate the tag cloud from the result of an asynchronous task.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">result of the task</param>
        private void filterByTagCloudModel_GetTagsAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Unsubscribed on every completion because GetTagsForTagCloudAsync subscribes again on
            // each request. This keeps the handler to one run per load.
            filterByTagCloudModel.GetTagsAsyncCompleted -=
                new RunWorkerCompletedEventHandler(filterByTagCloudModel_GetTagsAsyncCompleted);
            TreeSet<WeightedTag> weightedTags = (e.Error == null && !e.Cancelled) ? e.Result as TreeSet<WeightedTag> : null;
            // A failed search, or a missing, wrongly typed or empty result, empties the cloud
            // instead of keeping stale tags.
            if (weightedTags == null || weightedTags.Count == 0)
            {
                tagCloud.Clear();
                return;
            }

            // Eliminate dupes and sort.
            SortedDictionary<string, int> dictTags = new SortedDictionary<string, int>();
            foreach (WeightedTag weightedTag in weightedTags)
            {
                if (!dictTags.ContainsKey(weightedTag.Tag.Name))
                {
                    dictTags.Add(weightedTag.Tag.Name, weightedTag.Weight);
                }
            }

            tagCloud.Populate(dictTags);
        }

        /// <summary>
        /// Tag that has been clicked should be toggled in the filter.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">opaque arg of tag and filter condition</param>
        private void tagCloud_TagClicked(object sender, TagClickedEventArgs e)
        {
            TagFilterCondition condition = e.Condition;
            // Dont is kept as is so a tag can still be excluded; any other click takes the current
            // All/Any choice.
            if (condition != TagFilterCondition.Dont)
            {
                // A selected tag takes the currently chosen composition operator.
                condition = GetSelectedQueryCompositionOperator();
            }
            this.tagTreeModel.ChangeFilter(e.TagName, condition);
        }

        /// <summary>
        /// Query may have been created elsewhere, update the criteria from the view.
        /// </summary>
        public void RefreshCriteriaModelWithCurrentFolder()
        {
            // Get new query from view to refresh criteria model.
            FilterHandler handler = new FilterHandler();
            string query = handler.ReadQueryFromView();
            // These two literal queries must stay identical to the ones built in
            // dorsarenSimpleButtonSearchFolder_Click. Only an exact string match maps a view query
            // back to Tagged or NotTagged; any other text is treated as a tag list for These.
            if (query == "NOT(\"urn:schemas-microsoft-com:office:office#Keywords\" IS NULL)")
            {
                MarkSearchOptionSelected(Filter.SearchOption.Tagged);
                // Tagged and NotTagged queries are not tag lists, so the textbox is emptied for
                // them.
                query = "";
            }
            else if (query == "(\"urn:schemas-microsoft-com:office:office#Keywords\" IS NULL)")
            {
                MarkSearchOptionSelected(Filter.SearchOption.NotTagged);
                query = "";
            }
            else
            {
                MarkSearchOptionSelected(Filter.SearchOption.These);
            }

            // A null query also leaves the textbox empty.
            if (string.IsNullOrEmpty(query))
            {
                tagTextBoxSelector.Text = "";
            }
            else
            {
                tagTextBoxSelector.Text = query;
            }
        }

        /// <summary>
        /// Focus tag textbox and put insertion point before first character (after watermark).
        /// </summary>
        public void FocusTagTextBox()
        {
            tagTextBoxSelector.Focus();
            // Puts the caret at the start with no selection.
            tagTextBoxSelector.Select(0, 0);
        }

        /// <summary>
        /// Intialize tag text box so that it knows about tags to select.
        /// </summary>
        private void IntializeTagTextBoxSelector()
        {
            // Costruct tag delimiter char array from tagger delimiter string.
            tagTextBoxSelector.DividerChars = Tagger.TagSeparators.ToCharArray();

            // If a current instance of the outlook add-in module exists, get the tags from it (it has
            // already initialized them).  This will be the normal case since this should only get
            // loaded by the add-in module.  Yes this is a little fragile.
            AddinModule addinInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (addinInstance != null)
            {
                // Suggestions load only inside a running add-in; in the designer there is no
                // instance and the list stays empty.
                tagTextBoxSelector.LoadSuggestions(addinInstance.AllBundles);
            }

            // Make certain cursor is in textbox.
            FocusTagTextBox();
        }

        /// <summary>
        /// Hidden from designer serialization so the model is never written into designer code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FilterModel Model
        {
            get { return this.model; }
            set
            {
                // Each assignment builds a new tag tree model from the add-in's bundles and
                // registers it with the filter model. Outside the add-in, only the field is set.
                this.model = value;
                if (this.model != null)
                {
                    // Create tag tree model using user's tags.
                    AddinModule addinInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                    if (addinInstance != null && this.model != null)
                    {
                        ConsolidatedTagBundles tags = addinInstance.AllBundles;
                        if (tags != null)
                        {
                            this.TagTreeModel = new FilterByTagTreeModel(addinInstance.AllBundles);
                            this.tagTreeModel.PropertyChanged += this.tagTreeModel_PropertyChanged;
                            this.model.AddCriteriaModel(tagTreeModel);
                        }

                        // The cloud gets the tree model's filtered tags, so cloud selection
                        // follows the tree.
                        if (tagTreeModel != null)
                        {
                            this.tagCloud.FilteredTags = tagTreeModel.FilteredTags;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Filter model for tag tree.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FilterByTagTreeModel TagTreeModel
        {
            get { return this.tagTreeModel; }
            set
            {
                this.tagTreeModel = value;
                this.filterByTagTree.Model = this.tagTreeModel;
            }
        }

        /// <summary>
        /// Filter model for tag cloud.
        /// </summary>
        public FilterByTagCloudModel FilterByTagCloudModel
        {
            get { return this.filterByTagCloudModel; }
            set { this.filterByTagCloudModel = value; }
        }

        /// <summary>
        /// Filter model may have changed,
        /// update textbox selector to include selected tags in filter tree.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void tagTreeModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Don't switch to "These:" while we are clearing manually.
            if (!manualClear)
            {
                this.MarkSearchOptionSelected(Filter.SearchOption.These);
            }

            string tags = string.Empty;
            // Case-insensitive, so "Work" and "work" mark a single cloud entry.
            Dictionary<string, int> dict = new Dictionary<string, int>(StringComparer.CurrentCultureIgnoreCase);

            // While ApplyFiltersFromTagTextBoxSelector runs, each ChangeFilter raises this event.
            // Rewriting the textbox then would overwrite what the user typed. The filter run below
            // still happens for each change.
            if (!updatingModel)
            {
                foreach (string tagName in tagTreeModel.FilteredTags.Keys)
                {
                    if (tagTreeModel.FilteredTags[tagName] != TagFilterCondition.Dont)
                    {
                        tags = tags + tagName + ",";
                        if (!dict.ContainsKey(tagName))
                        {
                            dict.Add(tagName, 0);
                        }
                    }
                }

                // If there were tag filters selected, remove the trailing delimiter.
                tags = tags.TrimEnd(',');

                // Only tags whose condition is not Dont are listed, joined by commas in
                // FilteredTags key order, then the first separator and a space are added. For
                // example, {Work: all, Home: Dont, Travel: oneOf} gives "Work,Travel" plus
                // separator plus space. With no tags, only the separator and space are loaded.
                tagTextBoxSelector.LoadText(tags + Tagger.TagSeparators[0] + " ");

                // Keep tag cloud in sync with tag tree.
                this.tagCloud.ClearSelected();
                this.tagCloud.MarkSelected(dict);
            }

            // Only a filter change reruns the query and presses the toolbar filter button; other
            // property changes just resync the textbox and cloud.
            if (model != null && e.PropertyName.Equals(
                (sender as FilterByTagTreeModel).PropertyFilterChange))
            {
                AddinModule addinInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                addinInstance.ExplorerCommandBarHandler.SetFilterButtonDown();
                this.model.RunFilter();
            }
        }

        /// <summary>
        /// Textbox changed, update model.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void tagTextBoxSelector_TagsChanged(object sender, TagsChangedEventArgs e)
        {
            log.Info("TextBoxSelector tags: " + tagTextBoxSelector.RecognizedTags.Count);

            // Only changes to recognized tags reapply the filter; typing a partial tag does
            // nothing.
            if (e.HasRecognizedTagChanges == false)
            {
                return;
            }

            this.ApplyFiltersFromTagTextBoxSelector();
            // Applying the tags may already mark These through the tree change event; marking
            // again covers an apply that raises no change.
            this.MarkSearchOptionSelected(Filter.SearchOption.These);
        }

        /// <summary>
        /// Not having a button push enter, so don't do much of anything.
        /// Just log that the return key has been pressed.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void tagTextBoxSelector_EnterKeyPressed(object sender, EventArgs e)
        {
            log.Info("TextBoxSelector tags: " + tagTextBoxSelector.RecognizedTags.Count);
        }

        /// <summary>
        /// Parses recognized tags from text box selector control behind the scenes and configures the tag tree
        /// control to filter appropriately based on the current selected "tag composition operator".
        /// </summary>
        private void ApplyFiltersFromTagTextBoxSelector()
        {
            Tag[] tags = tagTextBoxSelector.RecognizedTags.ToArray();
            // Must be reset at the end; while true, tree change events skip textbox rewriting and
            // cmdClear_Click is ignored.
            updatingModel = true;

            // Clear tag tree of any filters.
            this.tagTreeModel.Clear();

            TagFilterCondition condition = GetSelectedQueryCompositionOperator();
            Dictionary<string, int> dict = new Dictionary<string,int>(StringComparer.CurrentCultureIgnoreCase);

            foreach (Tag tag in tags)
            {
                this.tagTreeModel.ChangeFilter(tag.Name, condition);

                // Keep tag cloud in sync with tag tree.
                if (!dict.ContainsKey(tag.Name))
                {
                    dict.Add(tag.Name, 0);
                }
            }

            this.tagCloud.ClearSelected();
            this.tagCloud.MarkSelected(dict);

            updatingModel = false;
        }

        /// <summary>
        /// Clear the filters and queries and update the view.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void cmdClear_Click(object sender, EventArgs e)
        {
            if (updatingModel)
            {
                // Ignore clear click if we are updating the model.
                return;
            }

            model.Clear();
            AddinModule addinInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            addinInstance.ExplorerCommandBarHandler.SetFilterButtonUp();
        }

        /// <summary>
        /// Show or hide the filter option group in response to the close button.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void picClose_Click(object sender, EventArgs e)
        {
            AddinModule addinInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            addinInstance.formsManagerHandler.ToggleExplorerFilter();
        }

        /// <summary>
        /// Mark the selected search option.
        /// </summary>
        /// <param name="option"></param>
        private void MarkSearchOptionSelected(Filter.SearchOption option)
        {
            // Three single-item radio groups act as one: SelectedIndex 0 selects the only item and
            // -1 clears it. All/Any is enabled only for These.
            if (option == Filter.SearchOption.Tagged)
            {
                this.radioGroupTagged.SelectedIndex = 0;
                this.radioGroupNotTagged.SelectedIndex = -1;
                this.radioGroupThese.SelectedIndex = -1;
                this.radioGroupAndOr.Enabled = false;
                return;
            }

            if (option == Filter.SearchOption.NotTagged)
            {
                this.radioGroupTagged.SelectedIndex = -1;
                this.radioGroupNotTagged.SelectedIndex = 0;
                this.radioGroupThese.SelectedIndex = -1;
                this.radioGroupAndOr.Enabled = false;
                return;
            }

            // These.
            this.radioGroupTagged.SelectedIndex = -1;
            this.radioGroupNotTagged.SelectedIndex = -1;
            this.radioGroupThese.SelectedIndex = 0;
            this.radioGroupAndOr.Enabled = true;
        }

        /// <summary>
        /// Get the selected search options.
        /// </summary>
        /// <returns></returns>
        private Filter.SearchOption GetSelectedSearchOption()
        {
            // If both Tagged and NotTagged read as selected, Tagged wins; with neither selected,
            // the answer is These.
            if (this.radioGroupTagged.SelectedIndex == 0)
            {
                return Filter.SearchOption.Tagged;
            }

            if (this.radioGroupNotTagged.SelectedIndex == 0)
            {
                return Filter.SearchOption.NotTagged;
            }

            return Filter.SearchOption.These;
        }

        /// <summary>
        /// Handle selection of not tagged radio button.
        /// </summary>
        private void radioGroup_NotTaggedSelected()
        {
            FilterHandler handler = new FilterHandler();
            // manualClear stays true only around model.Clear, so the tree change event does not
            // flip the radios to These. The tag query is cleared before the not-tagged query is
            // set.
            manualClear = true;
            model.Clear();
            manualClear = false;
            handler.SetNoTags();
            AddinModule addinInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            addinInstance.ExplorerCommandBarHandler.SetFilterButtonDown();
        }

        /// <summary>
        /// Handle selection of tagged radio button.
        /// </summary>
        private void radioGroup_TaggedSelected()
        {
            FilterHandler handler = new FilterHandler();
            // Same order as radioGroup_NotTaggedSelected: clear without switching to These, then
            // apply the any-tags query.
            manualClear = true;
            model.Clear();
            manualClear = false;
            handler.SetAnyTags();
            AddinModule addinInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            addinInstance.ExplorerCommandBarHandler.SetFilterButtonDown();
        }

        /// <summary>
        /// Create a new search folder based on current parameters.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void dorsarenSimpleButtonSearchFolder_Click(object sender, EventArgs e)
        {
            FilterHandler handler = new FilterHandler();            
            string query;

            if (this.GetSelectedSearchOption() == Filter.SearchOption.Tagged)
            {
                // Must match the literal compared in RefreshCriteriaModelWithCurrentFolder, or a
                // view using this query will come back as These.
                query = "NOT(\"urn:schemas-microsoft-com:office:office#Keywords\" IS NULL)";
            }
            else if (this.GetSelectedSearchOption() == Filter.SearchOption.NotTagged)
            {
                query = "(\"urn:schemas-microsoft-com:office:office#Keywords\" IS NULL)";
            }
            else
            {
                // For These the saved folder uses the filter model's composed tag query.
                query = model.Query;
            }

            handler.CreateSearchFolder(query);
        }

        /// <summary>
        /// Query composition operator maybe changed, filters need updating.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void radioGroupAndOr_EditValueChanged(object sender, EventArgs e)
        {
            // The operator is stored on the model before reapplying, because the textbox tags are
            // re-added with the newly selected condition.
            this.tagTreeModel.CompositionOperator = GetSelectedQueryCompositionOperator();
            this.ApplyFiltersFromTagTextBoxSelector();
        }

        /// <summary>
        /// Actually reads the radio button selections rather than cached member fields
        /// to help keep the code simple.
        /// </summary>
        /// <returns>the filter condition named by the selected "Must have" option</returns>
        private TagFilterCondition GetSelectedQueryCompositionOperator()
        {
            string requirementValue = radioGroupAndOr.EditValue as string;
            // Enum.Parse here is case-sensitive, so the designer's item values "all" and "oneOf"
            // must match TagFilterCondition member names exactly. A null EditValue makes
            // Enum.Parse throw ArgumentNullException.
            return (TagFilterCondition)Enum.Parse(typeof(TagFilterCondition), requirementValue);
        }

        /// <summary>
        /// Refresh the tag cloud.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Force the cloud to reload its tags.
            filterByTagCloudModel.ForceExpire(filterByTagCloudModel.CurrentFolderInfo);
            // The cloud is emptied before the async load so old tags are not shown while it runs.
            tagCloud.Clear();
            this.GetTagsForTagCloudAsync();
        }
        #region Button Handlers
        private void radioGroupTagged_Click(object sender, EventArgs e)
        {
            // Radios are marked before the query is applied.
            MarkSearchOptionSelected(Filter.SearchOption.Tagged);
            this.radioGroup_TaggedSelected();
        }

        private void radioGroupNotTagged_Click(object sender, EventArgs e)
        {
            MarkSearchOptionSelected(Filter.SearchOption.NotTagged);
            this.radioGroup_NotTaggedSelected();
        }

        private void radioGroupThese_Click(object sender, EventArgs e)
        {
            MarkSearchOptionSelected(Filter.SearchOption.These);
            // Choosing These starts from an empty filter; cmdClear_Click does not use its
            // arguments, so null is passed.
            this.cmdClear_Click(this, null);
        }
        #endregion
        private void labelTitle_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Tag_Filter");
        }

        private void SetRefreshButtonLeft()
        {
            int buttonLeft = 175;
            // maxLeft is Width - 19, with 175 as the lowest left edge. At Width 240, maxLeft is
            // 221, so the refresh button sits at 221 and the All/Any group at 137, or 159 when
            // refresh is hidden. At Width 190, maxLeft is 171, so the button stays at 175 and the
            // group sits at 91.
            int maxLeft = this.Width - (194 - buttonLeft);

            // Hack to compensate for other buttons
            int offset = 0;
            if (!(this.buttonRefresh.Visible))
            {
                // With the refresh button hidden, the All/Any group moves 22 pixels right into its
                // space.
                offset = 22;
            }

            if (buttonLeft >= maxLeft)
            {
                this.buttonRefresh.Left = buttonLeft;
                this.radioGroupAndOr.Left = buttonLeft - 84 + offset;
            }
            else
            {
                this.buttonRefresh.Left = maxLeft;
                this.radioGroupAndOr.Left = maxLeft - 84 + offset;
            }

            // The "Must have:" label fits only above 250 pixels wide; it sits 52 pixels left of
            // the All/Any group.
            if (this.Width > 250)
            {
                this.labelControlMustHave.Left = this.radioGroupAndOr.Left - 52;
                this.labelControlMustHave.Visible = true;
            }
            else
            {
                this.labelControlMustHave.Visible = false;
            }

        }

        private void Filter_Resize(object sender, EventArgs e)
        {
            this.SetRefreshButtonLeft();
        }

        private void Filter_Load(object sender, EventArgs e)
        {
            // Called when the control is loaded. Realign the refresh button here.
            this.SetRefreshButtonLeft();
        }

        private void dorsarenSimpleButtonCloud_Click(object sender, EventArgs e)
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            config.ShowTagCloudInFilter = true;
            this.UpdateTreeOrCloudVisibilityBasedOnUserSettings();
        }

        private void dorsarenSimpleButtonTree_Click(object sender, EventArgs e)
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            config.ShowTagCloudInFilter = false;
            this.UpdateTreeOrCloudVisibilityBasedOnUserSettings();
        }

        private void labelTitle_MouseEnter(object sender, EventArgs e)
        {
            this.panelControlButtonBar.Appearance.BackColor = ColorScheme.GetLightBackColor();
        }

        private void labelTitle_MouseLeave(object sender, EventArgs e)
        {
            ColorScheme.ApplyColorToGradientPanel(this.panelControlButtonBar, false);
        }
    }
}
