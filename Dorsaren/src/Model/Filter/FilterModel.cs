/*
 * Combines several filter criteria models into one composite criteria model. It keeps child
 * criteria in the order they were added and joins their queries into a single space-separated
 * query string. RunFilter passes that string to a filter handler to apply to a folder. Clear
 * resets every child, then raises ClearFilter and a Query property change.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using Dorsaren.Domain.Filter;

namespace Dorsaren.Model.Filter
{
    public class FilterModel : IFilterCriteriaModel, INotifyPropertyChanged
    {
        #region Constructor
        public FilterModel()
        {
        }
        #endregion

        #region Fields
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Event property names; only PropertyQuery is raised by the code here.
        /// </summary>
        public readonly string PropertyClear = "Clear";
        public readonly string PropertyQuery = "Query"; 

        private readonly List<IFilterCriteriaModel> filterCriteria = new List<IFilterCriteriaModel>();

        private IFilterHandler filterHandler;
        #endregion

        #region Properties
        public IFilterHandler FilterHandler
        {
            get { return filterHandler; }
            set { filterHandler = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Raises the Query change notification before reading Query, so listeners are told before
        /// the filter runs.
        /// </summary>
        public void RunFilter()
        {
            OnPropertyChanged(PropertyQuery);
            string query = Query;

            // A default handler is created only when none was assigned, and it is kept for later
            // runs.
            if (FilterHandler == null)
            {
                FilterHandler = new FilterHandler();
            }

            FilterHandler.ApplyFilterToFolder(query);
        }

        public void AddCriteriaModel(IFilterCriteriaModel model)
        {
            filterCriteria.Add(model);
        }

        #region Events

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region ClearFilter
        public event FilterCriteriaModelClearFilterHandler ClearFilter;
        #endregion

        #endregion
        #endregion

        #region IFilterCriteriaModel Members
        /// <summary>
        /// Appends each child's query followed by one space, drops the final space, then trims. For
        /// example, children "a" and "" give "a  ", then "a ", then "a". With no children the
        /// result is empty.
        /// </summary>
        public string Query
        {
            get
            {
                StringBuilder query = new StringBuilder();

                foreach (var filter in filterCriteria)
                {
                    query.Append(filter.Query).Append(" ");
                }

                if (query.Length > 0)
                {
                    query.Remove(query.Length - 1, 1);
                }

                return query.ToString().Trim();
            }
        }

        /// <summary>
        /// Children are cleared before the events fire, so handlers that read Query see the emptied
        /// result.
        /// </summary>
        public void Clear()
        {
            foreach (var filter in filterCriteria)
            {
                filter.Clear();
            }

            OnClearFilter(new EventArgs());
            OnPropertyChanged(PropertyQuery);
        }

        private void OnClearFilter(EventArgs e)
        {
            if (ClearFilter != null)
            {
                ClearFilter(e);
            }
        }
        #endregion
    }
}
