using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.TagAutoAssignment;
using Dorsaren.Model.Config.Tags;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Forms
{
    /// <summary>
    /// Window around the auto-assigned tags page, opened from the toolbar, the item's menu and the tagger to add a
    /// rule, which takes its value from the selected item. The rules are edited on a copy of the configuration that
    /// OK writes back.
    /// </summary>
    public partial class TagAutoAssignmentConfigForm : XtraForm
    {
        private readonly TagsConfigModel model;

        public TagAutoAssignmentConfigForm(IWebServiceProxy webservice, MasterConfiguration configuration)
        {
            InitializeComponent();
            model = new TagsConfigModel(this, webservice, configuration);
            tagAutoAssignmentPage.Model = model;
            tagAutoAssignmentPage.OutlookItemPropertiesCache = SelectedItemProperties();
        }

        /// <summary>
        /// The properties of the item selected in Outlook's explorer, from which the page fills a new rule's value
        /// (null with none selected). The page disposes them, and releases the item with them.
        /// </summary>
        private static OutlookItemPropertiesCache SelectedItemProperties()
        {
            AddinModule addin = (AddinModule)AddinExpress.MSO.ADXAddinModule.CurrentInstance;
            Outlook.Explorer explorer = null;
            Outlook.Selection selection = null;
            try
            {
                explorer = addin.OutlookApp.ActiveExplorer();
                selection = explorer.Selection;
                return selection.Count == 0 ? null : new OutlookItemPropertiesCache(selection.Item(1), true, true);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(selection);
                Utils.ReleaseCOMIfNotNull(explorer);
            }
        }

        /// <summary>
        /// Adds a rule without tags ("From is" the selected item's sender) and focuses it; call after Show.
        /// </summary>
        public void AddNewTagAssignment()
        {
            AddNewTagAssignment(new List<Tag>());
        }

        /// <summary>
        /// Adds a rule that assigns the given tags, with the selected item's value for its field.
        /// </summary>
        public void AddNewTagAssignment(List<Tag> tags)
        {
            OutlookItemPropertiesCache item = tagAutoAssignmentPage.OutlookItemPropertiesCache;
            tagAutoAssignmentPage.CreateNewRow(OutlookItemFieldName.From, ComparisonType.Is, item == null ? string.Empty : item.GetFieldValue(OutlookItemFieldName.From), tags);
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            if (!ValidateChildren())
            {
                return;
            }
            model.OnOK();
            Close();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void simpleButtonHelp_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Auto_Assigned_Tags");
        }

        private void TagAutoAssignmentConfigForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            model.Dispose();
        }
    }
}
