using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Dorsaren.Domain.Search;
using Dorsaren.Model.Search;
using Dorsaren.Model.Tagger;

namespace Dorsaren.Forms.Search
{
    /// <summary>
    /// The search UI shared by the docked search view and the search window: a keyword box with
    /// the places to search and a Search/Stop button, the search bar (tags, people, dates) on the
    /// left, the results with a tag cloud to narrow them, and a tagger for the selected results.
    /// </summary>
    public partial class Search : UserControl
    {
        private SearchModel model;
        private KeywordSearchModel keywordModel;
        private SearchByTagTreeModel tagTreeModel;
        private SearchByTagTreeModel tagPruneModel;
        private readonly TaggerModel taggerModel = new TaggerModel { Mode = TaggerModel.TaggerModelMode.Search };

        public Search()
        {
            InitializeComponent();
            tagger.Model = taggerModel;
            tagger.Enabled = false;
            AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (addin != null)
            {
                tagger.PopulateSuggestions(addin);
            }
        }

        /// <summary>
        /// Setting the model gives it the keyword, tag, people and date criteria edited here and
        /// starts from the search locations the user last chose. The model's user configuration
        /// must be set before.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchModel Model
        {
            get { return model; }
            set
            {
                model = value;
                AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                keywordModel = new KeywordSearchModel();
                tagTreeModel = new SearchByTagTreeModel(addin.AllBundles);
                tagPruneModel = new SearchByTagTreeModel(addin.AllBundles);
                MoreSearchModel moreModel = new MoreSearchModel();
                DateTimeSearchModel dateModel = new DateTimeSearchModel();
                // The tags chosen in the search bar and those picked in the tag cloud search as one.
                ISearchCriteriaModel tagModel = new CompositeSearchByTagModel(tagTreeModel, tagPruneModel);
                foreach (ISearchCriteriaModel criteria in new ISearchCriteriaModel[] { keywordModel, tagModel, moreModel, dateModel })
                {
                    model.AddCriteriaModel(criteria);
                    criteria.PropertyChanged += criteria_PropertyChanged;
                }
                searchBar.Model = model;
                searchBar.TagTreeModel = tagTreeModel;
                searchBar.MoreSearchModel = moreModel;
                searchBar.DateTimeSearchModel = dateModel;
                searchResults.MoreSearchModel = moreModel;
                searchResults.Model = model;
                tagCloud.FilteredTags = tagPruneModel.FilteredTags;

                model.SearchLocations = new SearchLocations(model.UserConfiguration.SearchLocations);
                searchLocationsTree.Model = model;
                ShowLocations();

                model.PropertyChanged += model_PropertyChanged;
                model.SearchComplete += model_SearchComplete;
                model.ClearSearch += model_ClearSearch;
            }
        }

        /// <summary>
        /// Shows keywords put into the model by the caller. The caller added its own keyword
        /// criterion for them, so the box edits that one from now on.
        /// </summary>
        public void LoadSearchByKeywords(string keywords)
        {
            keywordModel = model.SearchCriteria.OfType<KeywordSearchModel>().Last();
            textEditKeywords.Text = keywords;
        }

        /// <summary>
        /// Puts the tags into the tag criteria with the current all/any choice.
        /// </summary>
        public void LoadSearchByTags(List<string> tags)
        {
            foreach (string tag in tags)
            {
                tagTreeModel.ChangeFilter(tag, tagTreeModel.DefaultFilterCondition);
            }
        }

        /// <summary>
        /// Searches every local folder and group, whatever locations were chosen before.
        /// </summary>
        public void SearchEverywhere()
        {
            SearchLocations everywhere = new SearchLocations();
            everywhere.Add(new SearchLocation { Code = LocationCode.Everywhere, Name = Properties.Resources.SearchLocationsTree_NodeName_AllLocations });
            model.SearchLocations = everywhere;
            ShowLocations();
        }

        private void RunSearch()
        {
            keywordModel.Keywords = textEditKeywords.Text;
            model.RunSearch();
        }

        private void criteria_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RefreshSearch")
            {
                RunSearch();
            }
        }

        /// <summary>
        /// The button stops a running search and starts one otherwise; the count follows the
        /// results. Search events may come from a worker thread.
        /// </summary>
        private void model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(model_PropertyChanged), sender, e);
                return;
            }
            simpleButtonSearch.Text = model.SearchInProgress ? model.CancelSearchText : Properties.Resources.DorsarenToolBar_Search;
            simpleButtonSearch.Enabled = !model.SearchInProgress || model.CancelSearchEnabled;
            labelControlResultsCount.Text = model.ResultsCount.ToString();
        }

        /// <summary>
        /// The tag cloud shows how often each tag occurs in the results.
        /// </summary>
        private void model_SearchComplete(SearchCompleteEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SearchCompleteHandler(model_SearchComplete), e);
                return;
            }
            SortedDictionary<string, int> tagCounts = new SortedDictionary<string, int>(StringComparer.CurrentCultureIgnoreCase);
            foreach (SearchItem item in model.ResultsList)
            {
                foreach (string tag in (item.Tags ?? string.Empty).Split(Tagger.TagSeparators.ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                {
                    string name = tag.Trim();
                    if (name.Length > 0)
                    {
                        int count;
                        tagCounts.TryGetValue(name, out count);
                        tagCounts[name] = count + 1;
                    }
                }
            }
            tagCloud.Clear();
            tagCloud.Populate(tagCounts);
        }

        private void model_ClearSearch(EventArgs e)
        {
            textEditKeywords.Text = string.Empty;
            tagCloud.Clear();
        }

        /// <summary>
        /// A tag picked in the cloud narrows the results to (or excludes) that tag.
        /// </summary>
        private void tagCloud_TagClicked(object sender, TagClickedEventArgs e)
        {
            tagPruneModel.ChangeFilter(e.TagName, e.Condition);
            RunSearch();
        }

        private void textEditKeywords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                RunSearch();
            }
        }

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            if (model.SearchInProgress)
            {
                model.CancelSearch();
            }
            else
            {
                RunSearch();
            }
        }

        private void popupContainerEditLocations_QueryPopUp(object sender, CancelEventArgs e)
        {
            searchLocationsTree.Populate();
        }

        /// <summary>
        /// The chosen places are used from now on and kept for the next search window.
        /// </summary>
        private void popupContainerEditLocations_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            model.SearchLocations = searchLocationsTree.GetSelectedLocations();
            model.UserConfiguration.SearchLocations = model.SearchLocations.SavedLocations();
            ShowLocations();
        }

        private void ShowLocations()
        {
            string summary = model.SearchLocations.GetLocationsSummary();
            popupContainerEditLocations.Text = summary;
            popupContainerEditLocations.SuperTip = Utils.GetSimpleSuperTip(summary);
        }

        /// <summary>
        /// Tags typed in the tagger go on the selected results.
        /// </summary>
        private void searchResults_SelectionChanged(object sender, EventArgs e)
        {
            SearchItemProvider provider = new SearchItemProvider();
            foreach (SearchItem item in searchResults.SelectedItems)
            {
                provider.Add(item);
            }
            tagger.Enabled = provider.Count > 0;
            taggerModel.Load(provider);
            tagger.ReadStateFromModel();
        }

        /// <summary>
        /// A TeamFeed alert runs this search on the server and reports new results.
        /// </summary>
        private void simpleButtonCreateAlert_Click(object sender, EventArgs e)
        {
            AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            keywordModel.Keywords = textEditKeywords.Text;
            CreateSubscriptionModel subscriptionModel = new CreateSubscriptionModel
            {
                Query = model.SearchCriteria,
                UserGroups = model.UserGroups,
                Group = model.SelectedGroup,
                ServerConnection = addin.ServerConnection,
                SearchDescription = DescribeSearch(),
                SubscriptionRepository = new SubscriptionRepository
                {
                    WebServices = addin.WebServices,
                    AsyncCreateCallback = new WebServiceCallbacks().CreateSubscriptionAsyncCallback
                }
            };
            using (CreateSubscriptionForm form = new CreateSubscriptionForm(subscriptionModel))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// The keywords and the tags searched for, e.g. "budget; Projects, Finance".
        /// </summary>
        private string DescribeSearch()
        {
            string tags = string.Join(", ", tagTreeModel.FilteredTags.Keys.ToArray());
            return string.Join("; ", new[] { textEditKeywords.Text, tags }.Where(s => !string.IsNullOrEmpty(s)).ToArray());
        }

        private void dorsarenSimpleButtonHelp_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Search");
        }

        private void dorsarenSimpleButtonClose_Click(object sender, EventArgs e)
        {
            Form form = FindForm();
            if (form != null)
            {
                form.Close();
            }
        }
    }
}
