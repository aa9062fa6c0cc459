/*
 * Drives a small activity pane in an Outlook explorer info pane for the person named by the
 * current selection. It shows one of three views: a from/to/cc message-count bar chart, that
 * person's TeamFeed status, or a tag cloud for a group they share. ReloadInfoIfNeeded stores the
 * person and restarts a five-second countdown. timer_Elapsed then picks the view, after
 * IsADorsarenMember has refilled lastGroupsList, which the status and tag-cloud paths read. Chart
 * data arrives through a CommunicationStats callback, and tag-cloud data through a
 * BackgroundWorker whose completion runs on the UI thread. currentView None means collapsed; the
 * parent Info form's splitter position drives expand and collapse, and the control's Tag keeps the
 * view to restore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Outlook = Microsoft.Office.Interop.Outlook;
using AddinExpress.MSO;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using log4net;
using log4net.Appender;
using log4net.Layout;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.Info;
using Dorsaren.Domain.Invite;
using Dorsaren.Domain.Status;
using Dorsaren.Model.Config.Groups;
using Dorsaren.Properties;
using Dorsaren.Domain;

namespace Dorsaren.Forms.Info {
	public partial class InviteOrTagCloudInfo : UserControl {
		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Starts as Chart, so the constructor's UpdateButtonStates shows Stats as the active
		/// button; None is set only while the pane is collapsed.
		/// </summary>
		private CurrentView currentView = CurrentView.Chart;
		private AddinModule addin;

		/// <summary>
		/// Identity of the person last taken from a selection; every view, search and invite reads
		/// these two fields, and UnknownUser resets them so the next name always reloads.
		/// </summary>
		private EmailAddress lastUsedFromEmailAddress = EmailAddress.EMPTY;
		private string lastUsedFromName = string.Empty;
		
		/// <summary>
		/// Null until InitGroupModel runs while signed in; IsADorsarenMember scans its
		/// GroupMembers.
		/// </summary>
		private GroupMembersModel groupsModel;

		/// <summary>
		/// runNow stops, closes and clears this when it is set; it is not the five-second countdown
		/// timer.
		/// </summary>
		private System.Timers.Timer timer;

		/// <summary>
		/// Groups in which the current person is a joined member, rebuilt by IsADorsarenMember and
		/// read by GetTeamFeedStatus, ShowTagCloud and the tag-cloud worker.
		/// </summary>
		private List<Group> lastGroupsList;
		/// <summary>
		/// Written on the worker thread in worker_FetchTagCloudDataAsync and read on the UI thread
		/// for the cloud header and the 'No tags found' text.
		/// </summary>
		private string lastGroupName = string.Empty;
		/// <summary>
		/// Splitter position saved by the expander button on collapse; a value below 50 is replaced
		/// by 105 when expanding.
		/// </summary>
		private int originalHeight;
		/// <summary>
		/// Set by Setup; Resize does nothing before it, so layout during construction and before
		/// Load cannot reach the parent Info form.
		/// </summary>
		private bool isSetup;
		/// <summary>
		/// Splitter position at or below which the pane counts as collapsed; it matches the
		/// 22-pixel header strip.
		/// </summary>
		private int collapsedHeight = 22;

		/// <summary>
		/// Debounce timer created once by GetPreparedTimer.
		/// </summary>
		private Timer runCountdownTimer;
		/// <summary>
		/// Most recent tag-cloud worker; GetWorker replaces it on every fetch.
		/// </summary>
		private BackgroundWorker localMemento;
		/// <summary>
		/// Shared by the chart and tag-cloud paths, so starting a tag-cloud fetch can cancel a
		/// pending stats request.
		/// </summary>
		private CommunicationStats communicationStats;
		private GroupStatus groupStatus;
		/// <summary>
		/// Explorer window handle found in Setup and reused in Disposed to unsubscribe from that
		/// same explorer's selection event.
		/// </summary>
		private IntPtr explorerId;

		//ctor
		public InviteOrTagCloudInfo() {
			// ColorScheme colors are applied after InitializeComponent so they replace the
			// designer values.
			InitializeComponent();

			// Hook up generic control events.
			this.Load += new EventHandler(InviteOrTagCloudInfo_Load);
			this.Disposed += new EventHandler(InviteOrTagCloudInfo_Disposed);

			ColorScheme.ApplyColorToGradientPanel(panelActivityHeader, false);
			panelInvite.Appearance.BackColor = ColorScheme.GetBackColor();
			panelInvite.ForeColor = ColorScheme.GetForeColor(false);
			labelGroupUsername.ForeColor = panelInvite.ForeColor;
			labelTagCloudHeader.ForeColor = panelInvite.ForeColor;
			dorsarenSimpleButtonStats.ForeColor = ColorScheme.GetForeColor(true);
			dorsarenSimpleButtonStatus.ForeColor = dorsarenSimpleButtonStats.ForeColor;
			dorsarenSimpleButtonCloud.ForeColor = dorsarenSimpleButtonStats.ForeColor;
			linkLabelCC.LinkColor = dorsarenSimpleButtonStats.ForeColor;
			linkLabelFrom.LinkColor = dorsarenSimpleButtonStats.ForeColor;
			linkLabelTo.LinkColor = dorsarenSimpleButtonStats.ForeColor;

			// Paints the button states for the initial Chart view.
			UpdateButtonStates();
		}

		/// <summary>
		/// Lazily creates the single CommunicationStats instance, which is then kept for the
		/// control's lifetime.
		/// </summary>
		private CommunicationStats GetCommunicationStatsObj() {
			if(communicationStats == null) {
				communicationStats = new CommunicationStats();
			}

			return communicationStats;
		}

		/// <summary>
		/// Always hands back a fresh worker, first asking a busy previous one to cancel. Each fetch
		/// attaches DoWork and RunWorkerCompleted to a new worker, so handlers never pile up on one
		/// object.
		/// </summary>
		private BackgroundWorker GetWorker() {
			if(localMemento == null) {
				localMemento = this.GetNewWorker();

				return localMemento;
			}

			if(localMemento.IsBusy) {
				localMemento.CancelAsync();
			}

			localMemento = this.GetNewWorker();

			return localMemento;
		}

		private BackgroundWorker GetNewWorker() {
			// BackgroundWorker raises RunWorkerCompleted on the synchronization context that is
			// current when RunWorkerAsync is called. Installing a WinForms context on this thread
			// therefore lets the completion handler touch controls.
			var syncContext = new WindowsFormsSynchronizationContext();
			System.Threading.SynchronizationContext.SetSynchronizationContext(syncContext);

			return new BackgroundWorker { WorkerSupportsCancellation = true };
		}

		/// <summary>
		/// Called before charting so that a running tag-cloud fetch is asked to stop.
		/// </summary>
		private void CancelWorkerIfNeeded() {
			if(localMemento != null && localMemento.IsBusy) {
				localMemento.CancelAsync();
			}
		}

		/// <summary>
		/// The timer and its single Tick handler are created only once. On reuse the timer is
		/// stopped, so the next Start counts the full 5000 ms again. Each selection change pushes
		/// the refresh back, and only a selection held for five seconds is processed.
		/// </summary>
		private Timer GetPreparedTimer() {
			if(runCountdownTimer == null) {
				runCountdownTimer = new Timer { Interval = 5000 };
				runCountdownTimer.Tick += new EventHandler(timer_Elapsed);
			}
			else {
				runCountdownTimer.Stop();
			}

			return runCountdownTimer;
		}

		private void StopCountdownTimer() {
			if(runCountdownTimer != null) {
				runCountdownTimer.Stop();
			}
		}

		/// <summary>
		/// Hands this control to the add-in's InviteOrTagCloudInfo property, then runs Setup, which
		/// needs the hosting form from FindForm.
		/// </summary>
		private void InviteOrTagCloudInfo_Load(object sender, EventArgs e) {
			addin = AddinModule.CurrentInstance as AddinModule; //reference to the add-in instance;

			if(addin != null) {
				addin.InviteOrTagCloudInfo = this;
			}

			this.Setup();
		}

		/// <summary>
		/// Subscribes to the selection changes of the explorer hosting the info pane (undone in
		/// Disposed), as ConversationInfo.Setup does.
		/// </summary>
		private void Setup() {
			if(addin == null) {
				return;
			}

			ADXExplorerInfoForm form = this.FindForm() as ADXExplorerInfoForm;
			if(form != null) {
				explorerId = addin.GetOutlookWindowHandle(form.ExplorerObj);
				addin.OutlookEventsHandler.GetExplorerInstanceData(explorerId).SelectionChangeEvent += OutlookEventsHandler_OutlookExplorerSelectionChangeEvent;
			}

			isSetup = true;
		}

		/// <summary>
		/// Undoes the subscription made in Setup, using the explorerId stored there.
		/// </summary>
		private void InviteOrTagCloudInfo_Disposed(object sender, System.EventArgs e) {
			if(addin != null) {
				addin.OutlookEventsHandler.GetExplorerInstanceData(explorerId).SelectionChangeEvent -= OutlookEventsHandler_OutlookExplorerSelectionChangeEvent;
			}
		}

		/// <summary>
		/// Only logs whether the form's explorer is Outlook's active explorer. The active explorer
		/// is a COM reference obtained here, so it is released in finally even if Equals throws.
		/// </summary>
		private void InviteOrTagCloudInfo_SelectionChange() {
			log.Info("InviteOrTagCloudInfo_SelectionChange");

			ADXExplorerInfoForm form = FindForm() as ADXExplorerInfoForm;

			if(form != null) {
				Outlook.Explorer myExplorer = form.ExplorerObj as Outlook.Explorer;
				AddinModule addinModule = AddinModule.CurrentInstance as AddinModule; //reference to the add-in instance;
				Outlook.Explorer outlookAppExplorer = addinModule.OutlookApp.ActiveExplorer();

				try {
					// If the reference being held by the form isn't the same as the active explorer, then the info pane
					// is in a bad state.
					if(!myExplorer.Equals(outlookAppExplorer)) {
						log.Info("MyExplorer is not the ActiveExplorer");
					}
				}
				finally {
					Utils.ReleaseCOMIfNotNull(outlookAppExplorer);
				}
			}
		}

		/// <summary>
		/// Public entry that rebuilds groupsModel from the add-in's current web-service state.
		/// </summary>
		public void RefreshModel()
		{
			this.InitGroupModel();
		}

		/// <summary>
		/// A new GroupMembersModel is created only when web services exist and are signed in, and
		/// its loading is started without waiting. Otherwise the model is set to null, which makes
		/// IsADorsarenMember call this again on its next use. Requires addin to be non-null.
		/// </summary>
		private void InitGroupModel() {
			if(addin.WebServices != null) {
				if(addin.WebServices.SignedIn) {
					log.Info("Loading groups - " + DateTime.Now);
					
					this.groupsModel = new GroupMembersModel(this
						, addin.WebServices
						, addin.MasterConfiguration
						, addin.ServerConnection);

					this.groupsModel.LoadIfNeededAsync();

					log.Info("Done Loading groups - " + DateTime.Now);
				}
				else {
					this.groupsModel = null;
				}
			}
			else {
				this.groupsModel = null;
			}
		}

		/// <summary>
		/// Hides every view and forgets the person; clearing lastUsedFromName is what lets
		/// ReloadInfoIfNeeded treat the next selection as new.
		/// </summary>
		private void UnknownUser() {
			linkInvite.Text = "";
			xtraScrollableControlChart.Visible = false;
			panelGroup.Visible = false;
			flowLayoutCloud.Visible = false;
			labelSleeping.Visible = false;
			statusInfo.Visible = false;
			lastUsedFromEmailAddress = EmailAddress.EMPTY;
			lastUsedFromName = string.Empty;
		}

		/// <summary>
		/// Events without arguments are ignored; otherwise the selection's name and address are
		/// forwarded.
		/// </summary>
		private void OutlookEventsHandler_OutlookExplorerSelectionChangeEvent(object sender, OutlookExplorerSelectionChangeEventArgs e) {
			if(e != null) {
				ReloadInfoIfNeeded(e.Name, e.EmailAddress);
			}
		}

		/// <summary>
		/// Filters a selection before scheduling work. Nothing changes while the add-in's
		/// InfoPanePinToggle is true. A hidden control or a nameless selection clears the pane, and
		/// a repeat of the same display name does nothing, since only the name is compared.
		/// Otherwise the views are hidden, 'Sleeping' is shown and the countdown restarts.
		/// </summary>
		public void ReloadInfoIfNeeded(string name, EmailAddress emailAddress) {
			log.Info("ReloadInfoIfNeeded");

			if(addin != null) {
				if(addin.InfoPanePinToggle == true) {
					return;
				}
			}

			if(!this.Visible) {
				UnknownUser();
				return;
			}

			if(string.IsNullOrEmpty(name) && emailAddress.IsEmpty) {
				UnknownUser();
				return;
			}

			if(string.IsNullOrEmpty(name)) {
				UnknownUser();
				return;
			}

			if(lastUsedFromName == name) {
				log.Info("Same user, no change");
				return;
			}

			lastUsedFromEmailAddress = emailAddress;
			lastUsedFromName = name;

			// The person is already stored, so runNow shows them when the pane is expanded again.
			if(currentView == CurrentView.None) {
				log.Info("Collasped, nothing to do");
				return;
			}

			this.HideVisuals();
			Timer t = GetPreparedTimer();
			t.Start();
			labelSleeping.Visible = true;
		}
		
		/// <summary>
		/// Clears every view; the invite strip itself stays, but its link text is emptied.
		/// </summary>
		private void HideVisuals() {
			this.panelGroup.Visible = false;
			this.xtraScrollableControlChart.Visible = false;
			this.linkInvite.Text = "";
			this.flowLayoutCloud.Visible = false;
			this.labelChartDisabled.Visible = false;
			this.statusInfo.Visible = false;
			this.labelSleeping.Visible = false;
		}

		/// <summary>
		/// Runs on the countdown tick or directly from runNow. IsADorsarenMember must run first
		/// because it refills lastGroupsList. Non-members are forced back to the chart, with the
		/// invite link added. A TeamFeedStatus view that finds no status falls back to the tag
		/// cloud.
		/// </summary>
		private void timer_Elapsed(object sender, EventArgs e) {
			StopCountdownTimer();
			Boolean userIsAMember = IsADorsarenMember(lastUsedFromEmailAddress);

			if(!userIsAMember && currentView != CurrentView.Chart) {
				currentView = CurrentView.Chart;
				UpdateButtonStates();
			}

			StatusMessage m = null;
			if(currentView == CurrentView.TeamFeedStatus) {
				m = this.GetTeamFeedStatus();
				if(m == null) {
					currentView = CurrentView.TeamFeedTagCloud;
					UpdateButtonStates();	
				}
			}

			switch(currentView) {
				case CurrentView.Chart:
					if(userIsAMember == false) {
						ShowInvite();
					}

					UpdateChart();
					break;

				case CurrentView.TeamFeedStatus:
					ShowTeamFeedStatus(m);
					break;

				case CurrentView.TeamFeedTagCloud:
					ShowTagCloud(lastUsedFromEmailAddress.SmtpAddress);
					break;
			}
		}

		/// <summary>
		/// Returns null when there is no SMTP address or no shared group; GroupStatus is created on
		/// first use and then reused.
		/// </summary>
		private StatusMessage GetTeamFeedStatus(){
			if(string.IsNullOrEmpty(lastUsedFromEmailAddress.SmtpAddress)) {
				return null;
			}

			if(groupStatus == null) {
				groupStatus = new GroupStatus();
			}

			if(lastGroupsList.Count == 0) {
				return null;
			}

			return this.groupStatus.GetStatusForEmailAddress(lastUsedFromEmailAddress.SmtpAddress, lastGroupsList);
		}

		/// <summary>
		/// Writes three parts into the rich text box: 'NAME says... ', the message text, and a 'Via
		/// source, group, time ago' line. That last line is selected from its start offset and
		/// recoloured gray. The selection is then collapsed to the start so no text stays
		/// highlighted.
		/// </summary>
		private void ShowTeamFeedStatus(StatusMessage sm) {
			this.HideVisuals();

			if(sm != null) {
				// Panes narrower than 200 and shorter than 130 pixels get the 10-pixel font; all
				// others get 11 pixels.
				if((statusInfo.Width < 200 && statusInfo.Height < 130) || (statusInfo.Height < 130 && statusInfo.Width < 200)) {
					statusInfo.rtbStatus.Font = new Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
				}
				else {
					statusInfo.rtbStatus.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
				}

				statusInfo.rtbStatus.Text = "";
				statusInfo.rtbStatus.ForeColor = Color.FromArgb(64, 64, 64);
				statusInfo.rtbStatus.AppendText(sm.Screen_Name + " says... ");
				statusInfo.rtbStatus.AppendText(Environment.NewLine);
				statusInfo.rtbStatus.AppendText(sm.Text);
				statusInfo.rtbStatus.AppendText(Environment.NewLine);
				// Offset just past the message text, where the gray information line begins.
				int informationStartPoint = statusInfo.rtbStatus.TextLength;
				statusInfo.rtbStatus.AppendText("Via " + sm.Source + ", " + sm.GroupName + ", " + Utils.TimeAgo(sm.Created_At, true));
				statusInfo.rtbStatus.Select(informationStartPoint, statusInfo.rtbStatus.TextLength - informationStartPoint);
				statusInfo.rtbStatus.SelectionColor = Color.Gray;
				statusInfo.StatusMessage = sm;
				statusInfo.rtbStatus.Select(0, 0);
			}
			else {
				statusInfo.rtbStatus.Text = "Could not fetch any TeamFeed status";
				statusInfo.StatusMessage = null;
			}

			statusInfo.Visible = true;
		}
		
		/// <summary>
		/// Rebuilds lastGroupsList with every group in which a joined member's address matches the
		/// target's SMTP address, ignoring case. Returns true if at least one such group exists.
		/// When the model is null, this only starts loading it and returns false, and
		/// lastGroupsList keeps its previous contents.
		/// </summary>
		private bool IsADorsarenMember(EmailAddress target) {
			Boolean IsADorsarenMember = false;

			if(target.IsEmpty) {
				return false;
			}

			if(this.groupsModel == null) {
				InitGroupModel();
			}
			else {
				this.lastGroupsList = new List<Group>();

				foreach(GroupMemberBound m in this.groupsModel.GroupMembers) {
					if(m.UserName.Address.Equals(target.SmtpAddress, StringComparison.InvariantCultureIgnoreCase)) {
						if(m.Joined) {
							lastGroupsList.Add(m.Group);
							IsADorsarenMember = true;
						}
					}
				}

				return IsADorsarenMember;
			}

			return false;
		}

		/// <summary>
		/// The invite strip is shown unless the pane is collapsed.
		/// </summary>
		private void ShowInvite() {
			if(currentView == CurrentView.None) {
				linkInvite.Text = String.Empty;
				return;
			}

			this.panelInvite.Visible = true;

			if(! string.IsNullOrEmpty(lastUsedFromName)) {
				// Uses the first word of the display name, so "Ann Lee" gives "Invite Ann to use
				// Dorsaren?".
				linkInvite.Text = "Invite " + lastUsedFromName.Split(' ')[0] + " to use Dorsaren?";
			}
			else {
				linkInvite.Text = String.Empty;
			}
		}

		/// <summary>
		/// The active view's button gets the Default style and Tag true; the other two get
		/// UltraFlat and Tag false. None sets all three to UltraFlat and false but leaves their
		/// Enabled state unchanged.
		/// </summary>
		private void UpdateButtonStates() {
			switch(currentView) {
				case CurrentView.None:
					dorsarenSimpleButtonStatus.ButtonStyle = BorderStyles.UltraFlat;
					dorsarenSimpleButtonCloud.ButtonStyle = BorderStyles.UltraFlat;
					dorsarenSimpleButtonStats.ButtonStyle = BorderStyles.UltraFlat;
					dorsarenSimpleButtonStatus.Tag = false;
					dorsarenSimpleButtonCloud.Tag = false;
					dorsarenSimpleButtonStats.Tag = false;
					break;

				case CurrentView.Chart:
					dorsarenSimpleButtonStatus.ButtonStyle = BorderStyles.UltraFlat;
					dorsarenSimpleButtonCloud.ButtonStyle = BorderStyles.UltraFlat;
					dorsarenSimpleButtonStats.ButtonStyle = BorderStyles.Default;
					dorsarenSimpleButtonStatus.Tag = false;
					dorsarenSimpleButtonCloud.Tag = false;
					dorsarenSimpleButtonStats.Tag = true;
					dorsarenSimpleButtonStats.Enabled = true;
					dorsarenSimpleButtonStatus.Enabled = true;
					dorsarenSimpleButtonCloud.Enabled = true;
					break;

				case CurrentView.TeamFeedStatus:
					dorsarenSimpleButtonStats.ButtonStyle = BorderStyles.UltraFlat;
					dorsarenSimpleButtonCloud.ButtonStyle = BorderStyles.UltraFlat;
					dorsarenSimpleButtonStatus.ButtonStyle = BorderStyles.Default;
					dorsarenSimpleButtonStats.Tag = false;
					dorsarenSimpleButtonCloud.Tag = false;
					dorsarenSimpleButtonStatus.Tag = true;
					dorsarenSimpleButtonStats.Enabled = true;
					dorsarenSimpleButtonStatus.Enabled = true;
					dorsarenSimpleButtonCloud.Enabled = true;
					break;

				case CurrentView.TeamFeedTagCloud:
					dorsarenSimpleButtonStats.ButtonStyle = BorderStyles.UltraFlat;
					dorsarenSimpleButtonStatus.ButtonStyle = BorderStyles.UltraFlat;
					dorsarenSimpleButtonCloud.ButtonStyle = BorderStyles.Default;
					dorsarenSimpleButtonStats.Tag = false;
					dorsarenSimpleButtonStatus.Tag = false;
					dorsarenSimpleButtonCloud.Tag = true;
					dorsarenSimpleButtonStatus.Enabled = true;
					dorsarenSimpleButtonStats.Enabled = true;
					dorsarenSimpleButtonCloud.Enabled = true;
					break;
			}
		}

		/// <summary>
		/// Resets the panel for charting: totals and bars when the chart is enabled, the 'chart is
		/// disabled' label otherwise. Without the group panel, the scrollable area fills the space
		/// from below the header to the invite strip. For example, a header at -1 with height 22
		/// and an invite strip at 90 give top 21 and height 69. With the group panel showing, it
		/// starts below that panel and runs to the group control's bottom.
		/// </summary>
		private void ShowStatsPanel(Boolean chartEnabled) {
			statusInfo.Visible = false;
			flowLayoutCloud.Visible = false;
			xtraScrollableControlChart.Visible = false;
			statusInfo.Visible = false;

			UpdateButtonStates();

			labelTotals.Visible = chartEnabled;
			labelChartDisabled.Visible = !chartEnabled;
			panelChartPlaceholder.Visible = chartEnabled;

			if(!panelGroup.Visible) {
				xtraScrollableControlChart.Top = panelActivityHeader.Top + panelActivityHeader.Height;
				xtraScrollableControlChart.Height = panelInvite.Top - xtraScrollableControlChart.Top;
				xtraScrollableControlChart.Width = panelActivityHeader.Width;
			}
			else {
				xtraScrollableControlChart.Top = panelGroup.Top + panelGroup.Height;
				xtraScrollableControlChart.Height = groupControlCloud.Height - xtraScrollableControlChart.Top;
				xtraScrollableControlChart.Width = comboBoxGroups.Width + comboBoxGroups.Left;
			}

			// 66 pixels covers the band plus the three bar rows, 25 only the disabled label; a
			// shorter area scrolls.
			if (chartEnabled) {
				xtraScrollableControlChart.AutoScrollMinSize = new Size(0, 66);
			}
			else {
				xtraScrollableControlChart.AutoScrollMinSize = new Size(0, 25);
			}

			xtraScrollableControlChart.Visible = true;
		}

		private void GetAndShowTagCloudInfo() {
			GetAndShowTagCloudInfo(null);
		}

		/// <summary>
		/// Starts a tag-cloud fetch for the given group, or for the first shared group when it is
		/// null. First, any pending stats request is cancelled and the cloud is emptied. A progress
		/// header stays until worker_FetchTagCloudDataCompleted replaces it.
		/// </summary>
		private void GetAndShowTagCloudInfo(Group group) {
			CommunicationStats c = GetCommunicationStatsObj();
			c.CancelLastRequestIfNeeded();
			flowLayoutCloud.Controls.Clear();

			labelTagCloudHeader.Text = "Building tag cloud...";
			labelTagCloudHeader.Visible = true;

			BackgroundWorker worker = this.GetWorker();
			worker.DoWork += new DoWorkEventHandler(this.worker_FetchTagCloudDataAsync);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_FetchTagCloudDataCompleted);
			worker.RunWorkerAsync(group);
		}

		/// <summary>
		/// Runs on a worker thread and asks the web service for the cloud of this group and person.
		/// Each Term element becomes a tag: its first child is read as the count, or 1 when that is
		/// not an integer, and its second child as the name. An empty reply leaves Result null,
		/// which the completion handler reports as no tags.
		/// </summary>
		private void worker_FetchTagCloudDataAsync(object sender, DoWorkEventArgs e) {
			List<TagCloudTag> tags = null;

			Group lastGroup = (Group)e.Argument;
			Group groupToShowFrom = null;

			if(lastGroup != null) {
				groupToShowFrom = lastGroup;
			}
			else {
				groupToShowFrom = lastGroupsList[0];
			}

			lastGroupName = groupToShowFrom.Name;

			WebServiceProxy wingman = new WebServiceProxy(addin.ServerConnection);
			string ret = wingman.LoadInfoTagCloud(groupToShowFrom, lastUsedFromEmailAddress.SmtpAddress);

			if(ret != "") {
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, the parser does not fetch external DTDs or entities that the
				// reply names.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(ret);

				XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
				// Term elements sit in a default namespace, so XPath needs a prefix bound to it;
				// the name 'default' is only that prefix.
				nsmgr.AddNamespace("default", "http://www.zaltefen.net/dorsaren");

				XmlNodeList nodeList = xmlDoc.SelectNodes("//default:Term", nsmgr);
				BackgroundWorker bw = sender as BackgroundWorker;
				tags = new List<TagCloudTag>();

				foreach(XmlNode node in nodeList) {
					// Checked per node so that a superseded fetch stops early and completes as
					// cancelled.
					if(bw.CancellationPending) {
						e.Cancel = true;
						return;
					}

					int countSize;

					if(!Int32.TryParse(node.ChildNodes[0].InnerText, out countSize)) {
						countSize = 1;
					}

					string tagName = node.ChildNodes[1].InnerText;
					tags.Add(new TagCloudTag(tagName, countSize));
				}
			}

			e.Result = tags;
		}

		/// <summary>
		/// Runs on the UI thread (see GetNewWorker); cancelled and failed runs only set the header
		/// text.
		/// </summary>
		private void worker_FetchTagCloudDataCompleted(object sender, RunWorkerCompletedEventArgs e) {
			if(e.Cancelled) {
				labelTagCloudHeader.Text = "Action cancelled";
				labelTagCloudHeader.Visible = true;
				return;
			}

			// Reading e.Result on a failed run rethrows the error, so this also returns before it.
			if(e.Error != null) {
				log.Error("Could not fetch tag cloud", e.Error);
				labelTagCloudHeader.Text = "Could not fetch tag cloud";
				labelTagCloudHeader.Visible = true;
				return;
			}

			List<TagCloudTag> tags = e.Result as List<TagCloudTag>;

			if(tags != null && tags.Count > 0) {
				this.LoadTagCloudDataIntoUI(tags);
			}
			else {
				// Uses the first word of the display name; for example, 'A B' in group G gives 'No
				// tags found for A in G'.
				labelTagCloudHeader.Text = "No tags found for " + lastUsedFromName.Split(' ')[0] + " in " + this.lastGroupName;
				labelTagCloudHeader.Visible = true;
			}
		}

		/// <summary>
		/// The cloud is rebuilt while hidden, so the panel does not repaint for every link added.
		/// </summary>
		private void LoadTagCloudDataIntoUI(List<TagCloudTag> tagCloudTags) {
			flowLayoutCloud.Visible = false;
			flowLayoutCloud.Controls.Clear();

			flowLayoutCloud.Controls.Add(this.CreateHeaderLink());

			// After the loop, smallest holds the largest tag size (never below 1) and biggest the
			// smallest size. scale is their difference; for example, sizes 1, 5 and 20 give 20, 1
			// and 19.
			int smallest = 1;
			int biggest = int.MaxValue;
			foreach(TagCloudTag tag in tagCloudTags) {
				if(smallest < tag.Size) {
					smallest = tag.Size;
				}

				if(tag.Size < biggest) {
					biggest = tag.Size;
				}
			}

			LinkLabel l;
			int scale = smallest - biggest;

			foreach(TagCloudTag tag in tagCloudTags) {
				l = GetNewTagCloudTagLink(tag, scale);
				// Only tag links get link_Click; the header link added above has no click handler.
				l.Click += new EventHandler(link_Click);
				flowLayoutCloud.Controls.Add(l);
			}

			// Changing the height and back raises a resize, so the panel lays out the new links
			// and its scroll bar again.
			flowLayoutCloud.Height += 1;
			flowLayoutCloud.Height -= 1;

			flowLayoutCloud.Visible = true;
		}

		/// <summary>
		/// A LinkLabel styled as plain gray, never-underlined text, used as the first cloud entry
		/// so it wraps together with the tags.
		/// </summary>
		private LinkLabel CreateHeaderLink() {
			LinkLabel l = new LinkLabel {
				Name = "9#f7h$7@-~1",
				Text = "Tags used by " + lastUsedFromName.Split(' ')[0] + " in " + lastGroupName + ": ",
				TextAlign = ContentAlignment.BottomLeft,
				AutoSize = true,
				LinkColor = Color.FromArgb(64, 64, 64),
				DisabledLinkColor = Color.FromArgb(64, 64, 64),
				ActiveLinkColor = Color.FromArgb(64, 64, 64),
				LinkBehavior = LinkBehavior.NeverUnderline,
				Height = 20,
				Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel)
			};

			return l;
		}

		/// <summary>
		/// Pixel size = round(min(6·ln(size)/ln(scale) + 1, 7)) + 9. With scale 19, size 20 gives
		/// 7.1, capped to 7, so 16 px. Size 5 gives 4.28, so 13 px. Size 1 has ln 0, which is
		/// replaced by 0.1, giving 1.2, so 10 px.
		/// </summary>
		private LinkLabel GetNewTagCloudTagLink(TagCloudTag tag, int scale) {
			LinkLabel l = new LinkLabel();
			// Name carries the tag text that link_Click searches on.
			l.Name = tag.Name;
			l.Text = tag.Name;
			l.TextAlign = ContentAlignment.BottomLeft;
			l.AutoSize = true;
			l.LinkColor = Color.FromArgb(0, 118, 204);
			l.ActiveLinkColor = Color.Olive;
			l.LinkBehavior = LinkBehavior.HoverUnderline;

			double logSize = Math.Log(tag.Size);

			// ln(1) is 0 and a negative count gives NaN; both are replaced by 0.1 so such tags
			// still get a small positive share.
			if(double.IsNaN(logSize) || logSize == 0) {
				logSize = .1;
			}

			double fontSize = ((((6.0 * logSize) / (Math.Log(scale))) + 1));
			if(fontSize > 7.0) { 
				fontSize = 7.0; 
			}

			// Convert.ToInt32 rounds to the nearest integer, ties to even, before the 9-pixel base
			// is added.
			Font f = new Font("Arial", Convert.ToInt32(fontSize) + 9, FontStyle.Regular, GraphicsUnit.Pixel);
			l.Font = f;

			return l;
		}

		/// <summary>
		/// Switches to the group picker and cloud: it lists every shared group, selects the first
		/// and starts its fetch. An empty target clears the pane instead; the combo list is emptied
		/// first in both cases.
		/// </summary>
		private void ShowTagCloud(string target) {
		    comboBoxGroups.Properties.Items.Clear();

			if(string.IsNullOrEmpty(target)) {
				UnknownUser();
				return;
			}

			SetControlBackColor(Color.Transparent);
			HideVisuals();

			comboBoxGroups.Visible = true;
			panelGroup.Visible = true;
			flowLayoutCloud.Visible = true;

			labelGroupUsername.Text = lastUsedFromName.Split(' ')[0] + " is a member of these groups:";

			foreach(Group g in lastGroupsList) {
				comboBoxGroups.Properties.Items.Add(g);
			}

			// If this raises TextChanged, that handler starts a fetch too; the call below goes
			// through GetWorker, which asks a busy earlier worker to cancel.
			comboBoxGroups.SelectedIndex = 0;

			this.GetAndShowTagCloudInfo();
		}

		/// <summary>
		/// Searches for mail from the current display name that carries the clicked tag, e.g.
		/// from:"N" tag:T.
		/// </summary>
		private void link_Click(object sender, EventArgs e) {
			log.Info("click");

			LinkLabel link = (LinkLabel)sender;
			string tag = link.Name;

			addin.SearchForm.ExecuteKeywordsQuery("from:\"" + lastUsedFromName + "\" tag:" + tag, true, false);
		}

		/// <summary>
		/// Charting cancels a running tag-cloud fetch first; with the chart switched off in user
		/// configuration, only the disabled label is shown.
		/// </summary>
		private void UpdateChart() {
			this.labelSleeping.Visible = false;

			Boolean chartEnabled = addin.MasterConfiguration.UserConfiguration.EnableStatsChart;
			ShowStatsPanel(chartEnabled);

			if(!chartEnabled) {
				return;
			}

			CancelWorkerIfNeeded();
			UpdateBars();
		}

		private void SetControlBackColor(Color c) {
			this.groupControlCloud.BackColor = c;
		}

		/// <summary>
		/// Blanks the bars and counts and shows 'Charting...' until LoadStatsIntoBarChart arrives.
		/// The callback is reassigned on the shared stats object before each request.
		/// </summary>
		private void UpdateBars() {
			labelThinking.Visible = true;
			panelFrom.Width = 0;
			panelTo.Width = 0;
			panelCC.Width = 0;
			labelTotals.Text = "";

			linkLabelFrom.Visible = false;
			linkLabelTo.Visible = false;
			linkLabelCC.Visible = false;

			labelFromCount.Text = String.Empty;
			labelToCount.Text = String.Empty;
			labelCcCount.Text = String.Empty;

			if(string.IsNullOrEmpty(lastUsedFromName) && string.IsNullOrEmpty(lastUsedFromEmailAddress.Address)) {
				UnknownUser();
				return;
			}

			CommunicationStats c = this.GetCommunicationStatsObj();
			c.Callback = new CommunicationStats.GetStatsCompletedHandler(LoadStatsIntoBarChart);
			c.GetStats(lastUsedFromName, lastUsedFromEmailAddress.Address);
		}

		private void LoadStatsIntoBarChart(object sender, CommunicationStatsResults results) {
			log.Info("LoadStatsIntoBarChart");

			// If the user changed the view between the time this method was called and our data returned, don't do anything.
			if(currentView != CurrentView.Chart) {
				UpdateButtonStates();
				log.Info("Exiting LoadStatsIntoBarChart early b/c View changed");
				return;
			}

			xtraScrollableControlChart.Visible = true;
			panelChartPlaceholder.Visible = true;
			labelTotals.Visible = true;

			double received = results.received;
			double sent = results.sent;
			double CCed = results.CCed;
			double total = received + sent + CCed;

			labelThinking.Visible = false;

			if(total == 1) {
				labelTotals.Text = total + " Message";
			}
			else {
				labelTotals.Text = total + " Messages";
			}

			labelFromCount.Text = Convert.ToString(received);
			labelToCount.Text = Convert.ToString(sent);
			labelCcCount.Text = Convert.ToString(CCed);

			// Bars start after the widest of the three link labels, plus their left edge and 4 px,
			// and never before 32. With widths 35, 23 and 23 at left 14, the start is 53.
			int offset = linkLabelFrom.Width;

			if(offset < linkLabelTo.Width) {
				offset = linkLabelTo.Width;
			}
			if(offset < linkLabelCC.Width) {
				offset = linkLabelCC.Width;
			}

			offset = offset + linkLabelFrom.Left + 4;

			if(offset < 32) {
				offset = 32;
			}

			// The count labels are auto-sized; the widest plus 3 px is reserved at the right.
			int countWidth = labelFromCount.Width;

			if(countWidth < labelToCount.Width) {
				countWidth = labelToCount.Width;
			}
			if(countWidth < labelCcCount.Width) {
				countWidth = labelCcCount.Width;
			}

			countWidth = countWidth + 3;

			panelFrom.Left = offset;
			panelTo.Left = offset;
			panelCC.Left = offset;

			// Width left after the start, the count column, a 4 px gap and a further 17 px. The
			// largest count fills it and the others scale linearly. For example, width 192, start
			// 53 and count column 15 give 103 px, so counts 10, 5, 0 give bars 103, 52 (51.5
			// rounds to even) and 0.
			double barWidth = (xtraScrollableControlChart.Width) - offset - countWidth - 4 - 17;
			double maxNumber = Math.Max(Math.Max(sent, received), CCed);
			// With no messages at all, scale is 0 and every bar gets zero width instead of a
			// division by zero.
			double scale = maxNumber > 0 ? barWidth / (double)maxNumber : 0;

			panelFrom.Width = Convert.ToInt32(received * scale);
			panelTo.Width = Convert.ToInt32(sent * scale);
			panelCC.Width = Convert.ToInt32(CCed * scale);

			string displayUserName;
			string displayTooltipBlock;

			// The address is shown when it exists and differs from the name; the tooltip then
			// names both, matching the OR query the searches run.
			if(string.IsNullOrEmpty(lastUsedFromEmailAddress.Address) || lastUsedFromEmailAddress.Address == lastUsedFromName) {
				displayUserName = lastUsedFromName;
				displayTooltipBlock = displayUserName;
			}
			else {
				displayUserName = lastUsedFromEmailAddress.Address;

				displayTooltipBlock = lastUsedFromEmailAddress.Address 
					+ " or ''" + lastUsedFromName + "''";
			}

			// {0} is filled with 'from', 'to' or 'copied to' per bar; each panel's Tag keeps the
			// two-line text its MouseHover handler shows.
			string headerBlock = "Messages {0} " + displayUserName + Environment.NewLine;
			string searchBlock = "Click to see all messages {0} " + displayTooltipBlock;

			panelFrom.Tag = string.Format(headerBlock, "from") + string.Format(searchBlock, "from");
			panelTo.Tag = string.Format(headerBlock, "to") + string.Format(searchBlock, "to");
			panelCC.Tag = string.Format(headerBlock, "copied to") + string.Format(searchBlock, "copied to");

			dorsarenSimpleButtonFrom.SuperTip = Utils.GetSimpleSuperTip(string.Format(searchBlock, "from"));
			dorsarenSimpleButtonTo.SuperTip = Utils.GetSimpleSuperTip(string.Format(searchBlock, "to"));
			dorsarenSimpleButtonCc.SuperTip = Utils.GetSimpleSuperTip(string.Format(searchBlock, "copied to"));

			linkLabelFrom.Visible = true;
			linkLabelTo.Visible = true;
			linkLabelCC.Visible = true;
			panelCC.Visible = true;
			panelFrom.Visible = true;
			panelTo.Visible = true;

			// Each count label sits 2 px to the right of its bar's end.
			labelFromCount.Left = panelFrom.Left + panelFrom.Width + 2;
			labelToCount.Left = panelTo.Left + panelTo.Width + 2;
			labelCcCount.Left = panelCC.Left + panelCC.Width + 2;
		}

		/// <summary>
		/// Runs the view logic immediately instead of after the countdown; timer_Elapsed stops the
		/// countdown itself.
		/// </summary>
		private void runNow() {
			log.Info("runNow");

			if(timer != null) {
				timer.Stop();
				timer.Close();
				timer = null;

				log.Info("Timer killed early");
			}

			timer_Elapsed(null, null);
		}

		private void labelSleeping_Click(object sender, EventArgs e) {
			runNow();
		}

		/// <summary>
		/// When no SMTP address is stored, the address of the explorer selection is used instead.
		/// An account-creation invitation to that address is then opened for the user to send.
		/// </summary>
		private void linkInvite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e){
			if(string.IsNullOrEmpty(lastUsedFromEmailAddress.SmtpAddress)) {
				lastUsedFromEmailAddress = OutlookItemGetPropertiesHelper.GetSenderOrRecipientSMTPEmailAddressByExplorerSelection(this.addin);
			}

			InviteResult inviteRes = new InviteResult();
			inviteRes.Invite = new GroupInvite(new GroupMember(new MailLink(lastUsedFromEmailAddress.SmtpAddress), ""));
			IInviteEmail email = InviteEmailFactory.CreateInviteEmail_ToCreateAccount(inviteRes);
			email.Display();
		}

		/// <summary>
		/// Membership is rechecked so the invite link appears for non-members before the chart
		/// loads.
		/// </summary>
		private void dorsarenSimpleButtonStats_Click(object sender, EventArgs e) {
			this.ExpandIfCollapsed(CurrentView.Chart);
			this.HideVisuals();

			Boolean userIsAMember = IsADorsarenMember(lastUsedFromEmailAddress);

			if(userIsAMember == false) {
				ShowInvite();
			}

			UpdateChart();
		}

		/// <summary>
		/// Status needs sign-in and a shared group; otherwise TeamFeedFeaturesEnabled shows why and
		/// this returns early.
		/// </summary>
		private void dorsarenSimpleButtonStatus_Click(object sender, EventArgs e) {
			if(TeamFeedFeaturesEnabled() == false) {
				return;
			}

			this.ExpandIfCollapsed(CurrentView.TeamFeedStatus);
			StatusMessage sm = GetTeamFeedStatus();
			ShowTeamFeedStatus(sm);
		}

		/// <summary>
		/// Two gates, each showing an informational message box before returning false. First the
		/// add-in must be signed in. Then the current person must be a joined member of some group,
		/// a check that also refreshes lastGroupsList for the caller.
		/// </summary>
		private Boolean TeamFeedFeaturesEnabled() {
			AddinModule addinModule = AddinModule.CurrentInstance as AddinModule; //reference to the add-in instance;

			if(addinModule.SignedIn == false) {
				TeamFeedMessageBox.Show(Dorsaren.Properties.Resources.EM_TeamFeed_AcctRequired
					, Dorsaren.Properties.Resources.EM_TeamFeed_AcctRequired_Caption
					, MessageBoxIcon.Information
					, "http://www.vendor.example/groupSolutions.html"
					, true
					, false
					, false);

				return false;
			}

			Boolean userIsAMember = IsADorsarenMember(lastUsedFromEmailAddress);

			if(userIsAMember == false) {

				TeamFeedMessageBox.Show(string.Format(Dorsaren.Properties.Resources.EM_TeamFeed_NoCommonGroup, lastUsedFromName)
					, Dorsaren.Properties.Resources.EM_TeamFeed_NoCommonGroup_Caption
					, MessageBoxIcon.Information
					, "http://www.vendor.example/groupSolutions.html"
					, false
					, false
					, true);

				return false;
			}

			return true;
		}
		
		private void dorsarenSimpleButtonCloud_Click(object sender, EventArgs e) {
			if(TeamFeedFeaturesEnabled() == false) {
				return;
			}

			this.ExpandIfCollapsed(CurrentView.TeamFeedTagCloud);
			ShowTagCloud(lastUsedFromEmailAddress.SmtpAddress);
		}

		/// <summary>
		/// This handler and Closed both reload the cloud for the selected group, so picking a group
		/// can start two fetches; GetWorker cancels the older one.
		/// </summary>
		private void comboBoxGroups_TextChanged(object sender, EventArgs e) {
			xtraScrollableControlChart.Visible = false;
			flowLayoutCloud.Visible = true;
			this.GetAndShowTagCloudInfo(comboBoxGroups.SelectedItem as Group);
			UpdateButtonStates();
		}

		private void comboBoxGroups_Closed(object sender, ClosedEventArgs e) {
			xtraScrollableControlChart.Visible = false;
			flowLayoutCloud.Visible = true;
			this.GetAndShowTagCloudInfo(comboBoxGroups.SelectedItem as Group);
			UpdateButtonStates();
		}

		/// <summary>
		/// Expand and collapse follow the splitter of the Info form four parents up. A position
		/// above collapsedHeight while collapsed restores the view saved in Tag (or Chart) and runs
		/// it at once. A position at or below it saves the current view in Tag, sets None and hides
		/// everything. Nothing happens before Load and Setup.
		/// </summary>
		private void InviteOrTagCloudInfo_Resize(object sender, EventArgs e) {
			if(addin == null) {
				return;
			}

			if(!isSetup) {
				return;
			}

			Info infoForm = this.Parent.Parent.Parent.Parent as Info;

			if(infoForm.splitContainerControl.SplitterPosition > collapsedHeight) {
				// Only the move out of the collapsed state acts here, so ordinary resizes while
				// expanded do not rerun the view.
				if(currentView == InviteOrTagCloudInfo.CurrentView.None) {

					if(this.Tag is InviteOrTagCloudInfo.CurrentView) {
						currentView = (InviteOrTagCloudInfo.CurrentView)this.Tag;
					}
					else {
						currentView = InviteOrTagCloudInfo.CurrentView.Chart;
					}

					this.UpdateButtonStates();
					dorsarenSimpleButtonExpando.Image = Resources.NewNavBarUpButton;
					this.runNow();
				}
			}
			else {
				this.Tag = this.currentView;
				currentView = InviteOrTagCloudInfo.CurrentView.None;
				this.UpdateButtonStates();
				dorsarenSimpleButtonExpando.Image = Resources.NewNavBarDownButton;
				this.HideVisuals();
				linkInvite.Text = String.Empty;
			}
		}

		/// <summary>
		/// Used by the view buttons: when collapsed, it reopens the splitter at the saved height
		/// before switching; otherwise it only switches the view.
		/// </summary>
		private void ExpandIfCollapsed(CurrentView view) {
			if(this.currentView == InviteOrTagCloudInfo.CurrentView.None) {
				this.currentView = view;
				Info infoForm = this.Parent.Parent.Parent.Parent as Info;

				// Bad state save - If when the email pane was collapsed the activity control height was 22 or less 
				// (as in less than the point where the activity control can be expanded)
				// when the user starts the expand they might not be able to see the action 
				// so we'll just set a good size for them
				if(this.originalHeight < 50) {
					this.originalHeight = 105;
				}

				infoForm.splitContainerControl.SplitterPosition = originalHeight;
				dorsarenSimpleButtonExpando.Image = Resources.NewNavBarUpButton;
			}
			else {
				this.currentView = view;
			}

			this.UpdateButtonStates();
		}

		/// <summary>
		/// Collapsing saves the splitter position and moves the splitter to collapsedHeight, which
		/// Resize treats as collapsed. Expanding restores the saved view and height here and runs
		/// the view at once.
		/// </summary>
		private void dorsarenSimpleButtonExpando_Click(object sender, EventArgs e) {
			Info infoForm = this.Parent.Parent.Parent.Parent as Info;

			if(this.currentView != InviteOrTagCloudInfo.CurrentView.None) {
				this.originalHeight = infoForm.splitContainerControl.SplitterPosition;
				infoForm.splitContainerControl.SplitterPosition = collapsedHeight;
			}
			else {
				if(this.Tag is InviteOrTagCloudInfo.CurrentView) {
					currentView = (InviteOrTagCloudInfo.CurrentView)this.Tag;
				}
				else {
					currentView = InviteOrTagCloudInfo.CurrentView.Chart;
				}

				this.UpdateButtonStates();

				// Bad state save - If when the email pane was collapsed the activity control height was 22 or less 
				// (as in less than the point where the activity control can be expanded)
				// when the user starts the expand they might not be able to see the action 
				// so we'll just set a good size for them
				if(this.originalHeight < 50) {
					this.originalHeight = 105;
				}

				infoForm.splitContainerControl.SplitterPosition = originalHeight;
				dorsarenSimpleButtonExpando.Image = Resources.NewNavBarUpButton;
				this.runNow();
			}
		}
		
		private void linkLabelFrom_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			this.FromSearch();
		}

		private void linkLabelTo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			this.ToSearch();
		}

		private void linkLabelCC_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			this.CcSearch();
		}

		private void panelFrom_Click(object sender, EventArgs e) {
			this.FromSearch();
		}

		private void panelTo_Click(object sender, EventArgs e) {
			this.ToSearch();
		}

		private void panelCC_Click(object sender, EventArgs e) {
			this.CcSearch();
		}

		/// <summary>
		/// The search form's FROMNAME and FROMADDRESS keywords are combined with OR; ToSearch and
		/// CcSearch follow the same pattern with TO and CC keywords.
		/// </summary>
		private void FromSearch() {
			// If we don't have an email address, use text.
			if(string.IsNullOrEmpty(lastUsedFromEmailAddress.Address)) {
				addin.SearchForm.ExecuteKeywordsQuery("FROMNAME:\"" + lastUsedFromName + "\"", true, true);
			}
			else {
				addin.SearchForm.ExecuteKeywordsQuery("FROMNAME:\"" + lastUsedFromName + "\" OR FROMADDRESS:\"" + lastUsedFromEmailAddress.Address + "\"", true, true);
			}
		}

		private void ToSearch() {
			// If we don't have an email address, use text.
			if(string.IsNullOrEmpty(lastUsedFromEmailAddress.Address)) {
				addin.SearchForm.ExecuteKeywordsQuery("TONAME:\"" + lastUsedFromName + "\"", true, true);
			}
			else {
				addin.SearchForm.ExecuteKeywordsQuery("TONAME:\"" + lastUsedFromName + "\" OR TOADDRESS:\"" + lastUsedFromEmailAddress.Address + "\"", true, true);
			}
		}

		private void CcSearch() {
			// If we don't have an email address, use text.
			if(string.IsNullOrEmpty(lastUsedFromEmailAddress.Address)) {
				addin.SearchForm.ExecuteKeywordsQuery("CCNAME:\"" + lastUsedFromName + "\"", true, true);
			}
			else {
				addin.SearchForm.ExecuteKeywordsQuery("CCNAME:\"" + lastUsedFromName + "\" OR CCADDRESS:\"" + lastUsedFromEmailAddress.Address + "\"", true, true);
			}
		}

		private void dorsarenSimpleButtonTo_Click(object sender, EventArgs e) {
			this.ToSearch();
		}

		private void dorsarenSimpleButtonCc_Click(object sender, EventArgs e) {
			this.CcSearch();
		}

		private void dorsarenSimpleButtonFrom_Click(object sender, EventArgs e) {
			this.FromSearch();
		}

		/// <summary>
		/// Shows the text that LoadStatsIntoBarChart stored in the panel's Tag.
		/// </summary>
		private void panelFrom_MouseHover(object sender, EventArgs e) {
			toolTipController.ShowHint(this.panelFrom.Tag.ToString());
		}

		private void panelTo_MouseHover(object sender, EventArgs e) {
			toolTipController.ShowHint(this.panelTo.Tag.ToString());
		}

		private void panelCC_MouseHover(object sender, EventArgs e) {
			toolTipController.ShowHint(this.panelCC.Tag.ToString());
		}

		/// <summary>
		/// Name and occurrence count of one tag from the web-service reply.
		/// </summary>
		private class TagCloudTag {
			string name;
			public int Size {
				get {
					return size;
				}
				set {
					size = value;
				}
			}

			int size;
			public string Name {
				get {
					return name;
				}
				set {
					name = value;
				}
			}

			public TagCloudTag() { }

			public TagCloudTag(string name, int size) {
				this.name = name;
				this.size = size;
			}
		}

		/// <summary>
		/// None means collapsed; the other values select what timer_Elapsed shows.
		/// </summary>
		private enum CurrentView {
			None,
			Chart,
			TeamFeedStatus,
			TeamFeedTagCloud
		}
	}
}
