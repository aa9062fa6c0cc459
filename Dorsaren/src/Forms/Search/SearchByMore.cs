using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dorsaren.Model.Search;

namespace Dorsaren.Forms.Search
{
    /// <summary>
    /// The "People" section of the search bar: sender and recipients, words to leave out, the
    /// kinds of item to find and attachments. Enter in a box, or any change of kind, asks for a
    /// new search.
    /// </summary>
    public partial class SearchByMore : UserControl
    {
        private MoreSearchModel model;
        /// <summary>
        /// Set while the controls are filled from the model, so their change events do not write
        /// the same values back.
        /// </summary>
        private bool loading;

        public SearchByMore()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MoreSearchModel Model
        {
            get { return model; }
            set
            {
                model = value;
                if (model != null)
                {
                    model.ClearSearch += model_ClearSearch;
                    model.PropertyChanged += model_PropertyChanged;
                    LoadFromModel();
                }
            }
        }

        private void model_ClearSearch(EventArgs e)
        {
            LoadFromModel();
        }

        /// <summary>
        /// The model turns "all types" and the single kinds on and off together, so the check
        /// boxes are read back after each of its changes.
        /// </summary>
        private void model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != MoreSearchModel.PropertyRefreshSearch)
            {
                LoadFromModel();
            }
        }

        private void LoadFromModel()
        {
            loading = true;
            try
            {
                textEditFrom.Text = model.From;
                textEditTo.Text = model.To;
                textEditCC.Text = model.CC;
                textEditExclude.Text = model.ExcludeKeywords;
                textEditAttachmentName.Text = model.AttachmentsSuffix;
                checkEditAllTypes.Checked = model.SearchAllTypes;
                checkEditEmail.Checked = model.FilterByEmail;
                checkEditContacts.Checked = model.FilterByContacts;
                checkEditCalendar.Checked = model.FilterByCalendar;
                checkEditTasks.Checked = model.FilterByTasks;
                checkEditAttachments.Checked = model.FilterByAttachments;
                checkEditHasAttachments.Checked = model.HasAttachments;
            }
            finally
            {
                loading = false;
            }
        }

        private void textEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (loading || model == null)
            {
                return;
            }
            model.From = textEditFrom.Text;
            model.To = textEditTo.Text;
            model.CC = textEditCC.Text;
            model.ExcludeKeywords = textEditExclude.Text;
            model.AttachmentsSuffix = textEditAttachmentName.Text;
        }

        private void textEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && model != null)
            {
                model.RefreshSearch = true;
            }
        }

        private void checkEditAllTypes_CheckedChanged(object sender, EventArgs e)
        {
            if (loading || model == null)
            {
                return;
            }
            model.SearchAllTypes = checkEditAllTypes.Checked;
            model.RefreshSearch = true;
        }

        private void checkEditType_CheckedChanged(object sender, EventArgs e)
        {
            if (loading || model == null)
            {
                return;
            }
            model.FilterByEmail = checkEditEmail.Checked;
            model.FilterByContacts = checkEditContacts.Checked;
            model.FilterByCalendar = checkEditCalendar.Checked;
            model.FilterByTasks = checkEditTasks.Checked;
            model.FilterByAttachments = checkEditAttachments.Checked;
            model.RefreshSearch = true;
        }

        private void checkEditHasAttachments_CheckedChanged(object sender, EventArgs e)
        {
            if (loading || model == null)
            {
                return;
            }
            model.HasAttachments = checkEditHasAttachments.Checked;
            model.RefreshSearch = true;
        }
    }
}
