using System;
using System.Collections.Generic;
using Dorsaren.Model.Search;

namespace Dorsaren.Domain.Search
{
    /// <summary>
    /// Creates the local and group searches and opens the items they find.
    /// </summary>
    public interface ISearchHandler
    {
        bool SignedIn { get; }

        WdsInstallState WdsInstallState { get; }

        void ShowWdsRequiredMessageBox(string message, string title, Version preferredVersion);

        ISearch CreateLocalSearch(List<ISearchCriteriaModel> userQuery, int maxResultsCount, SearchLocations searchLocations);

        ISearch CreateGroupSearch(List<string> groups, List<ISearchCriteriaModel> userQuery);

        object OutlookItemFromSearchItem(SearchItem searchItem);
    }
}
