/*
 * Shows, inside an Outlook add-in pane, the recent conversations or attachments that involve the
 * selected sender, found through Windows Search over OLE DB. A selection change enters
 * ReloadConversationsIfNeeded, which either starts a three-second countdown or goes straight to
 * timer_Tick. timer_Tick calls RunSearch, which hands a SearchArguments snapshot to a
 * BackgroundWorker. ExecuteSearch runs there: it builds the SQL, reads the rows and groups them by
 * conversation id. The completed handler stores the list in conversationItems and LoadDataIntoUI
 * builds the links; link clicks later index into that same list. Setup must finish, setting
 * isSetup, before the resize, checkbox and visibility handlers do anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AddinExpress.MSO;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Search.Interop;
using Outlook = Microsoft.Office.Interop.Outlook;
using Dorsaren.Properties;
using System.Reflection;

namespace Dorsaren.Forms.Info
{
    public partial class ConversationInfo : System.Windows.Forms.UserControl
    {
        #region Logger
        /// <summary>
        /// One logger is shared by every instance of the control.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Private Members
        /// <summary>
        /// Supplies the query helper and the retry decision that the background search uses.
        /// </summary>
        private Dorsaren.Domain.Search.WDSConnectionManager wds = new Domain.Search.WDSConnectionManager();
        /// <summary>
        /// Name of the person currently selected; empty when nothing usable is selected.
        /// </summary>
        private string currentSelectedSender = string.Empty;
        /// <summary>
        /// Name whose results are already shown or being fetched, used to skip reloading for the
        /// same person.
        /// </summary>
        private string previousSelectedSender = string.Empty;
        private string currentSelectedEmailAddress = string.Empty;
        /// <summary>
        /// Row cap for the query. ResetItemCounts replaces this default with five times
        /// itemsToShow.
        /// </summary>
        private int itemsToFetch = 100;
        /// <summary>
        /// Largest number of entries listed. ResetItemCounts recomputes it from the panel height.
        /// </summary>
        private int itemsToShow = 20;
        /// <summary>
        /// Base row unit: each entry starts at row * linkHeight * 2 pixels. ResetItemCounts sets it
        /// to 13.
        /// </summary>
        private int linkHeight = 14;

        private string currentSearchQuery = string.Empty;
        private string keywords = string.Empty;
        private Font linkFont = new Font("Tahoma", 11, GraphicsUnit.Pixel);
        private Font smallerFont = new Font("Tahoma", 10, GraphicsUnit.Pixel);

        /// <summary>
        /// Created lazily by GetPreparedTimer and reused for every delayed search.
        /// </summary>
        private System.Windows.Forms.Timer runCountdownTimer = null;
        /// <summary>
        /// Splitter position saved when the section collapses, restored when it expands.
        /// </summary>
        private int originalHeight = 0;
        /// <summary>
        /// Set only at the end of Setup; the resize, checkbox and visibility handlers return early
        /// while it is false.
        /// </summary>
        private bool isSetup = false;
        /// <summary>
        /// Set by ExecuteSearch when more hits existed than itemsToShow; LoadDataIntoUI then adds a
        /// "see more" link.
        /// </summary>
        private bool showAllLink = false;

        private AddinModule addin;
        public static int conversationListMinHeight = 24;
        /// <summary>
        /// Snapshot of the selection passed to the worker. The search mode and keywords are not
        /// part of it; ExecuteSearch reads those from fields.
        /// </summary>
        private struct SearchArguments
        {
            public string fromName;
            public string fromEmailAddress;
            public bool searchAttachmentsOnly;
        }
        /// <summary>
        /// One listed entry. In message mode it is a whole conversation built from every row that
        /// shares its id. In attachment mode it is a single attachment, and ConversationId stays
        /// unset.
        /// </summary>
        private class ConversationInfoItem
        {
            private string entryURL;
            public string EntryURL
            {
                get { return entryURL; }
                set { entryURL = value; }
            }
            private string conversationId;

            public string ConversationId
            {
                get { return conversationId; }
                set { conversationId = value; }
            }
            private bool isAttachment;

            public bool IsAttachment
            {
                get { return isAttachment; }
                set { isAttachment = value; }
            }
            private string subject;

            public string Subject
            {
                get { return subject; }
                set { subject = value; }
            }
            private DateTime itemDate;

            public DateTime ItemDate
            {
                get { return itemDate; }
                set { itemDate = value; }
            }
            private string conversationSummary;

            public string ConversationSummary
            {
                get { return conversationSummary; }
                set { conversationSummary = value; }
            }
            private int messageCount;

            public int MessageCount
            {
                get { return messageCount; }
                set { messageCount = value; }
            }
            private bool hasAttachment;

            public bool HasAttachment
            {
                get { return hasAttachment; }
                set { hasAttachment = value; }
            }

            private string fileType = string.Empty;

            public string FileType
            {
                get { return fileType; }
                set { fileType = value; }
            }
            public ConversationInfoItem()
            {
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Hidden from designer serialization so that setting it at design time cannot start a
        /// search.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Keywords
        {
            get { return keywords; }
            set
            {
                // Assigning new keywords starts a search right away, bypassing the countdown.
                keywords = value;
                timer_Tick(null, null);
            }
        }

        /// <summary>
        /// Selects which header tab is active and whether the query asks for attachments or emails.
        /// </summary>
        private enum PaneMode { Messages, Attachments }

        private PaneMode currentPaneMode = PaneMode.Messages;
        /// <summary>
        /// From, To or Both, taken from the two check boxes by UpdateSearchMode.
        /// </summary>
        private enum SearchMode { From, To, Both }

        private SearchMode currentSearchMode = SearchMode.From;
        /// <summary>
        /// Last completed result list; link Tags are indexes into it.
        /// </summary>
        private List<ConversationInfoItem> conversationItems = new List<ConversationInfoItem>();

        /// <summary>
        /// Most recent worker. GetWorker replaces it on every search and asks a busy one to cancel.
        /// </summary>
        BackgroundWorker localMomentum;
        #endregion

        #region Constructor
        /// <summary>
        /// Sets the check boxes and search mode, applies the colour scheme, marks the active tab,
        /// and hooks Load and Disposed. Hooking to Outlook waits until Load, because Setup needs
        /// the add-in instance and the hosting form.
        /// </summary>
        public ConversationInfo()
        {
            InitializeComponent();   
            checkEditFrom.Checked = true; //Need to do this so that we don't fight with the designer
            checkEditTo.Checked = false;
            currentSearchMode = SearchMode.From;

            dorsarenSimpleButtonAttachments.ForeColor =
            dorsarenSimpleButtonConversations.ForeColor = Domain.ColorScheme.GetForeColor(true);
            panelControlMainBorder.Appearance.BorderColor = panelHeader.Appearance.BorderColor;
            checkEditFrom.ForeColor = checkEditTo.ForeColor = Domain.ColorScheme.GetForeColor(false);

            // The "Silver" scheme uses flat colours and a 24-pixel header placed at -2. Every
            // other scheme uses the gradient header at 22 pixels and top 0.
            if (ApplicationConfiguration.GetInstance().ColorScheme == "Silver")
            {
                BackColor = Domain.ColorScheme.GetBackColor();
                panelControlMainBorder.Appearance.BackColor = BackColor;
                xtraScrollableConversations.Appearance.BackColor = BackColor;
                panelControlMainBorder.Appearance.BorderColor = BackColor;
                labelSleeping.BackColor = BackColor;
                labelFetching.BackColor = BackColor;

                panelHeader.Appearance.BackColor =
                panelHeader.Appearance.BackColor2 = Domain.ColorScheme.GetFlatPanelBackColor();
                panelHeader.Appearance.BorderColor = Domain.ColorScheme.GetBorderColor();
                panelHeader.Height = 24;
                panelHeader.Top = -2;
                dorsarenSimpleButtonConversations.Top =
                dorsarenSimpleButtonAttachments.Top = 5;
            }
            else
            {
                Domain.ColorScheme.ApplyColorToGradientPanel(panelHeader, false);
                panelHeader.Height = 22;
                panelHeader.Top = 0;
                dorsarenSimpleButtonConversations.Top =
                dorsarenSimpleButtonAttachments.Top = 3;
            }
            UpdateButtonStates();
            this.Load += new EventHandler(ConversationInfo_Load);
            this.Disposed += new EventHandler(ConversationInfo_Disposed);
        }
        #endregion
        #region UI

        /// <summary>
        /// Both boxes checked gives Both. Otherwise it is To if To is checked, else From. The
        /// EditValueChanging handlers keep at least one box checked.
        /// </summary>
        private void UpdateSearchMode()
        {
            if (checkEditFrom.Checked && checkEditTo.Checked)
            {
                currentSearchMode = SearchMode.Both;
            }
            else
                currentSearchMode = checkEditTo.Checked ? SearchMode.To : SearchMode.From;

            UpdateSearchTooltip();
        }

        /// <summary>
        /// Shows the email address when it differs from the name, otherwise the name. With no name
        /// and no usable address, the tab tooltips are removed and the search button is disabled.
        /// </summary>
        private void UpdateSearchTooltip()
        {
            string theName;
            if (string.IsNullOrEmpty(currentSelectedEmailAddress) || currentSelectedSender == currentSelectedEmailAddress)
                theName = currentSelectedSender;
            else
                theName = currentSelectedEmailAddress;

            if (string.IsNullOrEmpty(theName))
            {
                dorsarenSimpleButtonAttachments.SuperTip = dorsarenSimpleButtonConversations.SuperTip = null;
                dorsarenSimpleButtonSearch.Enabled = false;
                return;
            }

            string conjunction = string.Empty;
            string conjunction2 = string.Empty;
            // Example: mode To with sender "Ann" gives "Attachments sent to Ann" and
            // "Conversations containing messages to Ann".
            switch(currentSearchMode)
            {
                case SearchMode.Both:
                    conjunction2 = "sent to and received from ";
                    conjunction = "sent to and from ";
                    break;
                case SearchMode.From:
                    conjunction2 = "received from ";
                    conjunction = "from ";
                    break;
                case SearchMode.To:
                    conjunction2 = "sent to ";
                    conjunction = "to ";
                    break;
            }

            dorsarenSimpleButtonAttachments.SuperTip = Utils.GetSimpleSuperTip("Attachments " + conjunction2 + theName);
            dorsarenSimpleButtonConversations.SuperTip = Utils.GetSimpleSuperTip("Conversations containing messages " + conjunction + theName);
            dorsarenSimpleButtonSearch.Enabled = true;
            dorsarenSimpleButtonSearch.SuperTip = Utils.GetSimpleSuperTip(GetSeeMoreLinkToolTip(), "Search");
        }
        #endregion

        #region Outlook Setup and Selection Change

        /// <summary>
        /// The add-in instance has to be fetched before Setup, because Setup returns early without
        /// it. A sender chosen before Load is searched at once.
        /// </summary>
        private void ConversationInfo_Load(object sender, EventArgs e)
        {
            addin = AddinModule.CurrentInstance as AddinModule;

            Setup();

            if (!string.IsNullOrEmpty(currentSelectedSender))
            {
                timer_Tick(null, null);
            }
        }
        private IntPtr explorerId;

        /// <summary>
        /// Without the add-in this returns before isSetup is set, so the resize, checkbox and
        /// visibility handlers stay inactive. The selection-change subscription is tied to the
        /// window handle of the hosting explorer form.
        /// </summary>
        private void Setup()
        {
            if (addin == null)
                return;

            var f = this.FindForm() as ADXExplorerInfoForm;
            if (f != null)
            {
                // Stored so that Disposed can unsubscribe from the same explorer's event data.
                explorerId = addin.GetOutlookWindowHandle(f.ExplorerObj);
                addin.OutlookEventsHandler.GetExplorerInstanceData(explorerId).SelectionChangeEvent += OutlookEventsHandler_OutlookExplorerSelectionChangeEvent;
            }

            SetExpandoButtonLeft();
            isSetup = true;
        }
        /// <summary>
        /// Removes the selection-change handler added in Setup, looking it up by the same
        /// explorerId.
        /// </summary>
        void ConversationInfo_Disposed(object sender, EventArgs e)
        {
            if (addin != null)
            {
                addin.OutlookEventsHandler.GetExplorerInstanceData(explorerId).SelectionChangeEvent -= OutlookEventsHandler_OutlookExplorerSelectionChangeEvent;
            }
        }
        /// <summary>
        /// Outlook selection changes always use the delayed path (sleepFirst true), so fast
        /// clicking restarts the countdown instead of starting many searches.
        /// </summary>
        void OutlookEventsHandler_OutlookExplorerSelectionChangeEvent(object sender, OutlookExplorerSelectionChangeEventArgs e)
        {
            if (e != null) 
                ReloadConversationsIfNeeded(e.Name, e.EmailAddress.Address, true);
        }
        /// <summary>
        /// This method is public because the windowing system sometimes calls for the conversations when the 
        /// pane is hidden and we need to override user action.
        /// </summary>
        public void ReloadConversationsIfNeeded(string name, string emailAddress, bool sleepFirst)
        {
            // While the pane is pinned, the current results stay and selection changes are
            // ignored.
            if (addin != null && addin.InfoPanePinToggle)
                return;

            // A selection with neither name nor address clears the list and forgets the current
            // person. previousSelectedSender is kept.
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(emailAddress))
            {
                ClearVisuals();
                currentSelectedSender = string.Empty;
                currentSelectedEmailAddress = string.Empty;
                return;
            }

            currentSelectedSender = name;
            currentSelectedEmailAddress = emailAddress;

            // Matching is by name only. Selecting the same person again does not reload, even if
            // the address differs.
            if (currentSelectedSender == previousSelectedSender)
            {
                log.Info("Already showing conversation - return");
                return;
            }

            // Returns before previousSelectedSender is updated, so this sender loads later once
            // the pane is expanded or shown.
            if (ConversationsPaneCollapsed() || !this.Visible)
            {
                log.Info("Collasped, nothing to do");
                return;
            }

            ClearVisuals();

            // Reached when only an address was supplied: the list is cleared but no search runs.
            if (string.IsNullOrEmpty(currentSelectedSender))
            {
                log.Info("Couldn't get the sender from the selected item - return");
                return;
            }

            // Recorded before the search starts, so repeat selections during the countdown or the
            // fetch are skipped by the check above.
            previousSelectedSender = currentSelectedSender;

            if (sleepFirst)
            {
                // GetPreparedTimer stops a running countdown, so each new selection restarts the
                // full three seconds.
                var timer = GetPreparedTimer();

                timer.Start();

                labelSleeping.Visible = true;
            }
            else
            {
                timer_Tick(null, null);
            }
        }

        /// <summary>
        /// Reports cached mode when the add-in is missing, so the warning link appears only when
        /// the add-in says otherwise.
        /// </summary>
        private bool CheckExchangeIsInCachedMode()
        {
            if (addin != null)
            {
                if (!addin.CheckIfExchangeInCachedMode())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the timer once with a 3000 ms interval wired to timer_Tick. Later calls stop it
        /// so the caller can restart it.
        /// </summary>
        private System.Windows.Forms.Timer GetPreparedTimer()
        {
            if (runCountdownTimer == null)
            {
                runCountdownTimer = new System.Windows.Forms.Timer();
                runCountdownTimer.Interval = 3000;
                runCountdownTimer.Tick += new EventHandler(timer_Tick);
          
            }
            else runCountdownTimer.Stop();

            return runCountdownTimer;
        }
        private void StopCountdownTimer()
        {
            if (runCountdownTimer != null)
                runCountdownTimer.Stop();
        }

        #endregion
        #region Fetch Results Event
        /// <summary>
        /// Every immediate or delayed search passes through here. Stopping the timer first keeps a
        /// pending countdown from firing a second search.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            StopCountdownTimer();

            RunSearch();
        }

        /// <summary>
        /// Each call gets a fresh worker from GetWorker and wires its handlers once, so handlers
        /// never stack on a reused worker. The name, address and pane mode are captured at this
        /// moment.
        /// </summary>
        private void RunSearch()
        {
            log.Info("RunSearch");

            if (xtraScrollableConversations.Visible)
                ClearVisuals();

            labelSleeping.Visible = false;
            labelFetching.Visible = true;

            BackgroundWorker worker = GetWorker();
            worker.DoWork += new DoWorkEventHandler(worker_SearchAsync);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_SeachAsyncCompleted);
            var arguments = new SearchArguments()
            {
                fromEmailAddress = currentSelectedEmailAddress,
                fromName = currentSelectedSender,
                searchAttachmentsOnly = currentPaneMode == PaneMode.Attachments
            };
     
            worker.RunWorkerAsync(arguments);
        }

        /// <summary>
        /// Sets how many entries fit and how many rows to fetch. Example: panel height 107 gives
        /// 104 pixels; 104 / 13 = 8 entries, and itemsToFetch = 40.
        /// </summary>
        private void ResetItemCounts()
        {
            // If the panel has no height yet, the space is taken from the host splitter instead.
            // This requires the control to sit four parents below an Info.
            int pixelsToTest = panelControlMainBorder.Height - 3;
            // The control must sit exactly four parents below an Info here, or the cast and the
            // dereference fail.
            if (pixelsToTest < 1)
            {
                var f = Parent.Parent.Parent.Parent as Info;
                pixelsToTest = f.splitContainerControl.Panel1.Height - this.Top - panelControlMainBorder.Top - 6;
            }

            linkHeight = 13;
            this.itemsToShow = pixelsToTest / linkHeight;
            if ((this.itemsToShow * linkHeight) > pixelsToTest)
            {
                this.itemsToShow -= 1;
            }

            // At least one entry is always allowed, even in a very short panel.
            if (this.itemsToShow < 1)
            {
                this.itemsToShow = 1;
            }

            // Fetching five rows per shown entry leaves room for rows that fold into a
            // conversation already listed.
            this.itemsToFetch = this.itemsToShow * 5;
        }

        private void InitializeQueryHelper(CSearchQueryHelper queryHelper)
        {
            // ExecuteSearch reads columns by position: 0 date, 1 url, 2 conversation id, 3 display
            // name, 5 from names, 9 to names, 10 summary, 11 has-attachments, 12 item type.
            // Reordering this list breaks those reads.
            string selectColumns = @"                
                System.ItemDate,                
                System.ItemUrl,
                System.Message.ConversationID,
                System.ItemNameDisplay,
                System.Message.FromAddress, 
                System.Message.FromName,
                System.Message.SenderAddress, 
                System.Message.SenderName, 
                System.Message.ToAddress, 
                System.Message.ToName,
                System.Search.AutoSummary,
                System.Message.HasAttachments,
                System.ItemType";

            queryHelper.QuerySelectColumns = selectColumns;
            queryHelper.QueryMaxResults = this.itemsToFetch;
            // Newest first. The first row seen for a conversation therefore sets its subject, date
            // and url.
            queryHelper.QuerySorting = "System.ItemDate DESC";

            // Items whose folder path contains the sync-issues or junk folder name are excluded,
            // with quotes escaped. Each clause is added only when that folder name is known.
            string trashString = string.Empty;
            if (!string.IsNullOrEmpty(addin.OutlookFolderNames.syncIssues))
                trashString = string.Format(" AND NOT (System.ItemFolderPathDisplay LIKE '%{0}%')", EscapeQueryLiteral(addin.OutlookFolderNames.syncIssues));

            string junkString = string.Empty;
            if (!string.IsNullOrEmpty(addin.OutlookFolderNames.junk))
                junkString = string.Format(" AND NOT (System.ItemFolderPathDisplay LIKE '%{0}%')", EscapeQueryLiteral(addin.OutlookFolderNames.junk));

            // This assigns the restrictions rather than appending, so it must run before
            // ExecuteSearch appends its sender clauses.
            queryHelper.QueryWhereRestrictions = string.Format("AND CONTAINS(System.Kind,'communication') {0} {1}", junkString, trashString);
        }

        private void labelSleeping_Click(object sender, EventArgs e)
        {
            timer_Tick(null, null);
        }
        #endregion

        #region User Interface

        /// <summary>
        /// Strips one leading "re:" or "fw:" prefix, ignoring case. "RE: Budget" becomes "Budget",
        /// and "Fwd: x" is left alone. Empty input, or input that is only a prefix, becomes the
        /// no-subject text.
        /// </summary>
        private string ScrubSubjectLine(string subject)
        {
            if (string.IsNullOrEmpty(subject))
                subject = Resources.EM_NoSubjectProxy;

            if (subject.ToLower().StartsWith("re:") || subject.ToLower().StartsWith("fw:"))
            {
                subject = subject.Substring(3, subject.Length - 3).Trim();
            }

            if (string.IsNullOrEmpty(subject))
                subject = Resources.EM_NoSubjectProxy;
            return subject;
        }

        /// <summary>
        /// Adds one entry to the scroll area: a subject link, an optional second line with the age,
        /// a tooltip and an optional icon. A messageCount of -1 marks an attachment entry, which
        /// gets a 16-pixel icon, an 18-pixel indent and no email count. Entries with an icon
        /// otherwise get a 12-pixel icon and a 13-pixel indent. Example: row 3 with linkHeight 13
        /// places the subject at top 78 and the age line at 92.
        /// </summary>
        private void MakeConversationLink(string index, string subject, string timeAgo, int row, string summary, int messageCount, bool isClickable, Image icon, bool hasAttachments)
        {
            int lwidth = icon == null ? 0 : (messageCount == -1 ? 18 : 13);
            var link = new LinkLabel();
            link.Name = "S" + index;
            link.TextAlign = ContentAlignment.BottomLeft;
            link.Text = subject;
            // The Tag holds the row index as text; link_Click converts it back to index
            // conversationItems.
            link.Tag = index;
            link.AutoSize = false;
            link.AutoEllipsis = true;
            link.Left = lwidth;
            link.Width = xtraScrollableConversations.Width - link.Left;
            link.Height = 16;
            link.Top = row * linkHeight * 2;
            link.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            link.LinkColor = isClickable ? Color.FromArgb(0, 118, 204) : Color.Gray;
            link.Font = linkFont;
            link.ActiveLinkColor = Color.Olive;
            link.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            link.LinkBehavior = isClickable ? System.Windows.Forms.LinkBehavior.HoverUnderline : System.Windows.Forms.LinkBehavior.NeverUnderline;
            link.Visible = true;
            xtraScrollableConversations.Controls.Add(link);
            if (isClickable)
                link.Click += new System.EventHandler(link_Click);

            // Placeholder and "see more" entries pass an empty age and get no second line.
            if (!string.IsNullOrEmpty(timeAgo))
            {
                var ageLink = new LinkLabel();
                ageLink.Name = "T" + index;
                ageLink.Tag = index;
                ageLink.AutoSize = false;
                ageLink.Anchor = System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                ageLink.AutoEllipsis = true;
                ageLink.Width = xtraScrollableConversations.Width;
                ageLink.Height = 13;
                ageLink.Top = link.Top + link.Height - 2;
                ageLink.Left = lwidth;
                ageLink.Visible = true;
                ageLink.LinkColor = System.Drawing.Color.DarkGray;
                ageLink.ActiveLinkColor = Color.Olive;
                ageLink.Font = smallerFont;
                ageLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;

                if (messageCount == -1)
                {
                    ageLink.Text = timeAgo;
                }
                else
                {
                    // Example: three messages, "2 days ago" gives "3 emails, 2 days ago". A count
                    // of 1 drops the "s".
                    ageLink.Text = string.Format("{0} email{1}, {2}", messageCount, messageCount == 1 ? "" : "s", timeAgo);
                }

                ageLink.Click += new EventHandler(link_Click);
                xtraScrollableConversations.Controls.Add(ageLink);

                // Sends the subject behind the age line where the two overlap.
                link.SendToBack();

                toolTipController.SetSuperTip(ageLink, Utils.GetSimpleSuperTip("Click to see more"));
            }

            var supertip = new SuperToolTip();
            supertip.MaxWidth = 450;
            var t = new ToolTipTitleItem();
            t.Text = subject;
            supertip.Items.Add(t);

            ToolTipItem appointment = new ToolTipItem();
            appointment.LeftIndent = 6;

            // The two "see more" entries are recognised by their resource text;
            // DoConversationReadOpenByLink relies on the same comparison.
            if (subject == Resources.EM_Reader_SeeMoreLink)
            {
                appointment.Font = linkFont;
                appointment.Text = GetSeeMoreLinkToolTip();
                supertip.Items.Add(appointment);
                toolTipController.SetSuperTip(link, supertip);
            }
            else if (subject == Resources.EM_Reader_SeeMoreSearchLink)
            {
                appointment.Font = linkFont;
                appointment.Text = "Click to see more details about your search including individual messages";
                supertip.Items.Add(appointment);
                toolTipController.SetSuperTip(link, supertip);
            }
            else if (isClickable && !string.IsNullOrEmpty(summary))
            {
                // Example: 13 messages gives "Plus 3 more messages..." after the summary.
                var moreItems = messageCount - maxSummaryMessages;
                if (moreItems > 1)
                    summary += "Plus " + moreItems + " more messages...";
                else if (moreItems == 1)
                    summary += "Plus one more message...";


                // Removes the last two characters, which is one Environment.NewLine on Windows, so
                // the tooltip does not end in a blank line.
                if (summary.EndsWith(Environment.NewLine + Environment.NewLine))
                    summary = summary.Substring(0, summary.Length - 2);

                appointment.Font = smallerFont;
                appointment.Text = summary;
                supertip.Items.Add(t);
                supertip.Items.Add(appointment);

                if (messageCount > 0)
                {
                    var line = new ToolTipSeparatorItem();
                    supertip.Items.Add(line);

                    var appointment2 = new ToolTipItem();
                    appointment2.Font = linkFont;
                    appointment2.Text = (messageCount == 1) ? "1 message" : string.Format("{0} messages", messageCount);
                    // The wording differs by count: "1 message with attachments" but "4 messages.
                    // This conversation has attachments."
                    if (hasAttachments)
                        appointment2.Text += (messageCount == 1) ? " with attachments" : ". This conversation has attachments.";
                    supertip.Items.Add(appointment2);
                }
                toolTipController.SetSuperTip(link, supertip);
            }

            if (icon != null)
            {
                var iconBox = new PictureBox();
                iconBox.Size = messageCount == -1 ? new Size(16, 16) : new Size(12, 12);
                iconBox.Image = icon;
                iconBox.SizeMode = PictureBoxSizeMode.CenterImage;
                iconBox.BackColor = Color.Transparent;
                iconBox.Location = new Point(1, link.Top + 2);
                xtraScrollableConversations.Controls.Add(iconBox);
            }
        }

        /// <summary>
        /// The subject link and the age line both carry the same Tag, so either one opens the same
        /// entry. The age line passes its own text, which never matches a "see more" subject.
        /// </summary>
        void link_Click(object sender, EventArgs e)
        {
            log.Info("Conversation link click");
            LinkLabel links = (LinkLabel)sender;
            if (links.Tag != null)
            {
                int row = Convert.ToInt32(links.Tag);
                DoConversationReadOpenByLink(row, links.Text);
            }
        }

        string GetSeeMoreLinkToolTip()
        {
            string identifier;
            if (string.IsNullOrEmpty(currentSelectedEmailAddress) || currentSelectedSender == currentSelectedEmailAddress)
                identifier = currentSelectedSender;
            else
                identifier = currentSelectedEmailAddress + " or ''" + currentSelectedSender + "''";

            string molecule;
            switch (currentSearchMode)
            {
                case SearchMode.From:
                    molecule = "from ";
                    break;
                case SearchMode.To:
                    molecule = "to ";
                    break;
                default:
                    molecule = "from and to ";
                    break;
            }

            return "Click to see everything " + molecule + identifier 
                + (!string.IsNullOrEmpty(keywords) ? " containing '" + Keywords + "'":string.Empty) + " in your default search locations";
        }

        #endregion

        #region Worker

        /// <summary>
        /// A busy worker is only asked to cancel, and it stops between rows. Its completion
        /// handlers stay attached, so it can still finish as cancelled after the new worker has
        /// started.
        /// </summary>
        private BackgroundWorker GetWorker()
        {
            if (localMomentum == null)
            {
                localMomentum = GetNewWorker();
                return localMomentum;
            }
            else if (localMomentum.IsBusy)
            {
                log.Info("localMomentum is busy let's cancel it");
                localMomentum.CancelAsync();
            }
            localMomentum = GetNewWorker();
            return localMomentum;
        }

        /// <summary>
        /// Installs a WinForms synchronization context on the calling thread, so that
        /// RunWorkerCompleted is marshalled back to the UI thread that started the worker.
        /// </summary>
        private BackgroundWorker GetNewWorker()
        {
            // Set the Synchronization context to be WinForms
            WindowsFormsSynchronizationContext context = new WindowsFormsSynchronizationContext();
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);

           return new BackgroundWorker() { WorkerSupportsCancellation = true };
        }

        /// <summary>
        /// Retries once when the connection manager allows it. Otherwise the exception goes to
        /// RunWorkerCompleted as e.Error, which clears the list.
        /// </summary>
        void worker_SearchAsync(object sender, DoWorkEventArgs e)
        {
            log.Info("worker_SearchAsync");
            try
            {
                ExecuteSearch(e, sender);
            }
            catch (Exception ex)
            {
                log.Info("Error running search", ex);
                if (wds.RetrySearch())
                {
                    ExecuteSearch(e, sender);
                }
                else
                    throw;
            }          
        }

        /// <summary>
        /// Runs on the worker thread. Returning without setting e.Result leaves it null, which
        /// LoadDataIntoUI shows as "nothing found".
        /// </summary>
        private void ExecuteSearch(DoWorkEventArgs e, object sender)
        {
            var arguments = (SearchArguments)e.Argument;
            // Single quotes are doubled before the values go inside the quoted CONTAINS literals
            // built below.
            string fromname = EscapeQueryLiteral(arguments.fromName);
            string fromemailaddress = EscapeQueryLiteral(arguments.fromEmailAddress);
            bool attachmentsOnly = arguments.searchAttachmentsOnly;

            if (string.IsNullOrEmpty(fromname))
            {
                return;
            }

            if (ConversationsPaneCollapsed())
            {
                log.Info("Collasped, nothing to do");
                return;
            }

            wds.InitializeLocalSearch();
            InitializeQueryHelper(wds.QueryHelper);

            List<string> localHits = new List<string>();
            List<ConversationInfoItem> localItems = new List<ConversationInfoItem>();

            
            StringBuilder sb = new StringBuilder();

            if (string.IsNullOrEmpty(fromemailaddress))
            {
                switch (currentSearchMode)
                {
                    case SearchMode.From:
                        sb.AppendFormat(" AND CONTAINS(\"System.Message.FromName\",'\"{0}\"')", fromname);
                        break;
                    case SearchMode.To:
                        sb.AppendFormat(" AND CONTAINS(\"System.Message.ToName\",'\"{0}\"')", fromname);
                        break;
                    default:
                        sb.AppendFormat(" AND (CONTAINS(\"System.Message.FromName\",'\"{0}\"') OR CONTAINS(\"System.Message.ToName\",'\"{0}\"'))", fromname);
                        break;
                }
            }
            else
            {
                switch (currentSearchMode)
                {
                    case SearchMode.From:
                        sb.AppendFormat(" AND (CONTAINS(\"System.Message.FromName\",'\"{0}\"') OR CONTAINS(\"System.Message.FromAddress\",'\"{1}\"'))"
                        , fromname, fromemailaddress);
                        break;
                    case SearchMode.To:
                        sb.AppendFormat(" AND (CONTAINS(\"System.Message.ToName\",'\"{0}\"') OR CONTAINS(\"System.Message.ToAddress\",'\"{1}\"'))"
                        , fromname, fromemailaddress);
                        break;
                    default:
                        sb.AppendFormat(" AND (CONTAINS(\"System.Message.FromName\",'\"{0}\"') OR CONTAINS(\"System.Message.FromAddress\",'\"{1}\"') OR CONTAINS(\"System.Message.ToName\",'\"{0}\"') OR CONTAINS(\"System.Message.ToAddress\",'\"{1}\"'))"
                        , fromname, fromemailaddress);
                        break;
                }
            }

            // Limits hits to items whose store starts with "mapi".
            sb.Append(" AND (CONTAINS(\"System.Message.Store\",'\"mapi*\"') OR CONTAINS(\"System.Search.Store\",'\"mapi*\"'))");

            // Attachment mode asks for attachment items; message mode asks for email kind.
            if (attachmentsOnly)
            {
                sb.AppendFormat(" AND \"System.IsAttachment\" = TRUE", fromname);
            }
            else
            {
                sb.Append(" AND CONTAINS(\"System.Kind\",'\"email\"')");
            }
            this.currentSearchQuery = sb.ToString();
            // Appends to the folder and kind restrictions that InitializeQueryHelper set a moment
            // earlier.
            wds.QueryHelper.QueryWhereRestrictions += sb.ToString();

            // With no keywords a single space is passed, so only the WHERE restrictions select the
            // rows.
            string sSQL = wds.QueryHelper.GenerateSQLFromUserQuery(string.IsNullOrEmpty(keywords) ? " " : keywords);
            showAllLink = false;

            using (OleDbConnection connection = new OleDbConnection(wds.QueryHelper.ConnectionString))
            {
                OleDbCommand command = new OleDbCommand(sSQL, connection);
                connection.Open();
                using (OleDbDataReader reader = command.ExecuteReader())
                {
                    var hasRows = reader.HasRows;
                    log.InfoFormat("Query: {0} - HasRows: {1}", sSQL, hasRows);

                    if (hasRows)
                    {
                        int i = 0;
                        var worker = sender as BackgroundWorker;
                        while (reader.Read())
                        {
                            try
                            {
                                #region Item

                                i++;

                                // Cancellation is checked once per row. A cancelled search ends
                                // with e.Cancel set and no result.
                                if (worker.CancellationPending)
                                {
                                    log.Info("worker_SearchAsync canceled");
                                    e.Cancel = true;
                                    return;
                                }

                                // The count covers both modes. Hitting itemsToShow ends the read
                                // and records that more results exist.
                                if (localHits.Count == itemsToShow)
                                {
                                    showAllLink = true;
                                    break;
                                }

                                //We want to treat attachments as a separate category
                                if (attachmentsOnly)
                                {
                                    ConversationInfoItem info = new ConversationInfoItem();
                                    info.IsAttachment = true;
                                    // A null or non-date value in column 0 makes these casts
                                    // throw; the catch below logs it and skips the row.
                                    info.ItemDate = (System.DateTime)reader.GetValue(0);
                                    info.EntryURL = reader.GetValue(1) as string;
                                    info.Subject = ScrubSubjectLine(reader.GetValue(3) as string);
                                    info.ConversationSummary = ToFromDatePlusPreviewLine(reader.GetValue(9) as string[],
                                                                                         reader.GetValue(5) as string[], 
                                                                                         (System.DateTime)reader.GetValue(0),
                                                                                         GetToolTipPreview(reader.GetValue(10) as string));
                                    info.FileType = reader.GetValue(12) as string;
                                    localItems.Add(info);
                                    // ConversationId is not set for attachments, so this adds null
                                    // and serves only as a count for the limit above.
                                    localHits.Add(info.ConversationId);
                                }
                                else
                                {
                                    //See if this is already in the queue                            
                                    Predicate<ConversationInfoItem> exists = null;
                                    string conversationID = reader.GetValue(2) as string;
                                    // Rows of a conversation already listed fold into its entry
                                    // instead of adding a new one.
                                    if (localHits.Contains(conversationID))
                                    {
                                        var foundItem = localItems.Find(exists = (ConversationInfoItem c) => { return c.ConversationId == conversationID; });
                                        if (foundItem != null)
                                        {
                                            // Summary sections are appended while the count is at
                                            // most maxSummaryMessages; later rows only raise the
                                            // count, which feeds the "Plus N more" text.
                                            if (foundItem.MessageCount <= maxSummaryMessages)
                                                foundItem.ConversationSummary += ToFromDatePlusPreviewLine(reader.GetValue(9) as string[],
                                                                                        reader.GetValue(5) as string[], 
                                                                             (System.DateTime)reader.GetValue(0),
                                                                             GetToolTipPreview(reader.GetValue(10) as string));

                                            // Each merged row with a bool value overwrites the
                                            // flag, so the last such row decides.
                                            var hasAttachmentValue = reader.GetValue(11);
                                            if (hasAttachmentValue is bool)
                                                foundItem.HasAttachment = (bool)hasAttachmentValue;
                                        }
                                        foundItem.MessageCount += 1;

                                    }
                                    else
                                    {
                                        ConversationInfoItem info = new ConversationInfoItem();
                                        info.ConversationId = conversationID;
                                        info.ItemDate = (System.DateTime)reader.GetValue(0);
                                        info.EntryURL = reader.GetValue(1) as string;
                                        info.Subject = ScrubSubjectLine(reader.GetValue(3) as string);
                                        info.ConversationSummary = ToFromDatePlusPreviewLine(reader.GetValue(9) as string[],
                                                                                 reader.GetValue(5) as string[],
                                                                                 (System.DateTime)reader.GetValue(0),
                                                                                     GetToolTipPreview(reader.GetValue(10) as string));
                                        info.MessageCount = 1;

                                        var hasAttachmentValue = reader.GetValue(11);
                                        if (hasAttachmentValue is bool)
                                            info.HasAttachment = (bool)hasAttachmentValue;

                                        localItems.Add(info);
                                        localHits.Add(info.ConversationId);
                                    }
                                }
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                // A failure in one row is logged and the loop moves on to the next
                                // row.
                                log.Error("Error processing search result - continuing", ex);
                            }

                        }
                    }
                }
            }
            e.Result = localItems;
        }
        /// <summary>
        /// Count limit used both when appending summaries and when computing the "Plus N more"
        /// line.
        /// </summary>
        private const int maxSummaryMessages = 10;
        /// <summary>
        /// Every summary preview goes through Utils.ScrubPreviewText with a limit of 90.
        /// </summary>
        private string GetToolTipPreview(string preview)
        {
            return Utils.ScrubPreviewText(preview, 90);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted literal: "O'Neil" becomes
        /// "O''Neil". Null and empty values are returned unchanged.
        /// </summary>
        private static string EscapeQueryLiteral(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return value.Replace("'", "''");
        }


        /// <summary>
        /// Builds one summary section: "TO: ..." cut to 120 characters plus "...", a new line with
        /// "FROM: ..." cut to 60, then the date. The preview follows on its own line, and the
        /// section ends with an extra blank line. When there are no recipients the section begins
        /// with the new line before FROM.
        /// </summary>
        private string ToFromDatePlusPreviewLine(string[] toList, string[] fromList, DateTime dateTime, string preview)
        {
            var toString = string.Empty;
            var fromString = string.Empty;
            if (toList != null && toList.Length > 0)
            {
                toString = string.Join(", ", toList);
                if (toString.Length > 120)
                    toString = toString.Substring(0, 120) + "...";
            }
            if (fromList != null && fromList.Length > 0)
            {
                fromString = string.Join(", ", fromList);
                if (fromString.Length > 60)
                    fromString = fromString.Substring(0, 60) + "...";
            }

            if (! string.IsNullOrEmpty(toString))
                toString = "TO: " + toString;

            if (! string.IsNullOrEmpty(fromString))
                toString += Environment.NewLine + "FROM: " + fromString;

            toString += " " + dateTime + Environment.NewLine;
            if (!string.IsNullOrEmpty(preview))
                toString += preview + Environment.NewLine;

            return toString + Environment.NewLine;
        }

        /// <summary>
        /// Runs on the UI thread through the captured context. A cancelled or failed search clears
        /// the list instead of drawing partial results.
        /// </summary>
        void worker_SeachAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Info("worker_SeachAsyncCompleted");

            if (e.Cancelled)
            {
                log.Info("Searching for conversations was canceled");
                ClearVisuals();
                return;
            }

            if (e.Error != null)
            {
                log.Error("Searching for conversations failed", e.Error);
                ClearVisuals();
                return;
            }

            var conversationItems = e.Result as List<ConversationInfoItem>;
            // Replaced before drawing, so the row indexes in the new link Tags match this list.
            this.conversationItems = conversationItems;
            LoadDataIntoUI(conversationItems);
        }
        /// <summary>
        /// Hides the progress label, adds an optional cached-mode warning and then draws the
        /// entries. An empty or null list draws one non-clickable message that depends on the
        /// keywords and the pane mode.
        /// </summary>
        private void LoadDataIntoUI(List<ConversationInfoItem> data)
        {
            log.Info("LoadDataIntoUI entered");

            labelFetching.Visible = false;
            labelFetching.Refresh();

            if (!CheckExchangeIsInCachedMode())
            {
                MakeConversationLink(Convert.ToString(0), "Warning: Results may not be complete because Exchange is not running in cached mode",
                    string.Empty, 0, string.Empty, 0, false, null, false);
            }

            if (data == null || data.Count == 0)
            {
                if (!string.IsNullOrEmpty(keywords))
                {
                    MakeConversationLink(Convert.ToString(0),
                        string.Format(Resources.EM_ConversationInfo_NothingFoundKeywords, keywords), 
                        string.Empty, 0, string.Empty, 0, false, Resources.MailsDisabled12x12, false);
                }
                else if (currentPaneMode == PaneMode.Attachments)
                {
                    MakeConversationLink(Convert.ToString(0), Resources.EM_ConversationInfo_NoAttachFound,
                        string.Empty, 0, string.Empty, 0, false, Resources.MailsDisabled12x12, false);
                }
                else
                {
                    MakeConversationLink(Convert.ToString(0), Resources.EM_ConversationInfo_NoConvFound,
                        string.Empty, 0, string.Empty, 0, false, Resources.MailsDisabled12x12, false);
                }
                xtraScrollableConversations.Visible = true;
                return;
            }
            else if (currentPaneMode == PaneMode.Attachments)
            {
                // Attachment rows pass -1 as the count and pick their icon from the file type.
                for (int i = 0; i < data.Count; i++)
                {
                    MakeConversationLink(Convert.ToString(i), data[i].Subject, Utils.TimeAgo(data[i].ItemDate, true), i, data[i].ConversationSummary, -1, true,
                        Utils.GetImageForExtension(data[i].FileType), false);
                }
            }
            else
            {
                for (int i = 0; i < data.Count; i++)
                {
                    // Icon choice: an attachment flag if any merged row had attachments, else a
                    // multi-mail icon when more than one message, else a single-mail icon.
                    MakeConversationLink(Convert.ToString(i), data[i].Subject, Utils.TimeAgo(data[i].ItemDate, true), i, data[i].ConversationSummary,
                        data[i].MessageCount, true, data[i].HasAttachment ? Resources.AttachmentFlag7x10 : (data[i].MessageCount > 1) ? Resources.Emails12x11 : Resources.MailIcon10x9, data[i].HasAttachment);
                }
            }
            // The trailing link takes row data.Count, just past the last entry. Keywords always
            // add the search link; without keywords the "see more" link appears only when the
            // result was cut short.
            if (!string.IsNullOrEmpty(keywords))
                MakeConversationLink(Convert.ToString(data.Count), Resources.EM_Reader_SeeMoreSearchLink,
                string.Empty, data.Count, string.Empty, 0, true, Resources.MagGlass10x10, false);
            else if (showAllLink)
                MakeConversationLink(Convert.ToString(data.Count), Resources.EM_Reader_SeeMoreLink,
                string.Empty, data.Count, string.Empty, 0, true, Resources.MagGlass10x10, false);

            xtraScrollableConversations.Visible = true;
            xtraScrollableConversations.Refresh();
            UpdateSearchTooltip();
        }

        #endregion

        #region Pane State

        /// <summary>
        /// Counts as collapsed when the list panel has no height or the control is hidden; both the
        /// UI thread and the worker check this.
        /// </summary>
        private bool ConversationsPaneCollapsed()
        {
            return panelControlMainBorder.Height < 1
                || !this.Visible ;
        }
        #endregion

        #region Link Handling

        private void OpenSearch()
        {
            string buildTheSearch = keywords;

            if (!string.IsNullOrEmpty(keywords))
                buildTheSearch += " ";

            switch (currentSearchMode)
            {
                case SearchMode.From:
                    buildTheSearch += "(FROMNAME:\""
                        + currentSelectedSender + "\""
                        + (string.IsNullOrEmpty(currentSelectedEmailAddress) ? ")" : " OR FROMADDRESS:\"" + currentSelectedEmailAddress + "\")");
                    break;
                case SearchMode.To:
                    buildTheSearch += "(TONAME:\""
                        + currentSelectedSender + "\""
                        + (string.IsNullOrEmpty(currentSelectedEmailAddress) ? ")" : " OR TOADDRESS:\"" + currentSelectedEmailAddress + "\")");
                    break;
                default:
                    if (string.IsNullOrEmpty(currentSelectedEmailAddress))
                        buildTheSearch += "(FROMNAME:\""
                        + currentSelectedSender + "\" OR TONAME:\"" + currentSelectedSender + "\")";
                    else
                        buildTheSearch += "(FROMNAME:\""
                        + currentSelectedSender + "\" OR FROMADDRESS:\"" + currentSelectedEmailAddress + "\" OR TONAME:\"" + currentSelectedSender + "\" OR TOADDRESS:\"" + currentSelectedEmailAddress + "\")";
                    break;
            }

            addin.SearchForm.ExecuteKeywordsQuery(buildTheSearch, true, false);
        }

        /// <summary>
        /// "See more" subjects open the search form. Any other selection indexes conversationItems:
        /// attachments are shown through Outlook's Display method, and messages open a ReaderForm
        /// built from the conversation id and EntryID.
        /// </summary>
        private void DoConversationReadOpenByLink(int selection, string subject)
        {
            object rtnItem = null;
            try
            {
                if (subject == Resources.EM_Reader_SeeMoreLink || subject == Resources.EM_Reader_SeeMoreSearchLink)
                {
                    OpenSearch();
                }
                else if (conversationItems.Count > 0)
                {
                    var item = conversationItems[selection];

                    if (!string.IsNullOrEmpty(item.EntryURL))
                    {
                        rtnItem = Domain.Search.SearchHandler.LoadLocalItemFromUrl(item.EntryURL);
                        if (rtnItem != null)
                        {
                            if (item.IsAttachment)
                            {
                                Utils.OLLateBoundMethodHelper(rtnItem, "Display", null);
                            }
                            else
                            {
                                Reader.ReaderForm rf = new Reader.ReaderForm();
                                var addInInstance = AddinExpress.MSO.ADXAddinModule.CurrentInstance;
                                var tags = Domain.Tags.GetTagsFromItem(rtnItem);
                                rf.BuildConversationById(item.ConversationId, Utils.OLLateBoundPropertyGetHelper(rtnItem, "EntryID") as string);
                                rf.Show();
                            }
                        }
                    }
                }
            }
            finally
            {
                // The Outlook item loaded from the URL is released whether or not opening it
                // succeeded.
                Utils.ReleaseCOMIfNotNull(rtnItem);
            }
        }

        #endregion

        #region Outlook Buttn Handling

        /// <summary>
        /// Keeps the button 14 pixels from the right edge but never left of 156. Example: width 171
        /// gives 157; width 160 gives 146, so 156 is used.
        /// </summary>
        private void SetExpandoButtonLeft()
        {
            int leftStop = 156;
            int rightStop = this.Width - (170 - leftStop);

            if (leftStop >= rightStop)
                dorsarenSimpleButtonExpando.Left = leftStop;
            else dorsarenSimpleButtonExpando.Left = rightStop;
        }

        /// <summary>
        /// Before Setup, or without the add-in, nothing is adjusted. After that, each resize
        /// updates the button position and the item counts and syncs the expand state with the
        /// splitter.
        /// </summary>
        private void ConversationInfo_Resize(object sender, EventArgs e)
        {
            if (addin == null)
                return;

            if (!isSetup)
                return;

            SetExpandoButtonLeft();
            ResetItemCounts();

            Info info = Parent.Parent.Parent.Parent as Info;
            // A splitter above its fully collapsed position means the section is open. If the
            // button was marked "off", it is switched on and a search runs, so dragging the
            // splitter open also refreshes the list.
            if (info.splitContainerControl.SplitterPosition <
                info.splitContainerControl.Height - info.splitContainerControl.Panel1.MinSize - info.splitContainerControl.SplitterBounds.Height)
            {
                if (Convert.ToString(dorsarenSimpleButtonExpando.Tag) == "off")
                {
                    dorsarenSimpleButtonExpando.Tag = "on";
                    dorsarenSimpleButtonExpando.Image = Resources.NewNavBarUpButton;
                    RunSearch();
                }
            }
            else
            {
                dorsarenSimpleButtonExpando.Tag = "off";
                dorsarenSimpleButtonExpando.Image = Resources.NewNavBarDownButton;
            }
        }

       /// <summary>
        /// Clears all the visual indications of any link or progress indicators..
        /// </summary>
        private void ClearVisuals()
        {
            labelSleeping.Visible = false;
            labelFetching.Visible = false;
            dorsarenSimpleButtonSearch.Enabled = false;
            dorsarenSimpleButtonAttachments.SuperTip = dorsarenSimpleButtonConversations.SuperTip = null;
            xtraScrollableConversations.Visible = false;
            ClearConversationsLinks();

            xtraScrollableConversations.Refresh();
        }


        /// <summary>
        /// Walks the controls from last to first while disposing, removing each one's tooltip
        /// registration and link_Click handler first.
        /// </summary>
        private void ClearConversationsLinks()
        {
            xtraScrollableConversations.SuspendLayout();
           
            for (int i = xtraScrollableConversations.Controls.Count - 1; i >= 0; i--)
            {
                var c = xtraScrollableConversations.Controls[i];
                this.toolTipController.RemoveClientControl(c);
                c.Click -= new EventHandler(link_Click);
                c.Dispose();
            }
            
            xtraScrollableConversations.Controls.Clear();
            xtraScrollableConversations.ResumeLayout(true);
        }

        /// <summary>
        /// A Tag other than "off", including the initial null, counts as expanded. Collapsing saves
        /// the splitter position, moves it to the lowest point Panel1.MinSize allows, and clears
        /// the list.
        /// </summary>
        private void dorsarenSimpleButtonExpando_Click(object sender, EventArgs e)
        {
            Info info = Parent.Parent.Parent.Parent as Info;
            if (Convert.ToString(dorsarenSimpleButtonExpando.Tag) != "off")
            {                
                dorsarenSimpleButtonExpando.Tag = "off";
                originalHeight = info.splitContainerControl.SplitterPosition;
                info.splitContainerControl.SplitterPosition = info.splitContainerControl.Height - info.splitContainerControl.Panel1.MinSize;
                dorsarenSimpleButtonExpando.Image = Resources.NewNavBarDownButton;
                ClearVisuals();
            }

            else
            {
                dorsarenSimpleButtonExpando.Tag = "on";
                // Saved positions under 25, or within 20 pixels of fully collapsed, fall back to
                // 112.
                if (originalHeight < 25)
                    originalHeight = 112; //default height
                else if (originalHeight > info.splitContainerControl.Height - info.splitContainerControl.Panel1.MinSize - 20)
                    originalHeight = 112; //default height
                info.splitContainerControl.SplitterPosition = originalHeight;
                dorsarenSimpleButtonExpando.Image = Resources.NewNavBarUpButton;
                // The counts are recomputed for the new height before the immediate search uses
                // them.
                ResetItemCounts();
               //do the run
                timer_Tick(null, null);
            }            
        }

        /// <summary>
        /// The active tab gets the default border and a Tag of true; the other tab is ultra-flat
        /// with a Tag of false.
        /// </summary>
        private void UpdateButtonStates()
        {
            switch (currentPaneMode)
            {
                case PaneMode.Messages:
                    dorsarenSimpleButtonAttachments.ButtonStyle = BorderStyles.UltraFlat;
                    dorsarenSimpleButtonConversations.ButtonStyle = BorderStyles.Default;
                    dorsarenSimpleButtonConversations.Tag = true;
                    dorsarenSimpleButtonAttachments.Tag = false;
                    break;
                case PaneMode.Attachments:
                    dorsarenSimpleButtonConversations.ButtonStyle = BorderStyles.UltraFlat;
                    dorsarenSimpleButtonAttachments.ButtonStyle = BorderStyles.Default;
                    dorsarenSimpleButtonConversations.Tag = false;
                    dorsarenSimpleButtonAttachments.Tag = true;
                    break;
            }
        }
        /// <summary>
        /// Switching tabs searches at once with the new mode, without the countdown.
        /// </summary>
        private void dorsarenSimpleButtonConversations_Click(object sender, EventArgs e)
        {
            currentPaneMode = PaneMode.Messages;
            UpdateButtonStates();
            timer_Tick(null, null);
        }

        private void dorsarenSimpleButtonAttachments_Click(object sender, EventArgs e)
        {
            currentPaneMode = PaneMode.Attachments;
            UpdateButtonStates();
            timer_Tick(null, null);
        }
        #endregion
        #region Conversation Search Mode
        /// <summary>
        /// Ignored until Setup finishes; afterwards any change recomputes the mode and searches
        /// immediately.
        /// </summary>
        private void  checkEditFrom_CheckedChanged(object sender, EventArgs e)
        {
            if (!isSetup)
                return;

            UpdateSearchMode();
            timer_Tick(null, null);
        }

        private void checkEditTo_CheckedChanged(object sender, EventArgs e)
        {
            if (!isSetup)
                return;
            
            UpdateSearchMode();
            timer_Tick(null, null);
        }

        /// <summary>
        /// Unchecking From while To is off forces To on, so at least one direction stays selected.
        /// Example: From on, To off, uncheck From gives To mode.
        /// </summary>
        private void checkEditFrom_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (!(bool)e.NewValue && !checkEditTo.Checked)
                checkEditTo.EditValue = true;
        }

        /// <summary>
        /// Mirror of the From rule: unchecking To while From is off forces From on.
        /// </summary>
        private void checkEditTo_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (!(bool)e.NewValue && !checkEditFrom.Checked)
                checkEditFrom.EditValue = true;
        }

        /// <summary>
        /// Becoming visible after Setup searches at once, because searches requested while hidden
        /// were skipped.
        /// </summary>
        private void ConversationInfo_VisibleChanged(object sender, EventArgs e)
        {
            if (!isSetup)
                return;

            if (this.Visible)
            {
                timer_Tick(null, null);
            }
        }
        #endregion

        /// <summary>
        /// Opens the full search for the current person, mode and keywords.
        /// </summary>
        private void dorsarenSimpleButtonSearch_Click(object sender, EventArgs e)
        {
            this.OpenSearch();
        }

    }
}
