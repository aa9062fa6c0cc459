/*
 * Hosts a Search control that fills an Outlook form region, and wires the control's model to the
 * running add-in's web services, configuration and folder names. The constructor creates the
 * control, assigns its model, adds it to the form, then adjusts its buttons. Callers can load a
 * keyword search with AddKeywordsSearchCriteria and then start it with RunSearch.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorsaren.Domain.Search;
using Dorsaren.Model.Search;

namespace Dorsaren.Forms.Search
{
    public class SearchView : AddinExpress.OL.ADXOlForm
    {
        private System.ComponentModel.IContainer components;
        private Search search;

        public SearchView()
        {
            InitializeComponent();
            search = new Search();
            search.Dock = DockStyle.Fill;
            InitializeModel();
            Controls.Add(search);
            // Puts the help button at the close button's horizontal position, because the close
            // button is hidden on this form.
            search.dorsarenSimpleButtonHelp.Left = search.dorsarenSimpleButtonClose.Left;
            search.dorsarenSimpleButtonClose.Visible = false;
        }

        private void InitializeModel()
        {
            search.Model = CreateModel(this);
        }

        /// <summary>
        /// The search model for a Search control hosted by owner, wired to the running add-in;
        /// the floating SearchForm builds its model here too.
        /// </summary>
        internal static SearchModel CreateModel(Control owner)
        {
            SearchModel model = new SearchModel(owner, false, false);
            // The current add-in module must be an AddinModule; otherwise the cast yields null and
            // the next member access throws.
            AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            SearchHandler handler = new SearchHandler();
            handler.WebServiceProxy = addin.WebServices;
            handler.MasterConfiguration = addin.MasterConfiguration;
            handler.DefaultLocationStoreName = addin.DefaultLocationStorename;
            handler.FolderNames = addin.OutlookFolderNames;
            model.SearchHandler = handler;
            model.UserConfiguration = addin.MasterConfiguration.UserConfiguration;
            model.UserGroups = addin.MasterConfiguration.UserGroups;
            return model;
        }

        public void AddKeywordsSearchCriteria(string keywords)
        {
            // The model is cleared first, so the keywords replace any earlier criteria instead of
            // being added to them.
            search.Model.Clear();
            search.Model.AddCriteriaModel(new KeywordSearchModel(keywords));
            search.LoadSearchByKeywords(keywords);
        }
        
        public void RunSearch()
        {
            search.Model.RunSearch();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // SearchView
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(300, 300);
            Name = "SearchView";
            Text = "Outlook View";
            ResumeLayout(false);
            
        }
    }
}
