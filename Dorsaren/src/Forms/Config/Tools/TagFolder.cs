using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Search;
using Dorsaren.Forms;
using Dorsaren.Inf;
using Dorsaren.Properties;

namespace Dorsaren.Domain
{
    /// <summary>
    /// Bulk tagging: tags (and optionally moves) every item of the chosen folders. The namespace is
    /// the one the bulk tagging window's designer names.
    /// </summary>
    public partial class TagFolder : XtraUserControl
    {
        private OutlookFolderInfo moveToFolder;

        public TagFolder()
        {
            InitializeComponent();
            tagTextBoxSelectorAssign.DividerChars = Tagger.TagSeparators.ToCharArray();
            tagTextBoxSelectorRemove.DividerChars = Tagger.TagSeparators.ToCharArray();
        }

        /// <summary>
        /// Fills the folder tree and the tag suggestions.
        /// </summary>
        public void Populate()
        {
            searchLocationsTree.OutlookFoldersOnlyView = true;
            searchLocationsTree.Populate();
            AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            tagTextBoxSelectorAssign.LoadSuggestions(addin.AllBundles);
            tagTextBoxSelectorRemove.LoadSuggestions(addin.AllBundles);
        }

        /// <summary>
        /// Ticks the folder the explorer shows; call after Populate.
        /// </summary>
        public void PreSelectCurrentFolder()
        {
            searchLocationsTree.MarkFolderSelected(OutlookFolderPicker.CurrentFolder());
        }

        /// <summary>
        /// Runs the bulk tagging over the ticked folders with a progress window; the runner
        /// reports when it is done.
        /// </summary>
        public void Run()
        {
            AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            TagFolderRunner runner = new TagFolderRunner
            {
                AssignTags = tagTextBoxSelectorAssign.TagsString,
                RemoveTags = tagTextBoxSelectorRemove.TagsString,
                AssignFolderNamesAsTags = checkEditFolderNames.Checked,
                AssignParentFolderNamesAsTags = checkEditParentFolderNames.Checked,
                MoveToFolder = checkEditMoveTo.Checked ? moveToFolder : null,
                Folders = new List<SearchLocation>(searchLocationsTree.GetSelectedLocations().GetLocationsByCode(LocationCode.LocalFolder)),
                MasterConfiguration = addin.MasterConfiguration
            };
            MessageAndProgressForm.ShowProgressDialog(string.Empty, Resources.EM_BatchFolderTaggingCompleted_Caption, true, new ProgressWorker(runner.Run), null);
        }

        private void simpleButtonChooseFolder_Click(object sender, EventArgs e)
        {
            OutlookFolderInfo folder = OutlookFolderPicker.Pick();
            if (folder != null)
            {
                moveToFolder = folder;
                labelControlMoveToFolder.Text = folder.Name;
                checkEditMoveTo.Checked = true;
            }
        }

        private void checkEditFolderNames_CheckedChanged(object sender, EventArgs e)
        {
            checkEditParentFolderNames.Enabled = checkEditFolderNames.Checked;
        }
    }
}
