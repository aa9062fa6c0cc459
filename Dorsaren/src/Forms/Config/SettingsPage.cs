/*
 * Settings page user control that shows user preferences in DevExpress and WinForms controls and
 * writes most of them back to the configuration through data binding. The constructor builds the
 * fixed choice lists and applies header colors. Assigning Model then copies or binds each value
 * from the model's UserConfiguration, its UserSettingsMemento and the application configuration
 * object. While doing so it disables and labels features by Outlook edition and version, fills the
 * contacts folder list and maps the inbox delay enum onto a five-position track bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Dorsaren.Domain;
using Dorsaren.Domain.ConversationTagging;
using Dorsaren.Domain.User;
using Dorsaren.Model.Config.Tags;
using Microsoft.Win32;
using DevExpress.XtraEditors;
using AddinExpress.MSO;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Forms.Config {
	public partial class SettingsPage : DevExpress.XtraEditors.XtraUserControl {
		/// <summary>
		/// Backing field for Model; it is replaced only by the Model setter, which reads every
		/// initial control value from it.
		/// </summary>
		private TagsConfigModel model;
		/// <summary>
		/// True only while the Model setter is filling the controls; it is set at the setter's
		/// start and cleared at its end.
		/// </summary>
		private bool loading = false;
		private bool roamingExplanationShown = false;
		private bool processChangeEvents;

		private EmbeddedTaggerPositionOption taggerPositionNone;
		private EmbeddedTaggerPositionOption taggerPositionToolbar;
		private EmbeddedTaggerPositionOption taggerPositionTop;
		private EmbeddedTaggerPositionOption taggerPositionBottom;

		private PanelControl panelPrefsMain;
		private PanelControl panelPrefsBorder;
		private PanelControl panelSettingsHeader;
		private LabelControl labelSettings;
		private PanelControl keyboardShortcutsHeader;
		private LabelControl labelControlShortCuts;
		private LabelControl labelControlSearchSC;
		private LabelControl labelControlFilterSC;
		private LabelControl labelControlToolbarSC;
		private ComboBox cboTagger;
		private ComboBox cboSearch;
		private ComboBox cboFilter;
		private PanelControl panelTitleBackground;
		private PictureEdit pictureEdit1;
		private LabelControl labelInstructions;
		private LabelControl labelTitle;
		private PanelControl panelNotificationsHeader;
		private LabelControl labelControlNotificationsHeader;
		private CheckEdit checkEditMessageHasTagsOnSend;
		private CheckEdit checkEditHintToAddSubscription;
		private CheckEdit checkEditUpdateContentOnTagRename;
		private CheckEdit checkEditUpdateContentOnTagDelete;
		private PanelControl panelWatchHeader;
		private LabelControl labelWatch;
		private SimpleButton cmdWatchFoldersConfig;
		private XtraScrollableControl xtraScrollableControl1;
		private SpinEdit localSearchMaxResults;
		private PanelControl panelSearchHeader;
		private LabelControl labelSearch;
		private LabelControl labelControlMaxSearchGroups;
		private LabelControl labelControlMaxSearchResults;
		private LabelControl labelMaxGroupSearchResults;
		private CheckEdit checkEditShowHintForRssFeedCopy;
		private LabelControl labelControlConvViewerSC;
		private ComboBox cboConversation;
		private CheckEdit checkEditCreateNewTags;
		private CheckEdit checkEditShowTagEditorForNewTag;
		private CheckEdit checkEditShowDeleteTagPrompt;
		private PanelControl panelAppSettings;
		private LabelControl labelControlAppOptions;
		private CheckEdit checkEditIgnoreOPTs;
		private CheckEdit checkEditShowModifyGroupTagsPrompt;
		private CheckEdit checkEditEnableStatisticsChart;
		private CheckEdit checkEditTagPrivateByDefault;
		private CheckEdit checkEditTextTaglineRemoved;
		private CheckEdit checkEditAllTravelingTagsRemoved;
		private TextEdit textEditHTMLTagline;
		private LabelControl labelHTMLtext;
		private TextEdit textEditPlainTagline;
		private LabelControl labelPlainText;
		private CheckEdit checkEditCustomTagline;
		private CheckEdit checkEditConfigurationRoaming;
		private PanelControl panelControlAttachmentHeader;
		private LabelControl labelControlAttachmentReminder;
		private LabelControl labelControlTagColor;
		private Dorsaren.Forms.ColorCombobox.ColorCombobox cbDefaultTagColor;
		private PictureBox pictureBoxTwitter;
		private TextEdit textTwitterPWD;
		private LabelControl labelControlTwitterPW;
		private PanelControl panelControlTwitterHeader;
		private LabelControl labelTwitterHeading;
		private LabelControl labelControlTwitterUser;
		private TextEdit textTwitterUID;
		private CheckEdit checkEditAttachmentsReminder;
		private TextEdit textEditAttachmentKeywords;
		private LabelControl labelControlAttachKeywords;
		private LabelControl labelControlMoveMuted;
		private PanelControl panelControlMutedMessagesHeader;
		private LabelControl labelControlMuteConversationHeader;
		private LabelControl labelMutedFolderSelectFolder;
		private SimpleButton cmdMutedFolderSelectFolder;
		private CheckEdit checkEditShowColorsInTagBar;
		private LabelControl labelControlSpecFolders;
		private CheckEdit checkEditTaglineHeadersRemoved;
		private CheckEdit checkEditShowStatusInToolbar;
		private CheckEdit checkEditShowQuickSearchInToolbar;
		private CheckEdit checkEditShowIconsOnlyInToolbar;
		private PanelControl panelControlToolbarHeader;
		private LabelControl labelControlDorsarenToolbarHeader;
		private LabelControl labelControlTagger;
		private ComboBoxEdit cbEmbeddedTaggerOptions;
		private Panel panelToolbar;
		private Panel panelNotifications;
		private Panel panelAttachmentMute;
		private Panel panelAppOptions;
		private ComboBoxEdit comboBoxEditColorScheme;
		private LabelControl labelControlColorScheme;
		private CheckEdit checkEditShowTagBar;
		private CheckEdit checkEditTagConversation;
		private LabelControl labelControl1;
		private SimpleButton cmdWatchSentFoldersConfig;
		private CheckEdit checkEditSuppressMoveActionsOnSentMail;
		private CheckEdit checkEditSkipExchangeSmtpAddresses;
		private CheckEdit checkEditAskToSkipExchangeSmtpAddresses;
		private PanelControl panelControlBottomControls;
		public Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonReminder;
		public Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonMute;
		public Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonToolbars;
		public Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonNotifications;
		public Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonTwitter;
		public Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonMonitorFolders;
		public Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonAppOptions;
		public Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonHelpSearch;
		public Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonHelpKeyboard;
		private CheckEdit checkEditShowMuteInToolbar;
		private CheckEdit checkEditShowReaderOnToolbar;
		private CheckEdit checkEditShowFilterOnToolbar;
		public Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonRoamingConfigHelp;
		private CheckEdit checkEditShowTaggerButtonInToolbar;
		private CheckEdit checkEditShowSearchInToolbar;
		private LabelControl labelControlTagBar;
		private LabelControl labelControlDorsarenToolbar;
		private PanelControl panelControlContactsHeader;
		public Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonHelpContacts;
		private LabelControl labelContacts;
		private LabelControl labelControlContactsInlineHelp;
		private ComboBoxEdit comboBoxContactsFolder;
		private LabelControl labelInboxDelayValue;
		private LabelControl labelInboxDelay;
		private TrackBarControl trackBarInboxDelay;

		/// <summary>
		/// Hidden from designer serialization so the form designer does not write a Model
		/// assignment into InitializeComponent. The setter binds and initializes every control from
		/// the value, so the value must carry a MasterConfiguration with a UserConfiguration.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TagsConfigModel Model {
			get { return model; }
			set 
			{ 
				// Raised first so that anything checking the flag can tell that the value changes
				// below come from loading and not from the user.
				loading = true;
				model = value;
				// The four shortcut combos get plain Text assignments rather than bindings, so
				// nothing in this setter writes a changed shortcut back to the configuration.
				cboTagger.Text = model.MasterConfiguration.UserConfiguration.TaggerKeyboardShortcut;
				cboSearch.Text = model.MasterConfiguration.UserConfiguration.QuickSearchKeyboardShortcut;
				cboFilter.Text = model.MasterConfiguration.UserConfiguration.FilterKeyboardShortcut;
				cboConversation.Text = model.MasterConfiguration.UserConfiguration.ConversationKeyboardShortcut;
				// Each Add ties the control property to the named UserConfiguration property; with
				// this overload the value flows back when the control validates.
				checkEditConfigurationRoaming.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "ConfigurationRoaming"); 
				checkEditMessageHasTagsOnSend.DataBindings.Add("Checked",model.MasterConfiguration.UserConfiguration, "ShowSuggestedTagsOnSend");
				checkEditHintToAddSubscription.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "ShowAddSubscriptionPrompt");
				checkEditUpdateContentOnTagRename.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "ShowRenameTagPrompt");
				checkEditUpdateContentOnTagDelete.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "ShowDeleteTagOnContentPrompt");
				checkEditShowDeleteTagPrompt.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "ShowDeleteTagPrompt");
				checkEditSuppressMoveActionsOnSentMail.DataBindings.Add("Checked",model.MasterConfiguration.UserConfiguration, "SuppressMoveToActionsOnSentMail");
				// These EditValue bindings turn formatting on and write back on validation,
				// binding the editor's value object rather than the Checked boolean.
				checkEditSkipExchangeSmtpAddresses.DataBindings.Add("EditValue",model.MasterConfiguration.UserConfiguration, "SkipExchangeSmtpAddresses", true, DataSourceUpdateMode.OnValidation);
				checkEditAskToSkipExchangeSmtpAddresses.DataBindings.Add("EditValue", model.MasterConfiguration.UserConfiguration, "AskToSkipExchangeSmtpAddresses", true, DataSourceUpdateMode.OnValidation);
				checkEditShowHintForRssFeedCopy.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "ShowCopyURLPrompt");
				localSearchMaxResults.DataBindings.Add("EditValue",model.MasterConfiguration.UserConfiguration, "MaxLocalSearchResults");
				checkEditCreateNewTags.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "ShowCreateTagPrompt");
				checkEditShowTagEditorForNewTag.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "ShowTagPropertiesEditorForNewTag");
				checkEditShowModifyGroupTagsPrompt.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "ShowModifyGroupTagsPrompt");
				checkEditTagConversation.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "ShowTagConversationPrompt");
				checkEditIgnoreOPTs.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "IgnoreOPTs");
				checkEditEnableStatisticsChart.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "EnableStatsChart");
				checkEditTagPrivateByDefault.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "TagsPrivateByDefault");
				checkEditTextTaglineRemoved.DataBindings.Add("EditValue", model.MasterConfiguration.UserConfiguration, "TextTaglineRemoved", true, DataSourceUpdateMode.OnValidation);
				checkEditTaglineHeadersRemoved.DataBindings.Add("EditValue", model.MasterConfiguration.UserConfiguration, "RemoveTaglineHeaders", true, DataSourceUpdateMode.OnValidation);
				checkEditAllTravelingTagsRemoved.DataBindings.Add("EditValue", model.MasterConfiguration.UserConfiguration, "AllTravelingTagsRemoved", true, DataSourceUpdateMode.OnValidation);
				checkEditCustomTagline.DataBindings.Add("EditValue", model.MasterConfiguration.UserConfiguration, "CustomTagline");
				checkEditShowColorsInTagBar.DataBindings.Add("EditValue", model.MasterConfiguration.UserConfiguration,"ShowTagBarColors");
				textEditPlainTagline.DataBindings.Add("Text", model.MasterConfiguration.UserConfiguration, "CustomTaglinePlainText");
				textEditHTMLTagline.DataBindings.Add("Text", model.MasterConfiguration.UserConfiguration, "CustomTaglineHTML");
				// The returned Binding is kept so the non-Pro branch below can detach this one
				// checkbox before forcing it off.
				Binding b = checkEditAttachmentsReminder.DataBindings.Add("Checked", model.MasterConfiguration.UserConfiguration, "ShowCheckAttachmentsPrompt");
				// Toolbar display choices bind to UserSettingsMemento rather than to
				// UserConfiguration, so they are stored apart from the other preferences.
				checkEditShowIconsOnlyInToolbar.DataBindings.Add("Checked", model.UserSettingsMemento, "ShowIconsOnlyInToolbar");
				// With an explorer ribbon, the quick-search checkbox is disabled, marked with a
				// restriction suffix and left unbound, so its stored setting is not touched;
				// otherwise it binds like the other toolbar options.
				if(OutlookFeatures.HasExplorerRibbon) {
					this.checkEditShowQuickSearchInToolbar.Enabled = false;
					this.checkEditShowQuickSearchInToolbar.Text += Properties.Resources.EM_Outlook0307only;
					this.labelControlDorsarenToolbar.Text = Properties.Resources.EM_SettingsConfig_Ribbon;
				} else {
					checkEditShowQuickSearchInToolbar.DataBindings.Add("Checked", model.UserSettingsMemento, "ShowQuickSearchInToolbar");
					this.labelControlDorsarenToolbar.Text = Properties.Resources.EM_SettingsConfig_Toolbar;
				}
				checkEditShowStatusInToolbar.DataBindings.Add("Checked", model.UserSettingsMemento, "ShowStatusInToolbar");
				checkEditShowFilterOnToolbar.DataBindings.Add("Checked", model.UserSettingsMemento, "ShowFilterInToolbar");
				checkEditShowReaderOnToolbar.DataBindings.Add("Checked", model.UserSettingsMemento, "ShowReaderInToolbar");
				checkEditShowMuteInToolbar.DataBindings.Add("Checked", model.UserSettingsMemento, "ShowMuteInToolbar");				
				checkEditShowTaggerButtonInToolbar.DataBindings.Add("Checked", model.UserSettingsMemento, "ShowTaggerButtonInToolbar");
				checkEditShowSearchInToolbar.DataBindings.Add("Checked", model.UserSettingsMemento, "ShowSearchInToolbar");
				checkEditShowTagBar.DataBindings.Add("Checked", model.UserSettingsMemento, "ShowTagBar");
				// The Twitter credentials bind to the object from
				// ApplicationConfiguration.GetInstance, not to the model, so they are written to
				// that object instead.
				ApplicationConfiguration configuration = ApplicationConfiguration.GetInstance();
				textTwitterUID.DataBindings.Add("Text", configuration, "TwitterUID");
				textTwitterPWD.DataBindings.Add("Text", configuration, "TwitterPWD");
				// A null or empty stored folder name falls back to MuteConversationRunner's
				// default name, so the label never shows blank.
				string folderName = model.MasterConfiguration.UserConfiguration.MutedMessagesFolder.Name;
				if (String.IsNullOrEmpty(folderName)) {
					folderName = Dorsaren.Domain.ConversationTagging.MuteConversationRunner.DefaultMuteMessageFolderName;
				}
				labelMutedFolderSelectFolder.Text = folderName;
				cbDefaultTagColor.SelectedColor = model.MasterConfiguration.UserConfiguration.DefaultTagColor;
				// The handler is subscribed only after SelectedColor is set above, so the initial
				// assignment does not reach it.
				cbDefaultTagColor.ColorChanged += new EventHandler(this.cbDefaultTagColor_SelectedIndexChanged);
				// Attachment keywords are copied as text, not bound; nothing in this setter writes
				// edits back.
				textEditAttachmentKeywords.Text = model.MasterConfiguration.UserConfiguration.AttachmentKeywords;
				SetEmbeddedTaggerSelectedValue();
				SetColorSchemeValue();
				// The current add-in module supplies the edition flags that decide which controls
				// stay usable.
				AddinModule m = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
				// Without the Pro edition, Pro features are switched off and disabled; the
				// attachment reminder is handled after the binding is removed.
				if(!m.MailManager.ProEdition) {
					checkEditTagPrivateByDefault.Checked = false;
					checkEditTagPrivateByDefault.Enabled = false;
					checkEditTextTaglineRemoved.Checked = false;
					checkEditTextTaglineRemoved.Enabled = false;
					checkEditAllTravelingTagsRemoved.Checked = false;
					checkEditAllTravelingTagsRemoved.Enabled = false;
					checkEditCustomTagline.Checked = false;
					checkEditCustomTagline.Enabled = false;
					textEditPlainTagline.Enabled = false;
					textEditHTMLTagline.Enabled = false;
					textTwitterUID.Enabled = false;
					textTwitterPWD.Enabled = false;
					cmdMutedFolderSelectFolder.Enabled = false;
					// Detaching the binding first means forcing Checked to false below changes
					// only the control, not the stored ShowCheckAttachmentsPrompt value.
					checkEditAttachmentsReminder.DataBindings.Remove(b);
					checkEditAttachmentsReminder.Checked = false;
					checkEditAttachmentsReminder.Enabled = false;
					textEditAttachmentKeywords.Enabled = false;
				}
				// The free edition also appends the Pro-only suffix to the captions of the
				// features disabled above.
				if (m.MailManager.FreeEdition) {
					checkEditTagPrivateByDefault.Text += Properties.Resources.ProfessionalOnly_Restriction_Text;
					checkEditTextTaglineRemoved.Text += Properties.Resources.ProfessionalOnly_Restriction_Text;
					checkEditAllTravelingTagsRemoved.Text += Properties.Resources.ProfessionalOnly_Restriction_Text;
					checkEditCustomTagline.Text += Properties.Resources.ProfessionalOnly_Restriction_Text;
					labelTwitterHeading.Text += Properties.Resources.ProfessionalOnly_Restriction_Text;
					// The same resource text is appended as a suffix elsewhere; TrimStart drops
					// any leading whitespace so it reads cleanly as the whole box content.
					textTwitterUID.Text = Properties.Resources.ProfessionalOnly_Restriction_Text.TrimStart();
					labelControlMuteConversationHeader.Text += Properties.Resources.ProfessionalOnly_Restriction_Text;
					checkEditAttachmentsReminder.Text += Properties.Resources.ProfessionalOnly_Restriction_Text;
				}

				// Three cases for the default tag color. Pro on version 12 or later enables the
				// picker. Any edition below version 12 disables it and adds the version note to
				// both color controls. Non-Pro on version 12 or later disables it with the
				// Pro-only note.
				bool isOL2007OrLater = IsOL2007OrLaterVersion();
				if (m.MailManager.ProEdition && isOL2007OrLater) {
					this.cbDefaultTagColor.Enabled = true;
				}
				else if (!isOL2007OrLater) {
					this.labelControlTagColor.Text += Properties.Resources.TagColor_Ol2007Only_Restriction_Text;
					this.cbDefaultTagColor.Enabled = false;
					this.checkEditShowColorsInTagBar.Text += Properties.Resources.TagColor_Ol2007Only_Restriction_Text;
				}
				else {
					this.labelControlTagColor.Text += Properties.Resources.ProfessionalOnly_Restriction_Text;
					this.cbDefaultTagColor.Enabled = false;
				}

				labelControlSpecFolders.ToolTip = Properties.Resources.EM_Config_LabelControlSpecFolders_Tip;

				// Runs after model is assigned, because it reads the default contacts folder from
				// it.
				PopulateContactsFolders();

				// The track bar holds positions 0 to 4, so the enum is mapped to a position, and
				// the label is set from the enum itself.
				trackBarInboxDelay.Value = ConvertTrackBarEnum(model.MasterConfiguration.UserConfiguration.InboxProcessingDelay);
				UpdateTrackBarInboxDelayLabel(model.MasterConfiguration.UserConfiguration.InboxProcessingDelay);

				// Cleared last, once every control holds its loaded value.
				loading = false;
			}
		}

		/// <summary>
		/// Shows the text for the chosen delay. One, Two and any unlisted value all share the
		/// one-second resource, matching position 1 of the track bar.
		/// </summary>
		private void UpdateTrackBarInboxDelayLabel(InboxDelaySeconds inboxDelaySeconds) {
			switch (inboxDelaySeconds) {
				case InboxDelaySeconds.None:
					labelInboxDelayValue.Text = Properties.Resources.EM_SettingsConfig_InboxDelayNone;
					break;
				case InboxDelaySeconds.Three:
					labelInboxDelayValue.Text = Properties.Resources.EM_SettingsConfig_InboxDelay3;
					break;
				case InboxDelaySeconds.Ten:
					labelInboxDelayValue.Text = Properties.Resources.EM_SettingsConfig_InboxDelay10;
					break;
				case InboxDelaySeconds.Thirty:
					labelInboxDelayValue.Text = Properties.Resources.EM_SettingsConfig_InboxDelay30;
					break;
				case InboxDelaySeconds.One:
				case InboxDelaySeconds.Two:
				default:
					labelInboxDelayValue.Text = Properties.Resources.EM_SettingsConfig_InboxDelay1;
					break;
			}
		}

		/// <summary>
		/// Maps a delay to a track bar position: None 0, One or Two 1, Three 2, Ten 3, Thirty 4.
		/// Any other value also lands on 1.
		/// </summary>
		private int ConvertTrackBarEnum(InboxDelaySeconds inboxDelaySeconds) {
			switch (inboxDelaySeconds) {
				case InboxDelaySeconds.None:
					return 0;
				case InboxDelaySeconds.Three:
					return 2;
				case InboxDelaySeconds.Ten:
					return 3;
				case InboxDelaySeconds.Thirty:
					return 4;
				case InboxDelaySeconds.One:
				case InboxDelaySeconds.Two:
				default: 
					return 1;
			}
		}

		/// <summary>
		/// Inverse mapping from a track bar position. Positions 1 and any value outside 0 to 4
		/// become One, so a stored Two round-trips as Two, then 1, then One.
		/// </summary>
		private InboxDelaySeconds ConvertTrackBarEnum(int value) {
			switch (value) {
				case 0:
					return InboxDelaySeconds.None;
				case 2:
					return InboxDelaySeconds.Three;
				case 3:
					return InboxDelaySeconds.Ten;
				case 4:
					return InboxDelaySeconds.Thirty;
				default: 
					return InboxDelaySeconds.One;
			}
		}

		/// <summary>
		/// Fills the contacts folder combo with the contact-item folders read from Outlook.
		/// </summary>
		private void PopulateContactsFolders() {
			OutlookFoldersStructure folders = new OutlookFoldersStructure();
			List<OutlookFolderItem> items = folders.Read(Outlook.OlItemType.olContactItem);
			DevExpress.XtraEditors.Controls.ComboBoxItemCollection contactsFolderItems = this.comboBoxContactsFolder.Properties.Items;
			// The empty OutlookFolderItem goes first, so the list always offers a blank entry
			// ahead of the real folders.
			contactsFolderItems.Add(new OutlookFolderItem()); // Create an empty item
			contactsFolderItems.AddRange(items);
			// A null default leaves the selection unset; otherwise the stored folder item is
			// selected.
			OutlookFolderItem defaultContactsFolder = this.model.MasterConfiguration.UserConfiguration.DefaultContactsFolder;
			if (defaultContactsFolder != null) {
				this.comboBoxContactsFolder.SelectedItem = defaultContactsFolder;
			}
		}

		/// <summary>
		/// Returns false when the current add-in instance is missing or not an AddinModule.
		/// Otherwise it compares the Outlook version number with 12.
		/// </summary>
		private bool IsOL2007OrLaterVersion() {
			AddinModule m = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
			if (m == null) {
				return false;
			}
			return m.OutlookVersion >= 12;
		}

		/// <summary>
		/// Builds the designer controls, colors the title and settings headers and the main panel
		/// border, and fills the static lists the Model setter later selects from.
		/// </summary>
		public SettingsPage()
			: base() {
			// Must run first, since every following call touches controls that it creates.
			InitializeComponent();

			Dorsaren.Domain.ColorScheme.ApplyColorToGradientHeaderPanel(this.panelTitleBackground);
			Dorsaren.Domain.ColorScheme.ApplyColorToGradientPanel(this.panelSettingsHeader, false);
			this.panelPrefsMain.Appearance.BorderColor = Domain.ColorScheme.GetBorderColor();

			// Each of the four shortcut combos gets its own identical copy of the shortcut list.
			PopulateKeyShortcuts(this.cboTagger);
			PopulateKeyShortcuts(this.cboSearch);
			PopulateKeyShortcuts(this.cboFilter);
			PopulateKeyShortcuts(this.cboConversation);
			PopulateEmbeddedTaggerOptions();
			PopulateColorScheme();
		}
		/// <summary>
		/// Fills a combo with "(none)" plus Ctrl, Shift and Ctrl+Shift combinations. For each
		/// prefix this covers letters A to Z, digits 0 to 9, F1 to F12 and 21 named keys, giving
		/// 208 entries in all.
		/// </summary>
		private static void PopulateKeyShortcuts(ComboBox listBox) {
			char ch = '\0';
			// Sorting is on, so the combo displays entries alphabetically whatever order they are
			// added in.
			listBox.Sorted = true;
			listBox.BeginUpdate();
			listBox.Items.Add("(none)");
			// Codes 48 to 90 span '0' to '9' and 'A' to 'Z'; the codes 58 to 64 between them are
			// neither letters nor digits and add nothing.
			for (int charCode = 48; charCode <= 90; charCode++) {
				ch = Convert.ToChar(charCode);
				if (char.IsLetter(ch)) {
					listBox.Items.Add("Ctrl+" + ch.ToString().ToUpper());
					listBox.Items.Add("Shift+" + ch.ToString().ToUpper());
					listBox.Items.Add("Ctrl+Shift+" + ch.ToString().ToUpper());
				} else if (char.IsDigit(ch)) {
					// Digits get a D prefix, so code 53 yields "Ctrl+D5", following the
					// System.Windows.Forms.Keys names D0 to D9.
					listBox.Items.Add("Ctrl+D" + ch.ToString().ToUpper());
					listBox.Items.Add("Shift+D" + ch.ToString().ToUpper());
					listBox.Items.Add("Ctrl+Shift+D" + ch.ToString().ToUpper());
				}
			}
			// Function keys F1 to F12, three entries each, so 36 in total.
			for (int x = 1; x <= 12; x++) {
				listBox.Items.Add("Ctrl+F" + x.ToString());
				listBox.Items.Add("Shift+F" + x.ToString());
				listBox.Items.Add("Ctrl+Shift+F" + x.ToString());
			}
			// The 21 named keys are added once for each of the three modifier prefixes.
			AddAdditionalShortcuts("Ctrl", listBox);
			AddAdditionalShortcuts("Shift", listBox);
			AddAdditionalShortcuts("Ctrl+Shift", listBox);
			listBox.EndUpdate();
		}

		/// <summary>
		/// Appends 21 entries formed from the prefix and a key name, for example "Ctrl+Next". The
		/// names match System.Windows.Forms.Keys members, where Next and Prior are the page-down
		/// and page-up keys.
		/// </summary>
		private static void AddAdditionalShortcuts(string prefix , ComboBox listBox) {
			listBox.Items.Add(prefix + "+Add");  
			listBox.Items.Add(prefix + "+Back");  
			listBox.Items.Add(prefix + "+Cancel");  
			listBox.Items.Add(prefix + "+Clear");  
			listBox.Items.Add(prefix + "+Delete");  
			listBox.Items.Add(prefix + "+Divide");  
			listBox.Items.Add(prefix + "+Down");  
			listBox.Items.Add(prefix + "+End");  
			listBox.Items.Add(prefix + "+Enter");  
			listBox.Items.Add(prefix + "+Escape");  
			listBox.Items.Add(prefix + "+Home");  
			listBox.Items.Add(prefix + "+Insert");  
			listBox.Items.Add(prefix + "+Left");  
			listBox.Items.Add(prefix + "+LWin");  
			listBox.Items.Add(prefix + "+Multiply");  
			listBox.Items.Add(prefix + "+Next");  
			listBox.Items.Add(prefix + "+NumLock");  
			listBox.Items.Add(prefix + "+Pause");  
			listBox.Items.Add(prefix + "+Prior");  
			listBox.Items.Add(prefix + "+Right"); 
			listBox.Items.Add(prefix + "+RWin");  
		}
	}
}
