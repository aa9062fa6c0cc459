/*
 * Event data for a finished search, carrying the SearchType that completed.
 */
using System;

namespace Dorsaren.Model.Search
{
    public class SearchCompleteEventArgs : EventArgs
    {
        public SearchType Type { get; set; }

        public SearchCompleteEventArgs(SearchType type)
        {
            Type = type;
        }
    }
}
