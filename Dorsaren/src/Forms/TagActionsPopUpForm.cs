/*
 * A borderless popup that previews a Tagger's pending tag actions and lets the user run them now,
 * discard them, or close while keeping them. The preview text is rebuilt on each activation. Every
 * button path resets the add-in module's InspectorTaggerShowingDependantPopup flag and hides the
 * form rather than disposing it, so the same instance can be shown again.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using Dorsaren.Domain;


namespace Dorsaren.Forms
{
    public partial class TagActionsPopUpForm : Form
    {
        /// <summary>
        /// Must be assigned before the form is shown, because OnLoad, Activated and the run and
        /// cancel handlers dereference it without a null check.
        /// </summary>
        public Tagger parentTagger;

        public TagActionsPopUpForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Load is raised only before the first display, so Run Now stays disabled for this
            // instance's whole lifetime when it is opened from an edit inspector.
            if (parentTagger.IsInEditInspector)
            {
                cmdRunActions.Enabled = false;
            }
            base.OnLoad(e);
        }
        
        private void cmdCancelAll_Click(object sender, EventArgs e)
        {
            parentTagger.ClearPendingTagActions();
            txtActions.Text = "";
            AddinModule addinModule = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            addinModule.InspectorTaggerShowingDependantPopup = false;
            this.Hide();
        }

        /// <summary>
        /// Runs every time the form gains focus, so the preview shows the pending actions as they
        /// are at that moment.
        /// </summary>
        private void TagActionsPopUpForm_Activated(object sender, EventArgs e)
        {
            AddinModule addinModule = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            string prefixText;
            if(parentTagger.IsInEditInspector)
            {
                prefixText = Dorsaren.Properties.Resources.Tagger_TagActionsPrefixEditInspector;
            }
            else
            {
                prefixText = Dorsaren.Properties.Resources.Tagger_TagActionsPrefix;
            }
            txtActions.Text = prefixText + System.Environment.NewLine + TagActions.ActionsPreview(parentTagger.Model.PendingTagActions);
        }

        private void cmdRunActions_Click(object sender, EventArgs e)
        {
            parentTagger.DiffAndPersistTagsNow(false);
            // Runs only after the tag diff has been persisted, and applies every action kind.
            parentTagger.ApplyTagActionsNow(TagActions.Actions.All);
            AddinModule addinModule = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            addinModule.InspectorTaggerShowingDependantPopup = false;
            this.Hide();
        }

        private void dorsarenSimpleButtonClose_Click(object sender, EventArgs e)
        {
            AddinModule addinModule = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            this.Hide();
            // Unlike Run Now and Cancel Actions, closing keeps the pending actions.
            addinModule.InspectorTaggerShowingDependantPopup = false;
        }
    }
}
