/*
 * Hosts a borderless tag editor that closes itself when it loses focus. The constructor loads the
 * named tag into the embedded properties control and arms close-on-deactivate. Each child popup,
 * dialog or suggestion hover turns that off while it is open and turns it back on when it closes.
 * On close with an OK result, a changed name is renamed in the host Tagger and the user
 * configuration, optionally on content too, before the model commits. Delete removes the tag from
 * the personal tags and the host instead, and forces a Cancel result so the commit step is
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dorsaren.Domain.Config;
using Dorsaren.Domain;

namespace Dorsaren.Forms
{
    /// <summary>
    /// This form is an in-place editor for tag settings, used when editing tags
    /// inside a Tagger control.
    /// </summary>
    public partial class InPlaceTagEditorForm : DevExpress.XtraEditors.XtraForm
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Must be set before Show(Point) or closing, since both dereference it without a null
        /// check; only RenameTag checks for null.
        /// </summary>
        private Tagger hostTagger = null;

        /// <summary>
        /// Returns/Sets the Tagger where this editing form was opened.
        /// </summary>
        public Tagger HostTagger
        {
            get { return hostTagger; }
            set { hostTagger = value; }
        }

        /// <summary>
        /// Built in the constructor with this form as its first argument and disposed in Dispose;
        /// its OnOK commits the edits made in the properties control.
        /// </summary>
        Model.Config.Tags.TagsConfigModel tagsModel;

        /// <summary>
        /// Name at open time, used to detect a rename and to find the tag again on delete.
        /// </summary>
        private string initialTagName = "";

        /// <summary>
        /// Acts as a 0/1 flag guarding the Deactivate subscription, not a nesting depth. Enable
        /// subscribes only at 0 and Disable unsubscribes only at 1. So two Disables followed by one
        /// Enable leave the handler attached again.
        /// </summary>
        private int handlerCounters = 0;


        #region Constructor, Close overrides

        public InPlaceTagEditorForm(IWebServiceProxy webservice, MasterConfiguration configuration, string tagName)
        {
            InitializeComponent();

            // The Deactivated handler closes only while the result is None, so the form must start
            // in that state.
            DialogResult = DialogResult.None;

            this.tagsModel = new Model.Config.Tags.TagsConfigModel(this, webservice, configuration);
            this.tagProperties1.MasterConfiguration = this.tagsModel.MasterConfiguration;
            this.tagProperties1.UserSettingsMemento = this.tagsModel.UserSettingsMemento;
            this.tagProperties1.LoadTagProperties(tagName);
            this.initialTagName = tagName;
            this.textEdit_TagName.Text = tagName;

            // Subscribes the initial Deactivate handler, setting the counter from 0 to 1.
            this.EnableCloseOnDeactivate();

            // keep the editor open while the move-to-folder dialog is showing
            this.tagProperties1.MoveToFolderButtonClick += new EventHandler(tagProperties1_MoveToFolderButtonClick);
            this.tagProperties1.MoveToFolderDialogClosed += new EventHandler(tagProperties1_MoveToFolderDialogClosed);

            this.tagProperties1.ConfigureTagBarClick += new EventHandler(tagProperties1_ConfigureTagBarClick);
            this.tagProperties1.ConfigureTagBarClosed += new EventHandler(tagProperties1_ConfigureTagBarClosed);

            // sub-control register/unregister knowledge of the Deactivate event
            this.tagProperties1.DependantFormOpening += new EventHandler(tagProperties1_DependantFormOpening);
            this.tagProperties1.DependantFormClosed += new EventHandler(tagProperties1_DependantFormClosed);

            this.Activated += new EventHandler(InPlaceEditorForm_Activated);

            //set the border color
            this.panelMainBorder.Appearance.BorderColor = Color.FromArgb(255, 189, 105);

            this.tagProperties1.TagSuggestionMouseEnter += new EventHandler(tagProperties1_TagSuggestionMouseEnter);
            this.tagProperties1.TagSuggestionMouseLeave += new EventHandler(tagProperties1_TagSuggestionMouseLeave);

            this.tagProperties1.ColorPickerPopupOpening += new EventHandler(tagProperties1_ColorPickerPopupOpening);
            this.tagProperties1.ColorPickerPopupClosed += new EventHandler(tagProperties1_ColorPickerPopupClosed);
        }

        void tagProperties1_ColorPickerPopupClosed(object sender, EventArgs e)
        {
            this.EnableCloseOnDeactivate();
        }

        void tagProperties1_ColorPickerPopupOpening(object sender, EventArgs e)
        {
            this.DisableCloseOnDeactivate();
        }

        void tagProperties1_ConfigureTagBarClick(object sender, EventArgs e)
        {
            this.DisableCloseOnDeactivate();
        }

        void tagProperties1_ConfigureTagBarClosed(object sender, EventArgs e)
        {
            this.EnableCloseOnDeactivate();
        }

        void tagProperties1_MoveToFolderDialogClosed(object sender, EventArgs e)
        {
            // Reactivating raises Activated, whose handler re-enables close-on-deactivate, so no
            // Enable call is needed here.
            this.Activate();
        }

        void tagProperties1_DependantFormOpening(object sender, EventArgs e)
        {
            this.DisableCloseOnDeactivate();
        }

        void tagProperties1_DependantFormClosed(object sender, EventArgs e)
        {
            this.EnableCloseOnDeactivate();
        }

        private void InPlaceEditorForm_Deactivated(object sender, EventArgs e)
        {
            // Once OK or Cancel has been chosen, the close is already under way, so losing focus
            // must not start a second Close.
            if (this.DialogResult == DialogResult.None)
           {
                this.Close();
            }
        }



        void InPlaceEditorForm_Activated(object sender, EventArgs e)
        {
            this.EnableCloseOnDeactivate();
        }

        void tagProperties1_MoveToFolderButtonClick(object sender, EventArgs e)
        {
            this.DisableCloseOnDeactivate();
        }

        public void Show(Point location)
        {
            // Flips the form above the anchor point when its bottom edge would pass the primary
            // screen height. Example: Y=900 and Height=541 on a 1080-pixel screen give 1441 >
            // 1080; with a 24-pixel host, Y becomes 900-541-24-5=330.
            if (location.Y + this.Height > Screen.PrimaryScreen.Bounds.Height)
            {
                location.Y = location.Y - this.Height - this.hostTagger.Height - 5;
            }

            this.Location = location;

            // Shows the form modeless, owned by the host Tagger.
            this.Show(this.hostTagger);
        }

        #endregion

        private void Cancel_Click(object sender, EventArgs e)
        {
           this.Close();
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InPlaceEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK result commits. Cancel, Escape, delete and a focus-loss close (result
            // None) skip both the rename and OnOK.
            if (this.DialogResult == DialogResult.OK)
            {
                if (!this.initialTagName.Equals(this.textEdit_TagName.Text))
                {
                    // The prompt takes focus; without this the Deactivate handler would try to
                    // close the form again while it is closing.
                    this.DisableCloseOnDeactivate();
                    // The second argument is true when the new name is not one of the user's tags
                    // according to IsMyTag.
                    DialogResultEx result = Tags.ShowRenameTagOnContentPrompt(this.textEdit_TagName.Text, !this.tagsModel.MasterConfiguration.IsMyTag(new Tag(this.textEdit_TagName.Text)));
                    this.EnableCloseOnDeactivate();

                    if (result == DialogResultEx.Yes)
                    {
                        this.DisableCloseOnDeactivate();
                        Tags.RenameTagOnContent(new Tag(this.initialTagName), new Tag(this.textEdit_TagName.Text));
                        this.EnableCloseOnDeactivate();
                    }

                    // The rename in the Tagger and configuration runs whatever the prompt answer;
                    // the answer only controls whether content is renamed too.
                    this.RenameTag(this.initialTagName, this.textEdit_TagName.Text);
                }

                this.tagsModel.OnOK();
            }

            // Runs on every close path, so hostTagger must be non-null here.
            this.hostTagger.Focus();
        }

        private void RenameTag(string oldName, string newName)
        {
            if (this.hostTagger != null)
            {
                this.hostTagger.RenameTag(oldName, newName);
            }

            // Runs even when there is no host Tagger.
            this.tagsModel.MasterConfiguration.UserConfiguration.Tags.Rename(new Tag(oldName), new Tag(newName));
        }

        void DisableCloseOnDeactivate()
        {
            if (this.handlerCounters > 0)
            {
                this.Deactivate -= new System.EventHandler(this.InPlaceEditorForm_Deactivated);
                this.handlerCounters--;
            }
        }

        void EnableCloseOnDeactivate()
        {
            if (this.handlerCounters == 0)
            {
                this.Deactivate += new System.EventHandler(this.InPlaceEditorForm_Deactivated);
                this.handlerCounters++;
            }
        }

        private void InPlaceTagEditorForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees these keys before the focused child control.
            if (e.KeyData == Keys.Return)
            {
                // While a suggestion list is open, Return and Escape are left to that list instead
                // of closing the editor.
                if (this.tagProperties1.SetTagTextBoxSelectorShowingSugestions || this.tagProperties1.UnsetTagTextBoxSelectorShowingSuggestions)
                {
                    return;
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else if (e.KeyData == Keys.Escape)
            {
                if (this.tagProperties1.SetTagTextBoxSelectorShowingSugestions || this.tagProperties1.UnsetTagTextBoxSelectorShowingSuggestions)
                {
                    return;
                }

                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        private void tagProperties1_TagSuggestionMouseLeave(object sender, EventArgs e)
        {
            this.EnableCloseOnDeactivate();
        }

        private void tagProperties1_TagSuggestionMouseEnter(object sender, EventArgs e)
        {
            this.DisableCloseOnDeactivate();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            Tag tag = new Tag(this.initialTagName);

            // The confirmation prompts take focus; the form must stay open until they are
            // answered.
            this.DisableCloseOnDeactivate();

            DialogResultEx result = Tags.ShowDeleteTagPrompt(tag.Name, false);

            if (result != DialogResultEx.Yes)
            {
                this.EnableCloseOnDeactivate();
                return;
            }

            // Deletion goes through the add-in's PersonalTags and MasterConfiguration rather than
            // this form's tagsModel.
            AddinModule module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;

            module.PersonalTags.Remove(tag);

            module.MasterConfiguration.OnConfigurationChanged();

            result = Tags.ShowDeleteTagOnContentPrompt(tag.Name, false);

            if (result == DialogResultEx.Yes)
            {
                log.Info("Delete tag from content");
                Tags.DeleteTagOnContent(tag);
            }

            this.EnableCloseOnDeactivate();

            // Forces a non-OK result so FormClosing skips the rename and OnOK, keeping the model
            // from writing the deleted tag back.
            this.DialogResult = DialogResult.Cancel;

            this.hostTagger.RemoveTag(this.initialTagName);
            // Persists the host's tag change right away rather than waiting for a later save.
            this.hostTagger.DiffAndPersistTagsNow(false);
                        
            this.Close();
        }
    }
}
