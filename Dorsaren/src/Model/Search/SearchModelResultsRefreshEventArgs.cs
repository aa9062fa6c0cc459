using System;
using System.Collections.Generic;
using Dorsaren.Domain.Search;

namespace Dorsaren.Model.Search
{
    /// <summary>
    /// The batch of results a search has just added.
    /// </summary>
    public class SearchModelResultsRefreshEventArgs : EventArgs
    {
        public List<SearchItem> Results { get; set; }
    }
}
