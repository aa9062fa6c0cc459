/*
 * Shared base for the add-in's Outlook explorer toolbar handlers, turning button clicks into
 * actions on the add-in and the active explorer. The tag suggestions popup is built lazily and
 * cached in a field; its Closed event clears that field, so the next toggle builds a fresh one.
 * The reader and mute actions read the active explorer's selection and release every COM object
 * they took in a finally block. Configuration, status and about windows are parented to Outlook's
 * active window through OutlookWin32Window before they are shown. ProcessSyncStatus and
 * OnSyncStatusClick map the sync model state and server connection status to the sync status
 * button, and derived classes supply SetMutedConversationState.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using Dorsaren.Domain;
using Dorsaren.Domain.ConversationTagging;
using log4net;
using Dorsaren.Domain.Activation;

namespace Dorsaren
{
    public abstract class BaseExplorerBarHandler
    {
        /// <summary>
        /// Add-in given at construction. Several methods use it, while others reach the add-in
        /// through ADXAddinModule.CurrentInstance instead; only GetMuteConversationToolTip checks
        /// it for null.
        /// </summary>
        private readonly AddinModule _addin;
        private static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Cached popup: created by GetTagSuggestionsPopup and reset to null by
        /// SuggestionsPopupClosed, so at most one instance is held at a time.
        /// </summary>
        private Forms.TagSuggestions.TagSuggestionsPopup _tagSuggestionsPopup;
        
        protected BaseExplorerBarHandler(AddinModule addin)
        {
            _addin = addin;
        }

        /// <summary>
        /// Acts as a toggle: a visible popup is hidden, otherwise it is shown at (x, y) with h
        /// passed through. The stopwatch is only logged on the show path.
        /// </summary>
        public void OpenTaggerWithSuggestions(int x, int y, int h)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            Forms.TagSuggestions.TagSuggestionsPopup popup = GetTagSuggestionsPopup();
            if( popup.Visible == true)
            {
                popup.Hide();
            }
            else
            {
                var dropdownLocation = new Point(x, y);
                // The tagger model is looked up again on every show, and its InitialTags become
                // the popup's starting tags.
                var editorTaggerModel = ((AddinModule)AddinExpress.MSO.ADXAddinModule.CurrentInstance).OutlookEventsHandler.GetActiveExplorerTaggerModel();
                popup.Show(dropdownLocation, editorTaggerModel, MessageBoxButtons.OK, false, h, editorTaggerModel.InitialTags, null, false);
                Log.Info("------ Poping up suggestions took: " + stopwatch.ElapsedMilliseconds + "ms");
            }
        }
        private Forms.TagSuggestions.TagSuggestionsPopup GetTagSuggestionsPopup()
        {
            if (this._tagSuggestionsPopup == null)
            {
                AddinModule addin = ((AddinModule)AddinExpress.MSO.ADXAddinModule.CurrentInstance);
                var editorTaggerModel = addin.OutlookEventsHandler.GetActiveExplorerTaggerModel();
                _tagSuggestionsPopup = new Forms.TagSuggestions.TagSuggestionsPopup();
                _tagSuggestionsPopup.TaggerModel = editorTaggerModel;
                // Without this handler the field would keep pointing at a closed popup and later
                // calls would reuse it.
                _tagSuggestionsPopup.Closed +=new EventHandler(SuggestionsPopupClosed);
            }
            return _tagSuggestionsPopup;
        }
        private void SuggestionsPopupClosed(object sender, EventArgs e)
        {
            _tagSuggestionsPopup = null;
        }

        /// <summary>
        /// Reuses the add-in's single SearchForm rather than creating one. Show, BringToFront and
        /// the restore from minimized together make an already open window visible and on top.
        /// </summary>
        protected static void ShowSearch(object sender)
        {
            Log.Info("ShowSearch entered");
            AddinModule addin =  ((AddinModule)AddinExpress.MSO.ADXAddinModule.CurrentInstance);
            addin.SearchForm.Show(); 
            addin.SearchForm.BringToFront();
            if (addin.SearchForm.WindowState == FormWindowState.Minimized)
            {
                addin.SearchForm.WindowState = FormWindowState.Normal;
                    //if user minimizes, bring it back to its normal state when track back is called
            }
        }

        /// <summary>Creates a new Reader form. </summary>
        /// 
        /// <param name="makeItReadingPaneView">set IsReadingPaneView </param>
        ///            
        /// <Remarks>
        /// This has been done here in the BaseExplorerBArHandler so it can be accessed
        /// by both the Ribbon and CommandBar
        /// </Remarks>
        protected Forms.Reader.ReaderForm GetNewReader(bool makeItReadingPaneView)
        {
            return new Forms.Reader.ReaderForm { IsReadeingPaneView = makeItReadingPaneView };
        }


        /// <summary>Gets selected conversation Id from Outlook and opens a new Reader Form, blank or fully populated.</summary>
        /// 
        /// <param name="makeItReadingPaneView">set IsReadingPaneView </param>
        ///            
        /// <Remarks>
        /// This has been done here in the BaseExplorerBArHandler so it can be accessed
        /// by both the Ribbon and CommandBar
        /// </Remarks>
        public void OpenFloatingConversationReader(bool makeItReadingPaneView)
        {
            // Declared outside the try so the finally block can release whatever was obtained
            // before a failure.
            object selectedItem = null;
            Outlook.Explorer explorer = null;
            Outlook.Selection explorerSelection = null;
            
            try
            {
                var addin = ((AddinModule)AddinExpress.MSO.ADXAddinModule.CurrentInstance);
                explorer = addin.OutlookApp.ActiveExplorer();
                explorerSelection = explorer.Selection;

                if (explorerSelection != null)
                {

                    // The reader is created before the count is checked. With two or more items
                    // selected neither branch below runs and the reader is never shown.
                    Forms.Reader.ReaderForm rdr = GetNewReader(makeItReadingPaneView);

                    if (explorerSelection.Count == 1)
                    {
                        // Outlook collections are 1-based, so Item(1) is the single selected item.
                        selectedItem = explorerSelection.Item(1);
                        if (selectedItem != null)
                        {
                            string conversationId = Inf.OutlookConversationIdHelper.GetConversationID(selectedItem);
                            string outLookItemUniqueId = Utils.OLLateBoundPropertyGetHelper(selectedItem, "EntryID") as string;

                            // An item without a conversation id still gets a reader shown, just
                            // without a conversation built into it.
                            if (!String.IsNullOrEmpty(conversationId))
                            {
                                rdr.BuildConversationById(conversationId, outLookItemUniqueId);
                            }
                        }
                        rdr.Show();
                    }
                    else if (explorerSelection.Count == 0)
                    {
                        // An empty selection opens a blank reader built from empty id strings.
                        rdr.BuildConversationById("","");
                        rdr.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the block is logged at info level and swallowed, so the click
                // never surfaces an error.
                Log.Info("Nothing selected", ex);
            }
            finally
            {
                // Released in reverse order of acquisition; each helper is called even if the
                // object was never obtained.
                Utils.ReleaseCOMIfNotNull(selectedItem);
                Utils.ReleaseCOMIfNotNull(explorerSelection);
                Utils.ReleaseCOMIfNotNull(explorer);
            }
        }

        protected void SetTaggerPosition(Dorsaren.Domain.Tagging.TaggerPosition position)
        {
            // The enum value is stored as a byte in the application configuration, so only values
            // from 0 to 255 keep their meaning.
            ApplicationConfiguration.GetInstance().TaggerPosition = (byte)position;
        }

        protected void ShowStatusMessageWindow(Point? windowPosition, bool borderLess)
        {
            // Closing any previous instance first means _addin.SendStatusMessageForm only ever
            // refers to the newest window.
            if (_addin.SendStatusMessageForm != null)
                _addin.SendStatusMessageForm.Close();

            _addin.SendStatusMessageForm = new Forms.SendStatusMessageForm();

            var win32Wnd = new OutlookWin32Window();
            // The form's Handle is read here, before Show, so that the window can be parented to
            // Outlook's active window.
            win32Wnd.SetParent(_addin.OutlookApp.ActiveWindow(), _addin.SendStatusMessageForm.Handle);

            _addin.SendStatusMessageForm.Show(windowPosition, borderLess);
        }

        /// <summary>
        /// Returns the default muted folder name when there is no add-in or the configured name is
        /// empty. Otherwise it formats the tooltip resource with the configured folder name.
        /// </summary>
        protected string GetMuteConversationToolTip()
        {
            var muteFolderName = string.Empty;
            if (_addin != null)
            {
                muteFolderName = _addin.MasterConfiguration.UserConfiguration.MutedMessagesFolder.Name;
            }
            if(string.IsNullOrEmpty(muteFolderName))
            {
                return MuteConversationRunner.DefaultMuteMessageFolderName;
            }
            else
            {
                return string.Format(Dorsaren.Properties.Resources.MuteConversationButton_Tooltip,
                                  muteFolderName);
            }
        }

        /// <summary>
        /// The guards run in order: Windows Desktop Search must be available, then a Pro edition,
        /// then exactly one selected item with a conversation id. The action then toggles: a muted
        /// conversation is unmuted, any other is muted.
        /// </summary>
        protected void MuteConversation()
        {

            Domain.Search.SearchHandler searchHandler = new Domain.Search.SearchHandler();
            if (!searchHandler.WdsInstallState.Available)
            {
                searchHandler.ShowWdsRequiredMessageBox(Dorsaren.Properties.Resources.EM_MuteWDSRequired,
                                                        Dorsaren.Properties.Resources.EM_MuteWDSRequired_Title,
                                                        Dorsaren.Domain.Search.SearchHandler.PreferredVersion);
                return;
            }

            object selectedItem = null;
            Outlook.Explorer explorer = null;
            Outlook.Selection explorerSelection = null;
            try
            {
                var addin = ((AddinModule)AddinExpress.MSO.ADXAddinModule.CurrentInstance);

                if (!addin.MailManager.ProEdition)
                {
                    Utils.ShowUpgradeToProMessage();
                    return;
                }


                explorer = addin.OutlookApp.ActiveExplorer();
                explorerSelection = explorer.Selection;

                if (explorerSelection != null && explorerSelection.Count == 1)
                {
                    selectedItem = explorerSelection.Item(1);
                    if (selectedItem != null)
                    {
                        string conversationId = Inf.OutlookConversationIdHelper.GetConversationID(selectedItem);
                        string outLookItemUniqueId = (string)Utils.OLLateBoundPropertyGetHelper(selectedItem, "EntryID");

                        if (!String.IsNullOrEmpty(conversationId))
                        {
                            var addin2 = ((AddinModule)AddinExpress.MSO.ADXAddinModule.CurrentInstance);
                            WatchedConversations configWatchedConversationId = addin2.Configuration.WatchedConversations;
                            // The watched conversations list decides the direction. The runner's
                            // second argument is true on the unmute path and false on the mute
                            // path.
                            if (configWatchedConversationId.IsMutedConversation(conversationId))
                            {
                                var runner = new MuteConversationRunner(conversationId, true, outLookItemUniqueId);
                                Forms.DialogResultEx muteResult = Forms.MessageAndProgressForm.ShowProgressDialog(Properties.Resources.EM_UnMuteConversation_Progress_Text,
                                                                             Properties.Resources.EM_UnMuteConversation_Progress_Caption,
                                                                             true,
                                                                             runner.Run,
                                                                             null);
                                // A cancelled progress dialog leaves both the configuration and
                                // the button state unchanged.
                                if (muteResult != Forms.DialogResultEx.Cancel)
                                {
                                    // Removing the entry and calling
                                    // SetMutedConversationState(false) keeps the button in step
                                    // with the watched list.
                                    configWatchedConversationId.Remove(conversationId, true);
                                    SetMutedConversationState(false);

                                }
                            }
                            else
                            {
                                var runner = new MuteConversationRunner(conversationId, false, outLookItemUniqueId);
                                Forms.DialogResultEx muteResult = Forms.MessageAndProgressForm.ShowProgressDialog(Properties.Resources.EM_MuteConversation_Progress_Text,
                                                                             Properties.Resources.EM_MuteConversation_Progress_Caption,
                                                                             true,
                                                                             runner.Run,
                                                                             null);
                                if(muteResult != Forms.DialogResultEx.Cancel)
                                {
                                    // The conversation is recorded as watched with the flag true,
                                    // which is what IsMutedConversation is checked against on the
                                    // next click.
                                    configWatchedConversationId.AddOrUpdate(new WatchedConversation(conversationId, true));
                                    SetMutedConversationState(true);
                                }
                            }

                        }
                        

                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown by the runner or the dialog, is logged as
                // "Nothing selected" and swallowed.
                Log.Info("Nothing selected", ex);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(selectedItem);
                Utils.ReleaseCOMIfNotNull(explorerSelection);
                Utils.ReleaseCOMIfNotNull(explorer);
            }
        }

        /// <summary>
        /// Derived handlers update their mute control here; isDown is true right after muting and
        /// false after unmuting.
        /// </summary>
        public abstract void SetMutedConversationState(bool isDown);

        protected void ShowAutoAssignTagsForm()
        {
            var addin = ((AddinModule)AddinExpress.MSO.ADXAddinModule.CurrentInstance);
            // A new form is built on every call, so repeated clicks can open several of them.
            var taConfigForm = new Forms.TagAutoAssignmentConfigForm(addin.WebServices, addin.MasterConfiguration);

            var win32Wnd = new OutlookWin32Window();
            win32Wnd.SetParent(addin.OutlookApp.ActiveWindow(), taConfigForm.Handle);
            taConfigForm.Show();
            // AddNewTagAssignment is called only after Show, so the new row is added to a form
            // that is already displayed.
            taConfigForm.AddNewTagAssignment();            
        }
        
        public void ShowConfigForm()
        {
            // The form kept in _addin.ConfigForm acts as a single-instance guard. This method
            // never clears it, so later calls only log until something else sets it back to null.
            if (_addin.ConfigForm == null)
            {
                _addin.ConfigForm = new Forms.ConfigForm2(_addin.WebServices,
                                                          _addin.MasterConfiguration); ;
            }
            else
            {
                Log.Info("Already showing config form, ignore click");
                return;
            }


            var win32Wnd = new OutlookWin32Window();
            win32Wnd.SetParent(_addin.OutlookApp.ActiveWindow(), _addin.ConfigForm.Handle);
            // The wait cursor is set before Show, so the form opens with it already applied.
            _addin.ConfigForm.Cursor = Cursors.WaitCursor;
            _addin.ConfigForm.Show();
        }

        protected static void PrepareSupportEmail()
        {
            var report = new DiagnosticsReport();
            // Whether logging is on is passed along to the support email preparation.
            report.PrepareSupportEmail(report.IsLoggingOn());
        }

        protected static void CheckForUpdates()
        {
            var updateChecker = new ClientVersionUpdateChecker();
            updateChecker.CheckForUpdates();
        }

        protected static void GiveFeedback()
        {
            // Opens the feedback address through the shell's default handler.
            System.Diagnostics.Process.Start("http://feedback.dorsaren.example/");
        }

        protected static void ShowTopLevelHelp()
        {
            HelpSystem.HelpTopicView("Welcome_to_Dorsaren");
        }

        protected static void ReportABug()
        {
            HelpSystem.HelpTopicView("Report_a_Bug");
        }



        protected static void ShowAboutForm()
        {
            var aboutForm = new Forms.AboutForm();
            var win32Wnd = new OutlookWin32Window();

            var addin = ((AddinModule)AddinExpress.MSO.ADXAddinModule.CurrentInstance);
            win32Wnd.SetParent(addin.OutlookApp.ActiveWindow(), aboutForm.Handle);
            aboutForm.Show();
        }

        protected static void ShowLoginForm()
        {
            Forms.ServerLoginForm loginForm = new Forms.ServerLoginForm();
            // Modal dialog, disposed as soon as it returns.
            loginForm.ShowDialog();
            loginForm.Dispose();
        }

        protected void ShowTeamFeedConfigForm()
        {
            // Uses the same single-instance guard as ShowConfigForm, but through
            // _addin.TeamFeedConfigForm.
            if (_addin.TeamFeedConfigForm == null)
            {
                _addin.TeamFeedConfigForm = new Forms.TeamFeedConfig.TeamFeedConfigForm(_addin.WebServices, 
                                                                       _addin.MasterConfiguration);
            }
            else
            {
                Log.Info("Already showing  TeamFeed config form, ignore click");
                return;
            }

            var win32Wnd = new OutlookWin32Window();
            win32Wnd.SetParent(_addin.OutlookApp.ActiveWindow(), _addin.TeamFeedConfigForm.Handle);
            _addin.TeamFeedConfigForm.Cursor = Cursors.WaitCursor;
            _addin.TeamFeedConfigForm.Show();
        }
        
        protected void TeamFeedOnline()
        {
            var addin = ((AddinModule)AddinExpress.MSO.ADXAddinModule.CurrentInstance);
            // Opens the configured server address through the shell's default handler.
            var link1 = addin.ServerConnection.ServerAddr.AbsoluteUri;
            System.Diagnostics.Process.Start(link1);
        }
        protected void TeamFeedAbout()
        {
            var link1 = "http://www.dorsaren.example/DorsarenAndTeamFeed.html";
            System.Diagnostics.Process.Start(link1);

        }
        protected void TeamFeedActivate()
        {
            TeamFeedAccountController controller = new TeamFeedAccountController();
            controller.CreateAccount();
        }

        /// <summary>
        /// The button is hidden only for a Pro edition with no demo days left. For example, Pro
        /// with 0 days gives false, Pro with 5 days gives true, and any non-Pro edition gives true.
        /// </summary>
        protected bool ShowUpgradeButton()
        {
            if (_addin.MailManager.ProEdition && _addin.MailManager.DemoDaysLeft < 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The activate button is shown only while the user is not verified.
        /// </summary>
        protected bool ShowActivateButton()
        {
            if (!_addin.UserVerified)
            {
                return true;
            }
            return false;
        }

        protected void ShowActivationForm()
        {
            Forms.ActivationForm loginForm = new Forms.ActivationForm();
            loginForm.ShowDialog();
        }

        /// <summary>
        /// Fills and returns the same statusInfo object. Only the conflict and error states make
        /// the button visible, and it may also change the shared server connection status.
        /// </summary>
        protected SyncStatusInfo ProcessSyncStatus(SyncStatusInfo statusInfo)
        {
            string statusText = "";
            int statusImage = -1;
            var syncConfigModel = _addin.SyncConfigModel;


            // The tooltip is cleared on every call so that hidden states carry no stale text.
            statusInfo.TooltipText = "";

            var syncStatus = syncConfigModel.CurrentSyncState;
            // Any connection status other than Success or None shows as a sync error, whatever
            // the sync model reports.
            if (_addin.ServerConnection.Status !=
                ServerConnection.ConnectionStatus.Success &&
                _addin.ServerConnection.Status != ServerConnection.ConnectionStatus.None)
            {
                syncStatus = Dorsaren.Model.Config.Sync.SyncConfigModel.SyncState.error;
            }
            Log.InfoFormat("RefreshExplorerCommandBar: {0}-{1}", syncStatus, _addin.ServerConnection.Status);

            switch (syncStatus)
            {
                case Dorsaren.Model.Config.Sync.SyncConfigModel.SyncState.conflict:

                    statusImage = 7;
                    statusText = Properties.Resources.Sync_Conflict;
                    statusInfo.TooltipText = Properties.Resources.Sync_ConflictToolTip;
                    statusInfo.Visible = true;
                    break;
                case Dorsaren.Model.Config.Sync.SyncConfigModel.SyncState.error:
                    // An error sync state overrides a Success connection with DorsarenServerError.
                    // Because of the check above, later calls keep reporting an error until the
                    // connection status changes again.
                    if (_addin.ServerConnection.Status == ServerConnection.ConnectionStatus.Success)
                    {
                        //overwrite SUCCESS status
                        _addin.ServerConnection.Status =
                            ServerConnection.ConnectionStatus.DorsarenServerError;
                    }
                    statusText = Properties.Resources.Sync_Error;
                    statusInfo.TooltipText = Properties.Resources.Sync_ErrorToolTip;
                    statusImage = 8;
                    statusInfo.Visible = true;
                    break;
                default:
                    statusInfo.Visible = false;
                    break;
            }

            if (statusInfo.Visible)
            {
                // The image and caption are assigned only when they differ from the current
                // values. The -1 and empty-text initial values mean that nothing is assigned.
                if (statusImage != -1 &&
                    statusInfo.Image != statusImage)
                    statusInfo.Image = statusImage;
                if (!String.IsNullOrEmpty(statusText) &&
                    statusInfo.Caption != statusText)
                {
                    // The width is set before the new caption is applied, and only when the
                    // caption actually changes.
                    statusInfo.Width = 10;
                    statusInfo.Caption = statusText;
                }

            }
            Log.InfoFormat("RefreshExplorerCommandBar: buttonSyncStatus visible {0}", statusInfo.Visible);
            return statusInfo;
        }

        /// <summary>
        /// Conflict opens the conflict form and error opens the login form. In any other sync
        /// state, a connection status other than None or Success also opens the login form,
        /// matching the error forcing in ProcessSyncStatus.
        /// </summary>
        protected void OnSyncStatusClick()
        {
            var syncConfigModel = _addin.SyncConfigModel;
            switch (syncConfigModel.CurrentSyncState)
            {
                case Dorsaren.Model.Config.Sync.SyncConfigModel.SyncState.conflict:
                    ShowSyncConflictForm();
                    break;
                case Dorsaren.Model.Config.Sync.SyncConfigModel.SyncState.error:
                    ShowLoginForm();
                    break;
                default:
                    //Check on the server status
                    if (_addin.ServerConnection.Status != ServerConnection.ConnectionStatus.None &&
                       _addin.ServerConnection.Status != ServerConnection.ConnectionStatus.Success)
                    {
                        ShowLoginForm();
                    }
                    break;
            }
        }

        private void ShowSyncConflictForm()
        {
            var form = new Forms.Config.Sync.SyncConflictForm();
            var conflictList = _addin.SyncConfigModel.GetConflictItems();
            form.ConflictItems = conflictList;
            DialogResult result = form.ShowDialog();
            // Conflicts are resolved only when the dialog returns OK, using the ConflictItems list
            // as the form leaves it after the user's edits.
            if (result != DialogResult.OK) return;

            _addin.SyncConfigModel.ResolveConflicts(form.ConflictItems);
            form.Dispose();
        }
    }
}
