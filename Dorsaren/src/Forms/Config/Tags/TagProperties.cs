/*
 * Keeps a pane of editors in step with tag settings drawn from the master configuration.
 * LoadTagProperties or LoadTagsProperties fills selectedSettings and selectedNames side by side,
 * then LoadControls copies the first entry into the editors under the loading flag. Edits reach
 * setting_Changed, which writes every editor back into each selected entry, recolours categories,
 * updates tag bar membership and raises PropertyChanged. The folder and tag bar buttons wrap their
 * modal dialogs in paired opening and closing events, so a host can tell when a child window owns
 * the input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;
using Dorsaren.Inf;

namespace Dorsaren.Forms.Config.Tags
{
    /// <summary>
    /// Edits the settings of the selected tag(s): colour, private, tag bar, conversation tagging
    /// and the actions run when the tag is assigned. With several tags selected the first one's
    /// settings are shown and a change applies to all of them.
    /// </summary>
    public partial class TagProperties : XtraUserControl
    {
        /// <summary>
        /// Source of tag settings, categories and the tag bar list; null until the host assigns it,
        /// and every write-back path reads it.
        /// </summary>
        private MasterConfiguration masterConfiguration;
        private IUserSettingsMemento userSettingsMemento;
        /// <summary>
        /// Parallel with selectedNames: selectedNames[i] is the name of selectedSettings[i], which
        /// setting_Changed relies on when it recolours a category by index.
        /// </summary>
        private readonly List<TagSettings> selectedSettings = new List<TagSettings>();
        private readonly List<string> selectedNames = new List<string>();
        /// <summary>
        /// Set while the controls are filled from the settings, so their events change nothing.
        /// </summary>
        private bool loading;

        /// <summary>
        /// Raised with the name TagSettings after each write-back, once per edit however many tags
        /// are selected.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The button event pairs below close from finally blocks, so the closing event follows the
        /// opening one even if the dialog throws.
        /// </summary>
        public event EventHandler MoveToFolderButtonClick;
        public event EventHandler MoveToFolderDialogClosed;
        public event EventHandler ConfigureTagBarClick;
        public event EventHandler ConfigureTagBarClosed;
        public event EventHandler DependantFormOpening;
        public event EventHandler DependantFormClosed;
        public event EventHandler TagSuggestionMouseEnter;
        public event EventHandler TagSuggestionMouseLeave;
        public event EventHandler ColorPickerPopupOpening;
        public event EventHandler ColorPickerPopupClosed;

        public TagProperties()
        {
            InitializeComponent();
            // Both selectors split typed text on Tagger.TagSeparators, so the stored action
            // strings are divided the same way.
            tagTextBoxSelectorSetTags.DividerChars = Tagger.TagSeparators.ToCharArray();
            tagTextBoxSelectorUnsetTags.DividerChars = Tagger.TagSeparators.ToCharArray();
            // Opening the colour picker raises both the generic dependant-form event and the
            // colour-specific one; the two closing events come from separate control events.
            colorCombobox.DependantFormOpening += delegate { Raise(DependantFormOpening); Raise(ColorPickerPopupOpening); };
            colorCombobox.DependantFormClosed += delegate { Raise(DependantFormClosed); };
            colorCombobox.ColorSelectorClosed += delegate { Raise(ColorPickerPopupClosed); };
            foreach (TagTextBoxSelector selector in new[] { tagTextBoxSelectorSetTags, tagTextBoxSelectorUnsetTags })
            {
                selector.SuggestionsMouseEnter += delegate { Raise(TagSuggestionMouseEnter); };
                selector.SuggestionsMouseLeave += delegate { Raise(TagSuggestionMouseLeave); };
                // Leaving either tag box writes the whole pane back through setting_Changed.
                selector.LostFocus += setting_Changed;
            }
            // Starts with an empty selection so the editors show a default TagSettings.
            LoadTagProperties(string.Empty);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MasterConfiguration MasterConfiguration
        {
            get { return masterConfiguration; }
            set
            {
                masterConfiguration = value;
                // Suggestions are refreshed only for a non-null configuration; assigning null
                // leaves the previous suggestions in both boxes.
                if (masterConfiguration != null)
                {
                    tagTextBoxSelectorSetTags.LoadSuggestions(masterConfiguration.AllBundles);
                    tagTextBoxSelectorUnsetTags.LoadSuggestions(masterConfiguration.AllBundles);
                }
            }
        }

        /// <summary>
        /// The toolbar settings the tag bar window edits.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IUserSettingsMemento UserSettingsMemento
        {
            // Write-only; handed to TagBarConfigForm when the tag bar button is clicked.
            set { userSettingsMemento = value; }
        }

        public bool SetTagTextBoxSelectorShowingSugestions
        {
            get { return tagTextBoxSelectorSetTags.ShowingSuggestionsPopup; }
        }

        public bool UnsetTagTextBoxSelectorShowingSuggestions
        {
            get { return tagTextBoxSelectorUnsetTags.ShowingSuggestionsPopup; }
        }

        /// <summary>
        /// Shows one tag's settings; an empty name clears the pane.
        /// </summary>
        public void LoadTagProperties(string tagName)
        {
            // Clearing first means an empty name or an unset configuration leaves nothing
            // selected, so setting_Changed ignores later edits.
            selectedSettings.Clear();
            selectedNames.Clear();
            if (!string.IsNullOrEmpty(tagName) && masterConfiguration != null)
            {
                // Looked up by name through the AllTagsSettings indexer.
                selectedSettings.Add(masterConfiguration.UserConfiguration.AllTagsSettings[tagName]);
                selectedNames.Add(tagName);
            }
            labelControlTagName.Text = tagName;
            LoadControls();
        }

        /// <summary>
        /// Shows the settings of the selected tags (bundle roots have none).
        /// </summary>
        public void LoadTagsProperties(List<TagBundleListItem> selectedTags)
        {
            selectedSettings.Clear();
            // names is the same list object as selectedNames, so the label and setting_Changed see
            // the same order.
            List<string> names = selectedNames;
            names.Clear();
            foreach (TagBundleListItem item in selectedTags)
            {
                // Bundle roots and the new-tag placeholder are skipped; selecting root Work plus
                // tags a and b loads two settings and shows "a, b".
                if (!item.IsBundleRoot && !item.IsNewTagPlaceholder)
                {
                    selectedSettings.Add(masterConfiguration.UserConfiguration.AllTagsSettings[item.Name]);
                    names.Add(item.Name);
                }
            }
            labelControlTagName.Text = string.Join(", ", names.ToArray());
            LoadControls();
        }

        public void ToggleTagPropertiesEnabled(bool enabled)
        {
            // Enables or disables the whole settings panel at once.
            panelControlSettings.Enabled = enabled;
        }

        private void LoadControls()
        {
            // With nothing selected a fresh TagSettings supplies the defaults, so the editors
            // reset instead of keeping the previous tag's values; with several selected only the
            // first is shown.
            TagSettings settings = selectedSettings.Count > 0 ? selectedSettings[0] : new TagSettings();
            TagActions actions = settings.TagActions;
            // Setting the editors below can fire their change events; loading makes
            // setting_Changed return early, and the finally block clears it even if a setter
            // throws.
            loading = true;
            try
            {
                colorCombobox.SelectedColor = settings.TagColor;
                checkEditPrivate.Checked = settings.IsPrivate;
                checkEditShowOnTagBar.Checked = settings.ShowOnToolBar;
                checkEditExcludeFromConversations.Checked = settings.ConversationExemptTagging;
                checkEditMoveTo.Checked = actions.MoveToAction;
                // Only the folder name is shown; the folder IDs stay in TagActions and change
                // through the folder button.
                labelControlMoveToFolder.Text = actions.MoveToFolderName;
                checkEditRunOnIncomingMail.Checked = actions.RunOnIncomingMail;
                checkEditSetTags.Checked = actions.SetTagAction;
                // A null tag string loads as empty text.
                tagTextBoxSelectorSetTags.LoadText(actions.SetTagTags ?? string.Empty);
                checkEditUnsetTags.Checked = actions.UnsetTagAction;
                tagTextBoxSelectorUnsetTags.LoadText(actions.UnsetTagTags ?? string.Empty);
                checkEditMarkRead.Checked = actions.MarkAsRead;
                checkEditMarkUnread.Checked = actions.MarkAsUnRead;
                checkEditCreateTask.Checked = actions.CreateTask;
                checkEditCreateAppointment.Checked = actions.CreateAppointment;
            }
            finally
            {
                loading = false;
            }
        }

        /// <summary>
        /// Writes every control back to each selected tag. The actions are not observed by the
        /// configuration, so the tag settings are marked modified explicitly.
        /// </summary>
        private void setting_Changed(object sender, EventArgs e)
        {
            // Ignores events raised while the controls are being filled and edits made with no
            // selection.
            if (loading || selectedSettings.Count == 0)
            {
                return;
            }
            for (int i = 0; i < selectedSettings.Count; i++)
            {
                TagSettings settings = selectedSettings[i];
                // Comparing before assigning recolours a category only when its tag's colour
                // really differs; with a red and a blue tag selected and blue chosen, only the red
                // tag's category changes.
                if (settings.TagColor != colorCombobox.SelectedColor)
                {
                    // The tag's Outlook category takes the colour through the configuration's categories.
                    masterConfiguration.Categories.ChangeColor(selectedNames[i], colorCombobox.SelectedColor);
                }
                // Every editor value is copied to every selected tag, not just the one that
                // changed, so a multi-selection ends with identical settings.
                settings.TagColor = colorCombobox.SelectedColor;
                settings.IsPrivate = checkEditPrivate.Checked;
                settings.ShowOnToolBar = checkEditShowOnTagBar.Checked;
                settings.ConversationExemptTagging = checkEditExcludeFromConversations.Checked;
                // MoveToFolderName and the folder IDs are not written here; they keep whatever the
                // folder button stored.
                TagActions actions = settings.TagActions;
                actions.MoveToAction = checkEditMoveTo.Checked;
                actions.RunOnIncomingMail = checkEditRunOnIncomingMail.Checked;
                actions.SetTagAction = checkEditSetTags.Checked;
                actions.SetTagTags = tagTextBoxSelectorSetTags.TagsString;
                actions.UnsetTagAction = checkEditUnsetTags.Checked;
                actions.UnsetTagTags = tagTextBoxSelectorUnsetTags.TagsString;
                actions.MarkAsRead = checkEditMarkRead.Checked;
                actions.MarkAsUnRead = checkEditMarkUnread.Checked;
                actions.CreateTask = checkEditCreateTask.Checked;
                actions.CreateAppointment = checkEditCreateAppointment.Checked;
            }
            // The tag bar shows the tags of ToolBarTags, in its order.
            foreach (string name in selectedNames)
            {
                // Membership follows the checkbox for every selected name on each write-back, even
                // when the edit was to another control.
                if (checkEditShowOnTagBar.Checked)
                {
                    masterConfiguration.UserConfiguration.ToolBarTags.AddTag(new Tag(name));
                }
                else
                {
                    masterConfiguration.UserConfiguration.ToolBarTags.RemoveTag(new Tag(name));
                }
            }
            masterConfiguration.UserConfiguration.AllTagsSettings.LocallyModified = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("TagSettings"));
            }
        }

        /// <summary>
        /// Chooses the folder tagged items move to.
        /// </summary>
        private void simpleButtonChooseFolder_Click(object sender, EventArgs e)
        {
            // Raised before the picker opens; the finally block below raises the matching closed
            // event.
            Raise(MoveToFolderButtonClick);
            try
            {
                OutlookFolderInfo folder = OutlookFolderPicker.Pick();
                // A null result leaves every selected tag's settings as they were.
                if (folder != null)
                {
                    foreach (TagSettings settings in selectedSettings)
                    {
                        settings.TagActions.MoveToFolderName = folder.Name;
                        settings.TagActions.MoveToEntryFolderID = folder.EntryID;
                        settings.TagActions.MoveToStoreFolderID = folder.StoreID;
                    }
                    labelControlMoveToFolder.Text = folder.Name;
                    // Checking the box and then calling setting_Changed writes the move action,
                    // with the rest of the pane, to every selected tag.
                    checkEditMoveTo.Checked = true;
                    setting_Changed(sender, e);
                }
            }
            finally
            {
                Raise(MoveToFolderDialogClosed);
            }
        }

        private void simpleButtonConfigureTagBar_Click(object sender, EventArgs e)
        {
            Raise(ConfigureTagBarClick);
            try
            {
                // The form receives the user configuration and the memento, and is disposed when
                // the modal dialog returns.
                using (TagBarConfigForm form = new TagBarConfigForm(masterConfiguration.UserConfiguration, userSettingsMemento))
                {
                    form.ShowDialog(this);
                }
            }
            finally
            {
                Raise(ConfigureTagBarClosed);
            }
        }

        private void Raise(EventHandler handler)
        {
            // A null handler means no subscribers, so nothing is raised.
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
