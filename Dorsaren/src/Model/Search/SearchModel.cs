/*
 * Runs a local search and a group search over one shared list of criteria models and gathers their
 * results into a single bindable list. RunSearch cancels any running searches, empties the
 * results, then starts each search asynchronously when its location and prerequisites allow. The
 * two ISearch references double as the in-progress state, since setting either one recomputes
 * SearchInProgress. Result and completion events are marshalled onto the owning control's thread
 * with Invoke and are ignored unless the sender matches the current search's Memento, so late
 * batches from a replaced search are dropped. Clear cancels, empties results and clears every
 * criteria model, while a flag makes RunSearch return early.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.Search;
using System.ComponentModel;
using Dorsaren.Forms;
using System.Reflection;
using log4net;
using Dorsaren.Domain.User;

namespace Dorsaren.Model.Search
{
    public class SearchModel : ISearchCriteriaModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Creates both searches and supplies sign-in and WDS availability; RunSearch dereferences
        /// it, so a null value lands in RunSearch's catch and the search-failed message.
        /// </summary>
        private ISearchHandler searchHandler;
        /// <summary>
        /// Non-null while that search counts as running; it is assigned through the LocalSearch and
        /// GroupSearch properties so SearchInProgress stays in step.
        /// </summary>
        private ISearch localSearch;
        private ISearch groupSearch;
        /// <summary>
        /// Used to marshal search events onto its thread; when it is null or disposed, result and
        /// completion events are dropped.
        /// </summary>
        private readonly Control control;
        private UserGroups userGroups;
        private bool searchInProgress;
        private bool cancelSearchEnabled;
        /// <summary>
        /// True only while Clear runs, so a RunSearch triggered from a ClearSearch handler returns
        /// false instead of starting a search.
        /// </summary>
        private bool clearing;
        private Configuration userConfiguration;
        /// <summary>
        /// When true, errors are logged instead of shown in a message box and the WDS-required
        /// prompt is suppressed.
        /// </summary>
        private bool silent;
        private bool onBackgroundThread;
        /// <summary>
        /// Accumulates every batch from both searches; ResultsCount reads its Count.
        /// </summary>
        private readonly BindingList<SearchItem> resultsList = new BindingList<SearchItem>();
        private readonly List<ISearchCriteriaModel> searchCriteria = new List<ISearchCriteriaModel>();
        private string localQuery = String.Empty;
        private string cancelSearchText = Properties.Resources.Search_Stop;
        private SearchLocations searchLocations = SearchLocations.GetLocalOnly();
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public readonly String PropertyClear = "Clear";
        public readonly String PropertyResultsCount = "ResultsCount";

        /// <summary>
        /// control may be null; when given, its disposal cancels any outstanding search.
        /// </summary>
        public SearchModel(Control control, bool silent, bool onBackgroundThread)
        {
            this.control = control;
            if (this.control != null)
            {
                this.control.Disposed += new EventHandler(control_Disposed);
            }

            this.silent = silent;
            this.onBackgroundThread = onBackgroundThread;
        }

        private void control_Disposed(object sender, EventArgs e)
        {
            CancelOutstandingSearch();
        }

        public event SearchModelResultsRefreshHandler ResultsRefresh;

        public event SearchModelNewSearchHandler NewSearch;

        public event SearchCompleteHandler SearchComplete;

        private void OnSearchModelResultsRefresh(SearchModelResultsRefreshEventArgs e)
        {
            if (ResultsRefresh != null) ResultsRefresh(e);
        }

        private void OnSearchModelNewSearch(EventArgs e)
        {
            if (NewSearch != null) NewSearch(e);
        }

        private void OnSearchComplete(SearchCompleteEventArgs e)
        {
            if (SearchComplete != null) SearchComplete(e);
        }

        public bool SearchInProgress
        {
            get { return searchInProgress; }
            // Enabling or disabling cancel follows this value, so starting a search enables the
            // stop button and ending one disables it.
            private set 
            { 
                searchInProgress = value;
                CancelSearchEnabled = value;
                OnPropertyChanged("SearchInProgress");
            }
        }

        public int ResultsCount
        {
            get { return resultsList.Count; }
        }

        private ISearch LocalSearch
        {
            get { return localSearch; }
            // Every assignment rechecks SearchInProgress, including assigning null when a search
            // finishes or is cancelled.
            set 
            { 
                localSearch = value;
                ToggleSearchInProgress();
            }
        }

        private ISearch GroupSearch
        {
            get { return groupSearch; }
            set
            {
                groupSearch = value;
                ToggleSearchInProgress();
            }
        }

        public UserGroups UserGroups
        {
            get { return userGroups; }
            set { userGroups = value; }
        }

        public SearchLocations SearchLocations
        {
            get { return searchLocations; }
            set { searchLocations = value; }
        }

        public List<ISearchCriteriaModel> SearchCriteria
        {
            get { return searchCriteria; }
        }

        public Configuration UserConfiguration
        {
            get { return userConfiguration; }
            set { userConfiguration = value; }
        }

        public string LocalQuery
        {
            get { return localQuery; }
        }

        /// <summary>
        /// Only real transitions are applied: with the flag true it turns false once both
        /// references are null, and with it false it turns true once either is set. For example,
        /// clearing LocalSearch while GroupSearch is still set leaves the flag true and raises no
        /// event.
        /// </summary>
        private void ToggleSearchInProgress()
        {
            bool oldValue = searchInProgress;

            if(oldValue)
            {
                if(LocalSearch == null && GroupSearch == null)
                {
                    SearchInProgress = false;
                }
            }
            else
            {
                if (LocalSearch != null || GroupSearch != null) 
                { 
                    SearchInProgress = true;
                }
            }
        }

        public bool CancelSearchEnabled
        {
            get { return cancelSearchEnabled; }
            private set 
            {
                cancelSearchEnabled = value;
                // Enabled shows the stop text; disabled shows the stopping text.
                CancelSearchText = value 
                    ? Properties.Resources.Search_Stop
                    : Properties.Resources.Search_Stopping;
                OnPropertyChanged("CancelSearchEnabled");
            }
        }

        public string CancelSearchText
        {
            get { return cancelSearchText; }
            private set 
            {
                cancelSearchText = value;
                OnPropertyChanged("CancelSearchText");
            }
        }

        public ISearchHandler SearchHandler
        {
            get { return searchHandler; }
            set 
            {
                searchHandler = value;
            }
        }

        /// <summary>
        /// Executes a search using the current search model.
        /// </summary>
        /// <returns>True if a search is in progress, else false.</returns>
        public bool RunSearch()
        {
            try
            {
                // Returns false without searching while Clear is running.
                if (clearing) return false;

                // Cancelling first nulls the old references, so any late batches from the previous
                // search fail IsCurrentSearch and never reach the emptied list.
                CancelOutstandingSearch();

                resultsList.Clear();
                OnPropertyChanged(PropertyResultsCount);

                EventArgs args = new EventArgs();
                OnSearchModelNewSearch(args);

                // We use a non-UI thread for doing the search, so that the grid etc don't go
                // silly while a search is happening, and we need a synchronization context to
                // transfer back the results to be put in the grid after the search.
                if (onBackgroundThread == false)
                {
                    WindowsFormsSynchronizationContext syncCtx = new WindowsFormsSynchronizationContext();
                    System.Threading.SynchronizationContext.SetSynchronizationContext(syncCtx);
                }
                
                // Either call may decide not to start; if neither starts, SearchInProgress stays
                // false and RunSearch returns false.
                ExecuteLocalSearch(searchCriteria);
                ExecuteGroupSearch(searchCriteria);
            }
            catch (Exception ex)
            {
                // Stops a local search that may already have started when the group search setup
                // throws.
                CancelOutstandingSearch();
                log.Error("Search error in RunSearch:", ex);
                ShowMessage(Properties.Resources.EM_SearchFailed);
            }

            return SearchInProgress;
        }
        
        private void ExecuteGroupSearch(List<ISearchCriteriaModel> query)
        {
            // Group search needs a signed-in user, at least one group, and a location of
            // everywhere, all groups, or specific groups.
            if (searchHandler.SignedIn == false) return;
            if (userGroups.Children.Count == 0) return;
            if (!SearchLocations.HasEverywhere() && !SearchLocations.HasAllGroups() && !SearchLocations.HasGroups()) return;

            List<String> groups = GetGroupsToQuery();
            ISearch search = searchHandler.CreateGroupSearch(groups, query);
            // An invalid search is discarded before it is stored, so it never affects
            // SearchInProgress.
            if (search.IsValid == false) return;

            // Storing the search sets SearchInProgress, and handlers are attached before
            // ExecuteQueryAsync so no early event is missed.
            GroupSearch = search;
            GroupSearch.ProcessResults += new ProgressChangedEventHandler(Search_ProcessResults);
            GroupSearch.SearchCompleted += new RunWorkerCompletedEventHandler(GroupSearch_SearchCompleted);
            GroupSearch.ExecuteQueryAsync();
        }

        private List<string> GetGroupsToQuery()
        {
            List<string> groups = new List<string>();
            // Everywhere or all groups queries every group the user belongs to by its email
            // address; otherwise only the Argument of each group-coded location is used, for
            // example two group locations give exactly those two strings.
            if (SearchLocations.HasEverywhere() || SearchLocations.HasAllGroups())
            {
                foreach (UserGroup child in userGroups.Children)
                {
                    groups.Add(child.Group.EmailLink.Address);
                }
            }
            else if (SearchLocations.HasGroups())
            {
                var loc = SearchLocations.GetLocationsByCode(LocationCode.Group);
                foreach (var location in loc)
                {
                    groups.Add(location.Argument);
                }
            }
            return groups;
        }

        private void ExecuteLocalSearch(List<ISearchCriteriaModel> query)
        {
            // Local search runs only for the everywhere or local locations.
            if (SearchLocations.HasEverywhere() == false && SearchLocations.HasLocal() == false) return;
            
            if (searchHandler.WdsInstallState.Available == false)
            {
                // Without WDS, the user is prompted unless silent, and the local search is skipped
                // entirely.
                if (!silent)
                {
                    searchHandler.ShowWdsRequiredMessageBox(
                        Properties.Resources.EM_SearchWDSRequired,
                        Properties.Resources.EM_SearchWDSRequired_Title,
                        Dorsaren.Domain.Search.SearchHandler.PreferredVersion);
                }
                return;
            }

            // The number of local results is capped by the user's configured maximum.
            ISearch search = searchHandler.CreateLocalSearch(query, userConfiguration.MaxLocalSearchResults, SearchLocations);
            if (search.IsValid == false) return;

            // LocalQuery exposes the query text of the last valid local search until Clear resets
            // it.
            localQuery = search.Query;

            LocalSearch = search;
            LocalSearch.ProcessResults += new ProgressChangedEventHandler(Search_ProcessResults);
            LocalSearch.SearchCompleted += new RunWorkerCompletedEventHandler(LocalSearch_SearchCompleted);
            LocalSearch.ExecuteQueryAsync();
        }

        private void CancelOutstandingSearch()
        {
            // The reference is nulled before cancelling, so SearchInProgress drops at once and any
            // event the old search still raises fails the Memento check; only a busy search is
            // asked to cancel.
            ISearch oldLocalSearch = LocalSearch;
            LocalSearch = null;
            if (oldLocalSearch != null && oldLocalSearch.IsBusy)
            {
                oldLocalSearch.CancelAsync();
            }

            ISearch oldGroupSearch = GroupSearch;
            GroupSearch = null;
            if (oldGroupSearch != null && oldGroupSearch.IsBusy)
            {
                oldGroupSearch.CancelAsync();
            }
        }

        private void Search_ProcessResults(object sender, ProgressChangedEventArgs e)
        {
            if (control == null || control.IsDisposed) return;

            // Invoke runs this handler again on the control's thread and blocks until it finishes;
            // the worker-thread call then returns.
            if (control.InvokeRequired)
            {
                control.Invoke(new ProgressChangedEventHandler(Search_ProcessResults), sender, e);
                return;
            }

            log.Info("Search_ProcessResults - Marshalled");

            // Events are matched by the search's Memento, not by the ISearch instance itself.
            if (!IsCurrentSearch(sender))
            {
                log.Info("Search_ProcessResults - Ignoring Event");
                return;
            }

            // A batch at 100 percent is the final one, so the search is marked complete before its
            // results are added and SearchInProgress may already be false when ResultsRefresh
            // handlers see it.
            if (e.ProgressPercentage == 100)
            {
                MarkSearchComplete(sender);
            }

            try
            {
                List<SearchItem> results = e.UserState as List<SearchItem>;

                // List-change events are suppressed while adding, so bindings get a single reset
                // in the finally block instead of one notification per item.
                resultsList.RaiseListChangedEvents = false;
                foreach (SearchItem child in results)
                {
                    resultsList.Add(child);
                }

                SearchModelResultsRefreshEventArgs args = new SearchModelResultsRefreshEventArgs();
                args.Results = results;

                OnSearchModelResultsRefresh(args);
                OnPropertyChanged(PropertyResultsCount);
            }
            finally
            {
                resultsList.RaiseListChangedEvents = true;
                resultsList.ResetBindings();
            }
        }

        /// <summary>
        /// True when the sender is the Memento of either the local or the group search.
        /// </summary>
        private bool IsCurrentSearch(object sender)
        {
            bool result = false;
            if (LocalSearch != null)
            {
                if (object.ReferenceEquals(sender, LocalSearch.Memento))
                {
                    result = true;
                }
            }
            if (result != true)
            {
                if (GroupSearch != null)
                {
                    if (object.ReferenceEquals(sender, GroupSearch.Memento))
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The local search is checked first; only the reference whose Memento matches is nulled,
        /// which may end SearchInProgress.
        /// </summary>
        private void MarkSearchComplete(object sender)
        {
            if (LocalSearch != null)
            {
                if (object.ReferenceEquals(sender, LocalSearch.Memento))
                {
                    LocalSearch = null;
                    return;
                }
            }

            if (GroupSearch != null)
            {
                if (object.ReferenceEquals(sender, GroupSearch.Memento))
                {
                    GroupSearch = null;
                }
            }
        }

        private void LocalSearch_SearchCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The first try covers only marshalling, so an Invoke failure is reported as a
                // failed search without running the completion logic.
                if (control == null || control.IsDisposed) return;

                if (control.InvokeRequired)
                {
                    control.Invoke(new RunWorkerCompletedEventHandler(LocalSearch_SearchCompleted), sender, e);
                    return;
                }
            }
            catch (Exception ex)
            {
                log.Error("Error marshalling search completion:", ex);
                ShowMessage(Properties.Resources.EM_SearchFailed);
                return;
            }

            try
            {
                log.Info("LocalSearch_SearchCompleted - Marshalled");

                if (e.Error != null)
                {
                    log.Error("Search error:", e.Error);
                }

                // If LocalSearch is already null, because the final batch or a cancel cleared it,
                // the event is still handled and SearchComplete fires.
                if (LocalSearch != null)
                {
                    if (!object.ReferenceEquals(sender, LocalSearch.Memento))
                    {
                        log.Info("LocalSearch_SearchCompleted - Ignoring Event");
                        return;
                    }
                }

                // A normal finish was already cleared by the 100 percent batch, so only cancelled
                // or failed searches are cleared here.
                if (e.Cancelled || e.Error != null)
                {
                    log.Info("LocalSearch_SearchCompleted - Marking search complete");
                    this.MarkSearchComplete(sender);
                }

                OnSearchComplete(new SearchCompleteEventArgs(SearchType.LocalSearch));

                if (e.Error != null)
                {
                    log.Error("Search error in LocalSearch_SearchCompleted:", e.Error);

                    // Out-of-memory failures get their own message; any other error gets the
                    // generic search-failed message.
                    if (e.Error is OutOfMemoryException)
                    {
                        ShowMessage(Properties.Resources.EM_Search_OutOfMemory);
                    }
                    else
                    {
                        ShowMessage(Properties.Resources.EM_SearchFailed);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                log.Error("Unhandled error in LocalSearch_SearchCompleted:", ex);
            }
        }

        private void GroupSearch_SearchCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Mirrors the local handler, but group failures use the group-specific message.
                if (control == null || control.IsDisposed) return;

                if (control.InvokeRequired)
                {
                    control.Invoke(new RunWorkerCompletedEventHandler(GroupSearch_SearchCompleted), sender, e);
                    return;
                }
            }
            catch (Exception ex)
            {
                log.Error("Error marshalling search completion:", ex);
                ShowMessage(Properties.Resources.EM_GroupSearchFailed);
                return;
            }

            try
            {
                log.Info("GroupSearch_SearchCompleted - Marshalled");

                if (e.Error != null)
                {
                    log.Error("Search error", e.Error);
                }

                // A non-null GroupSearch whose Memento differs means a newer search replaced this
                // one, so the event is ignored.
                if (GroupSearch != null)
                {
                    if (!object.ReferenceEquals(sender, GroupSearch.Memento))
                    {
                        log.Info("GroupSearch_SearchCompleted - Ignoring Event");
                        return;
                    }
                }

                // Cancelled or failed group searches are cleared here; normal completion is
                // cleared by the final progress batch.
                if (e.Cancelled || e.Error != null)
                {
                    log.Info("GroupSearch_SearchCompleted - Marking search complete");
                    this.MarkSearchComplete(sender);
                }

                OnSearchComplete(new SearchCompleteEventArgs(SearchType.GroupSearch));

                if (e.Error != null)
                {
                    log.Error("Error in GroupSearch_SearchCompleted:", e.Error);
                    ShowMessage(Properties.Resources.EM_GroupSearchFailed);
                }
            }
            catch (Exception ex)
            {
                log.Error("Unhandled error in GroupSearch_SearchCompleted:", ex);
            }
        }

        private void ShowMessage(string message)
        {
            // Silent models write the message to the log instead of showing a dialog.
            if(!silent)
            {
                MessageAndProgressForm.Show(
                    message,
                    Properties.Resources.EM_Search_Error_Caption,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
            else
            {
                log.Error(message);
            }
        }

        /// <summary>
        /// Unlike CancelOutstandingSearch, the references are kept, so SearchInProgress stays true
        /// until the searches report completion, while the button shows the stopping text.
        /// </summary>
        public void CancelSearch()
        {
            CancelSearchEnabled = false;
            if (LocalSearch != null)
            {
                LocalSearch.CancelAsync();
            }
            if (GroupSearch != null)
            {
                GroupSearch.CancelAsync();
            }
        }

        public BindingList<SearchItem> ResultsList
        {
            get { return resultsList; }
        }

        public void AddCriteriaModel(ISearchCriteriaModel model)
        {
            searchCriteria.Add(model);
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) 
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public event SearchCriteriaModelClearSearchHandler ClearSearch;

        public void Clear()
        {
            // The flag is reset in finally so a failing criteria model cannot leave RunSearch
            // disabled.
            clearing = true;
            try
            {
                CancelOutstandingSearch();

                resultsList.Clear();
                // Each criteria model clears itself and raises its own ClearSearch before this
                // model raises its own.
                foreach (ISearchCriteriaModel model in searchCriteria)
                {
                    model.Clear();
                }
                localQuery = String.Empty;
                OnClearSearch(new EventArgs());
                OnPropertyChanged(PropertyResultsCount);
            }
            finally
            {
                clearing = false;
            }
        }

        public void Accept(ISearchCriteriaBuilder criteriaBuilder)
        {
            // Criteria builders are given the models in SearchCriteria instead; visiting this
            // composite throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the user group matching the first group search location, or null if there is none.
        /// </summary>
        public Group SelectedGroup
        {
            get
            {
                if (SearchLocations.HasGroups())
                {
                    // Only the first group location is examined, matched case-insensitively
                    // against each group's email address.
                    SearchLocation search = SearchLocations.GetLocationsByCode(LocationCode.Group)[0];
                    foreach (UserGroup child in userGroups.Children)
                    {
                        if (child.Group.EmailLink.Address.Equals(search.Argument, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return child.Group;
                        }
                    }
                }
                return null;
            }
        }

        private void OnClearSearch(EventArgs e)
        {
            if (ClearSearch != null) ClearSearch(e);
        }
    
    }
}
