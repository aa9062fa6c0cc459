using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;
using Dorsaren.Domain.Search;
using Dorsaren.Model.Search;

namespace Dorsaren.Forms.Search
{
    /// <summary>
    /// The floating search window, one per add-in (AddinModule.SearchForm); its docked twin is
    /// SearchView. Other searches marshal their results through this form, so it keeps its window
    /// handle: closing it only hides it while HideOnClose is set.
    /// </summary>
    public partial class SearchForm : XtraForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public SearchForm()
        {
            InitializeComponent();
            HideOnClose = true;
            search.Model = SearchView.CreateModel(this);
            // Created now, so results can be marshalled to the form before it is first shown.
            CreateHandle();
        }

        /// <summary>
        /// While true, closing the window hides it; the add-in clears it to close for good.
        /// </summary>
        public bool HideOnClose { get; set; }

        /// <summary>
        /// Searches for the keywords (which may use the search syntax, e.g. from:"Ann"). The
        /// callers pass show = true to bring the window up; they pass everywhere = true for
        /// searches about a person. The plainest reading of that flag, taken here: such a search
        /// covers every folder and group, not only the places last chosen.
        /// </summary>
        public void ExecuteKeywordsQuery(string query, bool show, bool everywhere)
        {
            search.Model.Clear();
            search.Model.AddCriteriaModel(new KeywordSearchModel(query));
            search.LoadSearchByKeywords(query);
            Execute(show, everywhere);
        }

        /// <summary>
        /// Searches for items with the tags; the flags mean the same as for keywords.
        /// </summary>
        public void ExecuteTagsQuery(List<string> tags, bool show, bool everywhere)
        {
            search.Model.Clear();
            search.LoadSearchByTags(tags);
            Execute(show, everywhere);
        }

        private void Execute(bool show, bool everywhere)
        {
            if (everywhere)
            {
                search.SearchEverywhere();
            }
            if (show)
            {
                Show();
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }
                Activate();
            }
            search.Model.RunSearch();
        }

        /// <summary>
        /// Opens the desktop search connection ahead of the first search. It runs on a thread-pool
        /// thread and touches no window; where desktop search is missing it only logs.
        /// </summary>
        public static void Prime()
        {
            try
            {
                new WDSConnectionManager().InitializeLocalSearch();
            }
            catch (Exception ex)
            {
                log.Warn("Search could not be primed", ex);
            }
        }

        private void SearchForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (HideOnClose && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
