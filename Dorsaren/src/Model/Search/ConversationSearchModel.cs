/*
 * Holds conversation ID and subject search criteria, passes itself to a criteria builder through
 * Accept, and raises events so listeners can rerun or reset the search when RefreshSearch is set
 * to true or Clear runs.
 */
using System;
using System.ComponentModel;
using Dorsaren.Domain.Search;

namespace Dorsaren.Model.Search
{
    public class ConversationSearchModel : ISearchCriteriaModel, INotifyPropertyChanged
    {
        public readonly String PropertyRefreshSearch = "RefreshSearch";
        public String ConversationID { get; set; }
        public String Subject { get; set; }
        public readonly String PropertyClear = "Clear";
		public event SearchCriteriaModelClearSearchHandler ClearSearch;
        public void Clear()
        {
            this.ConversationID = String.Empty;
            this.Subject = String.Empty;
            // Raised only after both fields are emptied, so handlers see the cleared criteria.
            this.OnClearSearch(new EventArgs());
        }

        public void Accept(Domain.Search.ISearchCriteriaBuilder criteriaBuilder)
        {
            // The builder's Visit receives this model and reads its fields from it.
            criteriaBuilder.Visit(this);
        }

        public Boolean RefreshSearch     
        {
            set
            {
                // Setting false does nothing; setting true raises PropertyChanged named
                // "RefreshSearch", since the property has no getter to bind.
                if (value)
                    this.NotifyPropertyChanged(this.PropertyRefreshSearch);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String info) 
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        private void OnClearSearch(EventArgs e)
        {
            if (this.ClearSearch != null)
                this.ClearSearch(e);
        }
    }
}
