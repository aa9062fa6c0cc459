using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorsaren.Model.Tagger;

namespace Dorsaren.Forms.TagSuggestions
{
    /// <summary>
    /// Asked on send when an outgoing message has no tags: shows tags suggested for it and lets
    /// the user pick some. The caller applies TaggerTags to the message; the result says how to
    /// send: Yes with the tags, YesAndAction with the tags and without keeping a sent copy, No
    /// untagged, Cancel not at all.
    /// </summary>
    public partial class TagSuggestionsDialog : XtraForm
    {
        private DialogResultEx result = DialogResultEx.Cancel;

        public TagSuggestionsDialog()
        {
            InitializeComponent();
            Text = Properties.Resources.TagSuggestionsForm_Caption;
        }

        /// <summary>
        /// The tags chosen in the dialog.
        /// </summary>
        public string TaggerTags
        {
            get { return tagSuggestionsControl.TaggerTags; }
        }

        /// <summary>
        /// Shows the suggestions for the outgoing item and waits for the user's choice.
        /// </summary>
        public DialogResultEx ShowDialog(object item)
        {
            // The tagger shows the item's tags, as the inspector's tagger region does.
            TaggerModel model = new TaggerModel();
            model.Load(InspectorItemProvider.CreateFromItem(item, false));
            model.Mode = TaggerModel.TaggerModelMode.Inspector;
            tagSuggestionsControl.TaggerModel = model;
            // The recipients are the people this message goes to, so they drive the suggestions.
            tagSuggestionsControl.UpdateSuggestionsFromItem(item, false, true, true);
            ShowDialog();
            return result;
        }

        private void simpleButtonSend_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResultEx.Yes);
        }

        private void simpleButtonSendNoCopy_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResultEx.YesAndAction);
        }

        private void simpleButtonSendUntagged_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResultEx.No);
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            CloseWith(DialogResultEx.Cancel);
        }

        private void CloseWith(DialogResultEx dialogResult)
        {
            result = dialogResult;
            if (result == DialogResultEx.Yes || result == DialogResultEx.YesAndAction)
            {
                // New tag names typed here become personal tags before they go on the message.
                tagSuggestionsControl.HandleUnrecognizedTags();
            }
            Close();
        }

        private void TagSuggestionsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            tagSuggestionsControl.OnClosing();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                CloseWith(DialogResultEx.Cancel);
                return true;
            }
            if (keyData == Keys.F1)
            {
                HelpSystem.HelpTopicView("Suggested_Tags");
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
