/*
 * Event handlers and helpers for the settings page. Most handlers copy a control's value into
 * model.MasterConfiguration.UserConfiguration or model.UserSettingsMemento, then call
 * MarkConfigurationDirty. The loading and processChangeEvents fields decide whether a change came
 * from the user. They hold back message boxes and dependent checkbox updates while controls are
 * being filled in code, and processChangeEvents follows the page's Visible state. OnOK runs when
 * the host form confirms: it pushes the shortcut texts into the running add-in and, only if
 * LocallyModified was set, reapplies the watched folder lists. The Populate methods fill the combo
 * boxes, and SetColorSchemeValue and SetEmbeddedTaggerSelectedValue must run after them because
 * they select those same items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Data.OleDb;
using Microsoft.Search.Interop;

using Outlook = Microsoft.Office.Interop.Outlook;
using System.Security.Principal;
using Dorsaren.Domain;
using Dorsaren.Domain.Tagging;
using Dorsaren.Domain.User;
using Dorsaren.Inf;
using DevExpress.XtraEditors.ViewInfo;
using Dorsaren.Forms.Controls;
using Dorsaren.Model.Config.Tags;
using Microsoft.Win32;

namespace Dorsaren.Forms.Config
{
    public partial class SettingsPage : DevExpress.XtraEditors.XtraUserControl
    {
		/// <summary>
		/// Stores the combo's display text, not its index, as the tagger shortcut; OnOK later
		/// copies the same text into the running shortcut object.
		/// </summary>
		private void cboTagger_SelectedIndexChanged(object sender, EventArgs e) 
		{
            // The model is updated even while loading or hidden; only the dirty flag below is
            // conditional.
            this.model.MasterConfiguration.UserConfiguration.TaggerKeyboardShortcut = this.cboTagger.Text;
            MarkConfigurationDirty();
		}



        /// <summary>
        /// Modified flag indicating the configuration should be saved.
        /// </summary>
        private void MarkConfigurationDirty()
        {
            // Same condition as ProcessChangeEvents(); the flag is only ever set to true here,
            // never cleared.
            if (!loading && processChangeEvents)
            {
                this.model.MasterConfiguration.UserConfiguration.LocallyModified = true;
            }

        }

        #region Event handler implementations

        /// <summary>
        /// Same pattern as the tagger shortcut: store the text, then mark dirty.
        /// </summary>
        private void cboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.model.MasterConfiguration.UserConfiguration.FilterKeyboardShortcut = this.cboFilter.Text;
            MarkConfigurationDirty();
        }

        private void cboSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.model.MasterConfiguration.UserConfiguration.QuickSearchKeyboardShortcut = this.cboSearch.Text;
            MarkConfigurationDirty();
        }

        private void cboConversation_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.model.MasterConfiguration.UserConfiguration.ConversationKeyboardShortcut = this.cboConversation.Text;
            MarkConfigurationDirty();
        }

        /// <summary>
        /// Changes the default color for tagging the currently selected messages (set-to-tag colors).
        /// </summary>
        private void cbDefaultTagColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            model.MasterConfiguration.UserConfiguration.DefaultTagColor = this.cbDefaultTagColor.SelectedColor;
            MarkConfigurationDirty();
        }

        /// <summary>
        /// Called by the ConfigForm container, when the user presses the OK button.
        /// This is an opportunity to affect the expectations of the user, by
        /// allowing each configuration page to perform some additional save operations,
        /// if necessary.
        /// New information must be available for the application.
        /// </summary>
        public void OnOK()
        {
            AddinModule addinModule = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;

            if (addinModule != null && addinModule.KeyboardShortcuts != null)
            {
                // The combo texts, not the model values, are what the running shortcuts receive,
                // so both always carry the same strings at OK time.
                addinModule.KeyboardShortcuts.AdxKeyTagger.ShortcutText = cboTagger.Text;
                addinModule.KeyboardShortcuts.AdxKeyQuickSearch.ShortcutText = cboSearch.Text;
                addinModule.KeyboardShortcuts.AdxKeyFilter.ShortcutText = cboFilter.Text;
                addinModule.KeyboardShortcuts.AdxKeyConversation.ShortcutText = cboConversation.Text;
            }

            // If the folder config has changed, tell the running instance of WatchedFolderFileSystem to re-setup and register the folders to watch
            if (model.MasterConfiguration.UserConfiguration.LocallyModified)
            {
                // Copies both list references from the page's model into the add-in's live
                // configuration before the watcher re-reads them.
                addinModule.Configuration.WatchedFoldersConfig = this.model.MasterConfiguration.UserConfiguration.WatchedFoldersConfig;
                addinModule.Configuration.WatchedSentFoldersConfig = this.model.MasterConfiguration.UserConfiguration.WatchedSentFoldersConfig;

                // Check in case the add-in does not load this object
                if (addinModule.OutlookFolderWatcher != null)
                    addinModule.OutlookFolderWatcher.SetupFoldersToWatch();
            }
        }

        /// <summary>
        /// Opens the shared WatchedFoldersForm modally for the inbox list. The sent-folder handler
        /// uses the same form with a different list and resource texts.
        /// </summary>
        private void cmdWatchFoldersConfig_Click(object sender, EventArgs e)
        {
            WatchedFoldersForm config = new WatchedFoldersForm();
            config.Model = this.model.MasterConfiguration.UserConfiguration;
            config.Folders = this.model.MasterConfiguration.UserConfiguration.WatchedFoldersConfig;
            config.Label = Properties.Resources.WatchedFoldersForm_Inbox_Label;
            config.Message = Properties.Resources.WatchedFoldersForm_Inbox_Msg;
            // ShowDialog blocks until the dialog closes; its result is not inspected here.
            config.ShowDialog();
        }

        /// <summary>
        /// Shared handler for controls whose only reaction is to mark the configuration dirty.
        /// </summary>
        private void SettingChanged(object sender, System.EventArgs e)
        {
            MarkConfigurationDirty();
        }

        /// <summary>
        /// Dirty is marked before the branch, so both enabling and disabling count as a
        /// modification.
        /// </summary>
        private void checkEditCustomTagline_CheckedChanged(object sender, System.EventArgs e)
        {
            MarkConfigurationDirty();
            if (checkEditCustomTagline.Checked)
            {
                this.textEditPlainTagline.Enabled = true;
                this.textEditHTMLTagline.Enabled = true;
            }
            else
            {
                // Unchecking resets both tagline values to fixed defaults and locks the editors,
                // so a previous custom text does not survive the toggle.
                this.model.MasterConfiguration.UserConfiguration.CustomTaglinePlainText = ("http://www.vendor.example");
                this.textEditPlainTagline.Enabled = false;
                this.model.MasterConfiguration.UserConfiguration.CustomTaglineHTML = ("<a href='http://www.vendor.example'>Dorsaren</a>");
                this.textEditHTMLTagline.Enabled = false;
            }
        }

        /// <summary>
        /// Both the Click and EditValueChanged events route to the same helper.
        /// </summary>
        private void checkEditConfigurationRoaming_Click(object sender, EventArgs e)
        {
            checkEditConfigurationRoamingChange(sender);
        }

        private void checkEditConfigurationRoaming_EditValueChanged(object sender, EventArgs e)
        {
            checkEditConfigurationRoamingChange(sender);
        }

        private void checkEditConfigurationRoamingChange(object sender)
        {
            // The sender must be a CheckEdit; any other control type makes this cast throw.
            CheckEdit checkEditConfigurationRoaming = (CheckEdit)sender;
            CheckEditViewInfo vi = (CheckEditViewInfo)checkEditConfigurationRoaming.GetViewInfo();

            bool checkPressed = vi.CheckPressed;
        }

        /// <summary>
        /// Attachment keywords are written to the model when focus leaves the editor, not on every
        /// keystroke.
        /// </summary>
        private void textEditAttachmentKeywords_Leave(object sender, EventArgs e)
        {
            this.model.MasterConfiguration.UserConfiguration.AttachmentKeywords = textEditAttachmentKeywords.Text;
        }

        /// <summary>
        /// Shows Outlook's folder picker and records the chosen folder as the destination for muted
        /// messages.
        /// </summary>
        private void cmdMoveMutedSelectFolder_Click(object sender, EventArgs e)
        {
            Outlook.NameSpace objNS = null;
            Outlook.MAPIFolder objFolder = null;

            try
            {
                AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                // GetNamespace("MAPI") gives the namespace object whose PickFolder shows the
                // standard folder selection dialog.
                objNS = addin.OutlookApp.GetNamespace("MAPI");
                objFolder = objNS.PickFolder();

                // PickFolder returns null when the user cancels, in which case the stored folder
                // and label stay unchanged.
                if (objFolder != null)
                {
                    // Writes into the existing MutedMessagesFolder object held by the
                    // configuration rather than assigning a new one.
                    OutlookFolderInfo folderInfo = this.model.MasterConfiguration.UserConfiguration.MutedMessagesFolder;

                    //Save Folder info in the config object
                    folderInfo.EntryID = objFolder.EntryID;
                    // EntryID together with StoreID identifies the folder within a specific store;
                    // Name is kept for display.
                    folderInfo.StoreID = objFolder.StoreID;
                    folderInfo.Name = objFolder.Name;

                    //Update the config user interface.
                    labelMutedFolderSelectFolder.Text = objFolder.Name;
                }
            }
            finally
            {
                // The finally block releases both COM references even if picking or reading the
                // folder throws; each may still be null here.
                Utils.ReleaseCOMIfNotNull(objNS);
                Utils.ReleaseCOMIfNotNull(objFolder);
            }
        }

        /// <summary>
        /// Dirty is marked first, so even the forced uncheck below counts as a change. That uncheck
        /// raises this handler again with Checked false, which only marks dirty.
        /// </summary>
        private void checkEditConfigurationRoaming_CheckedChanged(object sender, EventArgs e)
        {
            MarkConfigurationDirty();

            if (checkEditConfigurationRoaming.Checked)
            {
                AddinModule ThisAddIn = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;

                // In a non-Professional edition the box cannot stay checked. The upgrade prompt is
                // shown only for user-driven changes, but the uncheck below also happens during
                // loading.
                if (!ThisAddIn.MailManager.ProEdition)
                {
                    if (!loading && processChangeEvents)
                    {
                        DialogResultEx r = MessageAndProgressForm.Show(Properties.Resources.EM_ProfessionalFeature_Text, Properties.Resources.EM_ProfessionalFeature,
                                              MessageBoxButtonsEx.YesNo, MessageBoxIcon.Asterisk);
                        // Answering Yes opens the purchase page in the default browser; either
                        // answer ends with the box unchecked.
                        if (r == DialogResultEx.Yes)
                        {
                            // Launch Dorsaren Professional Home Page
                            System.Diagnostics.Process.Start("http://www.vendor.example/buy.html");
                        }
                    }

                    this.checkEditConfigurationRoaming.Checked = false;
                }
                else
                {
                    // In the Professional edition roaming stays enabled; the only extra step is a
                    // warning when the user is not signed in to the server connection.
                    if (!ThisAddIn.ServerConnection.SignedIn)
                    {
                        // roamingExplanationShown lives on this page instance, so the warning
                        // appears at most once per page lifetime, however often the box is
                        // toggled.
                        if (!roamingExplanationShown && !loading && processChangeEvents)
                        {
                            // intentionally lack a 'return' here so people that are not signed in will still be able to turn on roaming configuration
                            // but we need to show the following message to make sure this is clear to the user.
                            roamingExplanationShown = true; // only do this once
                            MessageAndProgressForm.Show(Properties.Resources.EM_SettingsConfig_ConfigurationRoamingWarning, Properties.Resources.EM_SettingsConfig_ConfigurationRoamingCaption,
                                                          MessageBoxButtonsEx.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// processChangeEvents simply mirrors visibility: hiding the page suppresses dirty marking
        /// and prompts until it is shown again.
        /// </summary>
        private void SettingsPage_VisibleChanged(object sender, EventArgs e)
        {
            this.processChangeEvents = this.Visible;
        }
        #endregion Event handler implementations

        /// <summary>
        /// Builds the four tagger position options and keeps them in fields.
        /// SetEmbeddedTaggerSelectedValue selects them by object reference rather than by index.
        /// </summary>
        private void PopulateEmbeddedTaggerOptions()
        {
            taggerPositionNone = 
                new EmbeddedTaggerPositionOption()
                {
                    DisplayString = Properties.Resources.SettingsPage_EmbeddedTaggerOption_Disabled,
                    Value = TaggerPosition.Off
                };
            taggerPositionToolbar =
                new EmbeddedTaggerPositionOption()
                {
                    DisplayString = Properties.Resources.DorsarenToolbar_TaggerOnToolbar,
                    Value = TaggerPosition.Toolbar
                };
            taggerPositionTop =
                new EmbeddedTaggerPositionOption()
                {
                    DisplayString = Properties.Resources.SettingsPage_EmbeddedTaggerOption_TopEmailList,
                    Value = TaggerPosition.TopEmailsList
                };
            taggerPositionBottom =
                new EmbeddedTaggerPositionOption()
                {
                    DisplayString = Properties.Resources.SettingsPage_EmbeddedTaggerOption_BottomEmailList,
                    Value = TaggerPosition.BottomEmailsList
                };

            // The Toolbar option is only added when Outlook has no explorer ribbon. The list
            // therefore has three or four items, and item indexes do not map to fixed positions.
            cbEmbeddedTaggerOptions.Properties.Items.Add(this.taggerPositionNone);

            //if design vintage, add placement option
            if (!OutlookFeatures.HasExplorerRibbon)
            {
                cbEmbeddedTaggerOptions.Properties.Items.Add(this.taggerPositionToolbar);
            }

            cbEmbeddedTaggerOptions.Properties.Items.Add(this.taggerPositionTop);
            cbEmbeddedTaggerOptions.Properties.Items.Add(this.taggerPositionBottom);
        }

        /// <summary>
        /// Populate and restore user color scheme preference. 
        /// </summary>
        private void PopulateColorScheme()
        {
            // Item order matters: SetColorSchemeValue and the color scheme change handler both
            // assume index 0 is Green, 1 is Blue and 2 is Silver.
            ColorSchemes colorSchemesGreen =
                new ColorSchemes()
                {
                    DisplayString = "Dorsaren Green",
                    Value = ColorSchemeColors.Green
                };

            ColorSchemes colorSchemesBlue =
                new ColorSchemes()
                {
                    DisplayString = "Outlook 2007 Blue",
                    Value = ColorSchemeColors.Blue
                };

            // Outlook 2010 Ribbon Color Schemes are either Silver (Default), Blue, or Black
            //
            ColorSchemes colorSchemesSilver =
                new ColorSchemes()
                {
                    DisplayString = "Outlook 2010 Silver",
                    Value = ColorSchemeColors.Silver
                };

            comboBoxEditColorScheme.Properties.Items.Add(colorSchemesGreen);
            comboBoxEditColorScheme.Properties.Items.Add(colorSchemesBlue);
            comboBoxEditColorScheme.Properties.Items.Add(colorSchemesSilver);
        }

        /// <summary>
        /// Maps the stored scheme name to a combo index. "Silver" gives 2 and "Green" gives 0; any
        /// other value, including null or "Blue", falls to 1, which is Blue.
        /// </summary>
        private void SetColorSchemeValue()
        {
            // Reads the application configuration singleton, not the page's model.
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            switch (config.ColorScheme)
            {
                case "Silver": comboBoxEditColorScheme.SelectedIndex = 2; break;
                case "Green": comboBoxEditColorScheme.SelectedIndex = 0; break;
                default: comboBoxEditColorScheme.SelectedIndex = 1; break;
            }
        }


        /// <summary>
        /// Select the user configuration settings value in the list of presentation options.
        /// </summary>
        private void SetEmbeddedTaggerSelectedValue()
        {
            TaggerPosition taggerPositionValue = (TaggerPosition)model.UserSettingsMemento.TaggerPosition;
            switch (taggerPositionValue)
            {
                case TaggerPosition.Off:
                    cbEmbeddedTaggerOptions.SelectedItem = taggerPositionNone;
                    break;

                case TaggerPosition.Toolbar:
                    cbEmbeddedTaggerOptions.SelectedItem = taggerPositionToolbar;
                    break;

                case TaggerPosition.TopEmailsList:
                    cbEmbeddedTaggerOptions.SelectedItem = taggerPositionTop;
                    break;

                case TaggerPosition.BottomEmailsList:
                    cbEmbeddedTaggerOptions.SelectedItem = taggerPositionBottom;
                    break;
            };
        }

        /// <summary>
        /// inspect enum value of selected item and configure applicaion
        /// </summary>
        private void cbEmbeddedTaggerOptions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The selected item is cast to EmbeddedTaggerPositionOption, and its enum value is
            // stored back as a byte, the inverse of the cast in SetEmbeddedTaggerSelectedValue.
            EmbeddedTaggerPositionOption selectedItem =
                              (EmbeddedTaggerPositionOption)this.cbEmbeddedTaggerOptions.SelectedItem;

            // Unlike most handlers this writes to UserSettingsMemento, does not call
            // MarkConfigurationDirty, and is not gated by loading.
            model.UserSettingsMemento.TaggerPosition = (byte)selectedItem.Value;
        }


        /// <summary>
        /// Stores the chosen color scheme in the application configuration and
        /// applies the matching skin. The change is fully applied after Outlook restarts.
        /// </summary>
        private void comboBoxEditColorScheme_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only user-driven changes save the scheme and show the restart notice, so
            // SetColorSchemeValue can set the index during load without either happening.
            if (!loading && processChangeEvents)
            {
                // Read and assign tagger color scheme
                //
                ApplicationConfiguration config = ApplicationConfiguration.GetInstance();

                AddinModule addinModule = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;

                // Inverse of SetColorSchemeValue: 0 stores "Green", 1 "Blue", and 2 or any other
                // index stores "Silver". For example, picking "Outlook 2007 Blue" gives index 1,
                // which stores "Blue" and sets the "Office 2007 Blue" skin.
                switch (comboBoxEditColorScheme.SelectedIndex) {
                    case 0:
                        config.ColorScheme = "Green";
                        // Green and Silver both apply the "Office 2007 Silver" skin name on the
                        // main look-and-feel component.
                        addinModule.defaultLookAndFeelMain.LookAndFeel.SkinName = "Office 2007 Silver";
                        break;
                    case 1:
                        config.ColorScheme = "Blue";
                        addinModule.defaultLookAndFeelMain.LookAndFeel.SkinName = "Office 2007 Blue";
                        break;
                    default:
                        config.ColorScheme = "Silver";
                        addinModule.defaultLookAndFeelMain.LookAndFeel.SkinName = "Office 2007 Silver";
                        break;
                }

                // Let user know the colorscheme change will take effect the next time
                // they start Outlook
                //
                MessageAndProgressForm.Show(
                    "Your new color scheme is now saved but will only be universally applied after you restart Outlook.", 
                    "Color Scheme Notice",
                    MessageBoxButtonsEx.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Checkbox instrumented linking of two feature behavior options.
        /// If Tagline and Tagline Header is ALL Tag information,
        ///    then checkbox Remove ALL Traveling Tags must be checked,
        ///    and can't be disabled.
        /// </summary>
        private void checkEditTaglineRemoved_CheckedChanged(object sender, EventArgs e)
        {
            // When both the text tagline and the tagline header removal are checked, all traveling
            // tags must be removed. The model value and the checkbox are forced on, and the box is
            // locked.
            if (this.checkEditTextTaglineRemoved.Checked && this.checkEditTaglineHeadersRemoved.Checked)
            {
                this.model.MasterConfiguration.UserConfiguration.AllTravelingTagsRemoved = true;
                // Setting Checked here may run that checkbox's own handlers; the model value was
                // already set on the line above.
                this.checkEditAllTravelingTagsRemoved.Checked = true;
                this.checkEditAllTravelingTagsRemoved.Enabled = false;
                if(!loading && processChangeEvents)
                {
                    MessageAndProgressForm.Show(Properties.Resources.EM_SettingsConfig_RemoveTagline, Properties.Resources.EM_SettingsConfig_TravelingTags,
                                      MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // Unlocking leaves the box in its current state, so it stays checked after either
                // tagline option is cleared until the user changes it.
                this.checkEditAllTravelingTagsRemoved.Enabled = true;
            }

        }

        /// <summary>
        /// Same dialog as the inbox configuration but bound to the sent folders list with the
        /// sent-folder texts.
        /// </summary>
        private void cmdWatchSentFoldersConfig_Click(object sender, EventArgs e)
        {
            WatchedFoldersForm config = new WatchedFoldersForm();
            config.Model = this.model.MasterConfiguration.UserConfiguration;
            config.Folders = this.model.MasterConfiguration.UserConfiguration.WatchedSentFoldersConfig;
            config.Label = Properties.Resources.WatchedFoldersForm_Sent_Label;
            config.Message = Properties.Resources.WatchedFoldersForm_Sent_Msg;
            config.ShowDialog();
        }

        /// <summary>
        /// Enforce the usage constraint that if we are not to try to match 
        /// AD identities to Corporate Email Domain identities, then we should supply some message
        /// to that effect.
        /// </summary>
        private void checkEditSkipExchangeSmtpAddresses_CheckedChanged(object sender, EventArgs e)
        {
            // Skip and Ask to skip act as a pair. When the user clears Skip while Ask is also
            // clear, Ask is turned on, so one of the two behaviors is still selected.
            MarkConfigurationDirty();

            if (!loading && processChangeEvents &&
                !checkEditSkipExchangeSmtpAddresses.Checked && !checkEditAskToSkipExchangeSmtpAddresses.Checked)
            {
                // The resulting CheckedChanged on Ask finds Skip already cleared, so its own rule
                // does not fire and the pair settles after one step.
                checkEditAskToSkipExchangeSmtpAddresses.Checked = true;
            }
        }

        /// <summary>
        /// Mirror rule: turning on Ask while Skip is checked clears Skip, so both are never left
        /// checked by a user change.
        /// </summary>
        private void checkEditAskToSkipExchangeSmtpAddresses_CheckedChanged(object sender, EventArgs e)
        {
            MarkConfigurationDirty();

            if (!loading && processChangeEvents &&
                checkEditAskToSkipExchangeSmtpAddresses.Checked && checkEditSkipExchangeSmtpAddresses.Checked)
            {
                // The reentrant Skip handler then sees Skip cleared and Ask checked, so it makes
                // no further change.
                checkEditSkipExchangeSmtpAddresses.Checked = false;
            }
        }

        #region Help button event handling
        /// <summary>
        /// Each help button opens one help topic by its fixed key string through
        /// HelpSystem.HelpTopicView.
        /// </summary>
        private void dorsarenSimpleButtonToolbars_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Toolbar_and_Tagger_Settings");
        }

        private void dorsarenSimpleButtonAppOptions_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Application_Options");
        }

        private void dorsarenSimpleButtonReminder_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Attachment_Reminder_Settings");
        }

        private void dorsarenSimpleButtonMute_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Mute_Conversation_Settings");
        }

        private void dorsarenSimpleButtonNotifications_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Notification_Settings");
        }

        private void dorsarenSimpleButtonTwitter_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Twitter_Integration_Settings");
        }

        private void dorsarenSimpleButtonMonitorFolders_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Mail_Folders_to_Monitor");
        }

        private void dorsarenSimpleButtonHelpSearch_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Search_Settings");
        }

        private void dorsarenSimpleButtonHelpKeyboard_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Keyboard_Shortcut_Settings");
        }

        private void dorsarenSimpleButtonRoamingConfigHelp_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Roaming_Configuration");
        }

        /// <summary>
        /// Only user-driven selections update the model, and only when the selected entry is an
        /// OutlookFolderItem; any other selection is ignored.
        /// </summary>
        private void comboBoxContactsFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loading && processChangeEvents)
            {
                OutlookFolderItem selectedItem = comboBoxContactsFolder.SelectedItem as OutlookFolderItem;
                if (selectedItem != null)
                {
                    // Dirty is marked before the assignment; both happen only for a valid folder
                    // item.
                    MarkConfigurationDirty();
                    this.model.MasterConfiguration.UserConfiguration.DefaultContactsFolder = selectedItem;
                }
            }
        }

       /// <summary>
       /// Opens the help topic for the contacts folder setting.
       /// </summary>
       private void dorsarenSimpleButtonHelpContacts_Click(object sender, EventArgs e)
       {
           HelpSystem.HelpTopicView("Contacts_Folder");
       }

        #endregion Help button event handling

       /// <summary>
       /// Test if user change events should be processed.
       /// </summary>
       private bool ProcessChangeEvents()
       {
           return (!this.loading && this.processChangeEvents);
       }

       /// <summary>
       /// Controller for color button group in the Tag Bar.
       /// </summary>
       private void checkEditShowColorsInTagBar_CheckedChanged(object sender, EventArgs e)
       {
           // The restart warning is shown only for user-driven toggles, so initializing the
           // checkbox during load stays silent.
           MarkConfigurationDirty();

           if (ProcessChangeEvents())
           {
               RibbonButtonGroupTagBarHandler.ShowTagBarRestartWarning(this.model.MasterConfiguration.UserConfiguration);
           }
       }

       /// <summary>
       /// Marks dirty, then for user-driven moves converts the track bar position into an
       /// InboxDelaySeconds value. It stores that value in the model and refreshes the label from
       /// the same value, so model and label always show the same delay.
       /// </summary>
       private void trackBarInboxDelay_ValueChanged(object sender, EventArgs e)
       {
           MarkConfigurationDirty();

           if (ProcessChangeEvents())
           {
               // Keep local model data in sync with track bar
               //
               InboxDelaySeconds delay = ConvertTrackBarEnum(trackBarInboxDelay.Value);
               this.model.MasterConfiguration.UserConfiguration.InboxProcessingDelay = delay;

               // sync label
               //
               UpdateTrackBarInboxDelayLabel(delay);
           }
       }

        /// <summary>
        /// Disposes the designer's components container when disposing managed resources, then lets
        /// the base control dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
