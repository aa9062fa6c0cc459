/*
 * Holds a keyword string as one search criterion that a criteria builder reads through Accept,
 * which hands this instance to the builder's Visit. Clear empties the keywords and raises
 * ClearSearch. Assigning true to RefreshSearch raises PropertyChanged carrying the
 * PropertyRefreshSearch name, so bound listeners can react by rerunning a search.
 */
using System;
using Dorsaren.Domain.Search;
using System.Windows.Forms;

namespace Dorsaren.Model.Search
{
    public class KeywordSearchModel : ISearchCriteriaModel, System.ComponentModel.INotifyPropertyChanged
    {
        public readonly String PropertyRefreshSearch = "RefreshSearch";
        public readonly String PropertyClear = "Clear";

        private string keywords;

        public KeywordSearchModel() {}
        public KeywordSearchModel(string keywords)
        {
            Keywords = keywords;
        }

        public string Keywords
        {
            get { return keywords; }
            set 
            {
                // Assigning keywords raises no PropertyChanged, so bound views only see the new
                // text if they pushed it themselves.
                keywords = value;
            }
        }

        public event SearchCriteriaModelClearSearchHandler ClearSearch;

        public void Clear()
        {
            // Reset to an empty string rather than null, so readers after Clear always get a
            // usable string.
            keywords = String.Empty;
            OnClearSearch(new EventArgs());
        }

        public void Accept(ISearchCriteriaBuilder criteriaBuilder)
        {
            criteriaBuilder.Visit(this);
        }

        public bool RefreshSearch
        {
            // Assigning false does nothing and there is no getter, so this works as a one-way
            // trigger rather than stored state.
            set { if (value) NotifyPropertyChanged(PropertyRefreshSearch); }
        }

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        #endregion

        private void OnClearSearch(EventArgs e)
        {
            if (ClearSearch != null) ClearSearch(e);
        }
    }
}
