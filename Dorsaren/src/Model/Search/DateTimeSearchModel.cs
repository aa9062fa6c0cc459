using System;
using Dorsaren.Domain.Search;

namespace Dorsaren.Model.Search
{
    /// <summary>
    /// Criteria model holding a date range; an EndDate of DateTime.MinValue means no range.
    /// </summary>
    public class DateTimeSearchModel : ISearchCriteriaModel, System.ComponentModel.INotifyPropertyChanged
    {
        public readonly String PropertyRefreshSearch = "RefreshSearch";

        private DateTime startDate = DateTime.MinValue;
        private DateTime endDate = DateTime.MinValue;

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        public event SearchCriteriaModelClearSearchHandler ClearSearch;

        /// <summary>
        /// Clear drops the range and raises ClearSearch.
        /// </summary>
        public void Clear()
        {
            startDate = DateTime.MinValue;
            endDate = DateTime.MinValue;
            if (ClearSearch != null) ClearSearch(new EventArgs());
        }

        public void Accept(ISearchCriteriaBuilder criteriaBuilder)
        {
            criteriaBuilder.Visit(this);
        }

        /// <summary>
        /// Write-only trigger: setting true raises PropertyChanged for RefreshSearch.
        /// </summary>
        public bool RefreshSearch
        {
            set
            {
                if (value && PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(PropertyRefreshSearch));
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
