/*
 * Keeps an editable, data-bound list of group members and pending invites for the signed-in user,
 * loads it from the server, and sends local edits back. Load installs a WinForms synchronization
 * context and starts a BackgroundWorker. The worker fetches the cached user groups and requests
 * the members and invites of each group, and the repository callbacks fill the BindingList and the
 * user's role lookup. Edit methods change the bound list right away and record each change in a
 * pending list, cancelling an earlier opposite entry where there is one. OnOk sends every
 * non-empty pending list to its repository in a fixed order, and the callbacks report failures
 * through ErrorCondition on the captured context.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Management;
using System.Web;
using System.Windows.Forms;
using System.ComponentModel;
using log4net;
using Dorsaren.Domain;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.User;
using Dorsaren.Domain.Invite;
using Dorsaren.Domain.Config;
using Role = Dorsaren.Domain.Group.RoleDefinition.Role;

namespace Dorsaren.Model.Config.Groups
{
	/// <summary>
	/// Raises PropertyChanged only for "MyGroupRolesLookup", after each members callback. List
	/// contents are signalled through the BindingList itself.
	/// </summary>
	public class GroupMembersModel : INotifyPropertyChanged
	{
		#region Notify Change
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// The null check skips raising the event when nothing has subscribed, which would
		/// otherwise throw.
		/// </summary>
		private void NotifyPropertyChanged(string info)
		{
			if (PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		#endregion

		#region Error Handling
		public delegate void ErrorConditionEventHandler(object sender, ErrorConditionEventArgs e);
		/// <summary>
		/// The type of ErrorDetails depends on the condition. It can be a list of GroupMemberBound,
		/// a list of Group, a list of InviteResult, a list of address strings, a GroupMembersBound,
		/// or an email recipient.
		/// </summary>
		public event ErrorConditionEventHandler ErrorCondition;
		#endregion


		#region Data
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		// original model data
		private readonly BindingList<GroupMemberBound> groupMembers = new BindingList<GroupMemberBound>();
		
		// original model support data
		private readonly List<GroupMemberBound> addedMembers = new List<GroupMemberBound>();
		/// <summary>
		/// Members added through InviteMembers, sent as invitations on OK rather than as direct
		/// additions.
		/// </summary>
		private readonly List<GroupMemberBound> invitedMembers = new List<GroupMemberBound>();
		/// <summary>
		/// Entries added through JoinGroup, sent as join requests on OK.
		/// </summary>
		private readonly List<GroupMemberBound> groupsJoined = new List<GroupMemberBound>();

		// compare member collecitons
		private readonly List<GroupMemberBound> changedMembers = new List<GroupMemberBound>();
		/// <summary>
		/// Holds only members that were not added in this session. A member added and then deleted
		/// is simply dropped from addedMembers, so nothing reaches the server for it.
		/// </summary>
		private readonly List<GroupMemberBound> deletedMembers = new List<GroupMemberBound>();
		/// <summary>
		/// Wrapped in GroupMembersBound because DeleteGroupInvites takes that type rather than a
		/// list.
		/// </summary>
		private GroupMembersBound deletedInvites = new GroupMembersBound();

		// compare group collections
		private readonly List<Group> createdGroups = new List<Group>();
		/// <summary>
		/// Holds renamed clones, not the groups originally passed to UpdateGroup.
		/// </summary>
		private readonly List<Group> updatedGroups = new List<Group>();
		/// <summary>
		/// Filled lazily from the role lookup keys through the KnownGroups property, so it should
		/// not be read directly.
		/// </summary>
		private readonly List<Group> knownGroups = new List<Group>();
		/// <summary>
		/// Holds only groups that existed before this session. Deleting a group created in the same
		/// session just cancels its creation.
		/// </summary>
		private readonly List<Group> deletedGroups = new List<Group>();
		#endregion

		#region Context Control
		/// <summary>
		/// Data binding account control
		/// </summary>
		private System.Windows.Forms.WindowsFormsSynchronizationContext context;
		#endregion

		#region Constructor
		/// <summary>
		/// Only stores the dependencies. Nothing is fetched until LoadIfNeededAsync or Load is
		/// called.
		/// </summary>
		public GroupMembersModel(Control control, IWebServiceProxy webservice, MasterConfiguration configuration, ServerConnection serverConnection)
		{
			this.control = control;
			this.webservice = webservice;
			masterConfiguration = configuration;
			this.serverConnection = serverConnection;
		}
		#endregion

		#region Public Properties
		public BindingList<GroupMemberBound> GroupMembers
		{
			get { return groupMembers; }
		}
		/// <summary>
		/// Advances once per members callback and once per created group, so all members of one
		/// group share a number in arrival order. For example, the first two group callbacks tag
		/// their members 0 and 1, and a group created afterwards gets 2.
		/// </summary>
		private int currentGroupSequence = 0;

		private readonly Control control;
		private IWebServiceProxy webservice;

		/// <summary>
		/// Set before loading starts rather than on completion, so a second LoadIfNeededAsync call
		/// during a load returns at once. A failed load still leaves it true.
		/// </summary>
		private bool initialized = false;
		/// <summary>
		/// Indicate the model configuration has initialized successfully or not.
		/// </summary>
		public bool Initialized
		{
			get
			{
				return this.initialized;
			}
			set
			{
				this.initialized = value;
			}
		}

		private readonly MasterConfiguration masterConfiguration;
		public MasterConfiguration MasterConfiguration
		{
			get
			{
				return this.masterConfiguration;
			}
		}

		private ServerConnection serverConnection;
		public ServerConnection ServerConnection
		{
			get
			{
				return this.serverConnection;
			}
		}

		/// <summary>
		/// Maps each group in which the signed-in user is a member to that user's role there.
		/// Dictionary.Add throws if a group is added twice.
		/// </summary>
		public Dictionary<Group, Role> MyGroupRolesLookup
		{
			get
			{
				return this.myGroupRolesLookup;
			}
		}

		private readonly Dictionary<Group, Role> myGroupRolesLookup = new Dictionary<Group, Role>();

		/// <summary>
		/// Accumulated by bitwise OR over every membership of the signed-in user found by the
		/// callbacks, giving the union of roles across groups.
		/// </summary>
		private Role myRoles;
		public Role MyRoles
		{
			get
			{
				return this.myRoles;
			}
		}

		private bool knownGroopsInitialized;
		/// <summary>
		/// On first read, copies the role lookup's keys into knownGroups. CreateGroup clears the
		/// flag, so the next read appends the lookup's keys again, including the new group.
		/// </summary>
		private List<Group> KnownGroups
		{
			get
			{
				if (this.knownGroopsInitialized)
				{
					return this.knownGroups;
				}
				knownGroups.AddRange(myGroupRolesLookup.Keys);
				this.knownGroopsInitialized = true;
				return this.knownGroups;
			}
		}

		#endregion


		#region Public methods
		/// <summary>
		/// Loads at most once per model. Call Load directly to force a reload.
		/// </summary>
		public void LoadIfNeededAsync()
		{
			log.Info("LoadIfNeededAsync");
			if (this.Initialized == true)
			{
				return;
			}

			this.Initialized = true;
			this.Load();
		}

		/// <summary>
		/// Clears the bound list, role lookup and sequence counter, then runs LoadAsync on a
		/// worker. The outcome is reported through LoadIfNeededAsyncCompleted.
		/// </summary>
		public void Load()
		{
			log.Info("Load");
			this.MyGroupRolesLookup.Clear();
			this.groupMembers.Clear();
			this.currentGroupSequence = 0;
			// A WindowsFormsSynchronizationContext marshals to the thread that creates it, so Load
			// should run on the UI thread. Later Send calls then reach handlers on that thread.
			this.context = new System.Windows.Forms.WindowsFormsSynchronizationContext();
			System.Threading.SynchronizationContext.SetSynchronizationContext(this.context);
			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += LoadAsync;
			worker.RunWorkerCompleted += worker_RunWorkerCompleted;
			worker.RunWorkerAsync();
		}

		/// <summary>
		/// Runs on the worker thread and sets e.Result to LoadDataError flags. It issues a members
		/// request and an invites request for each group, and LoadGroupMembersCompleted and
		/// LoadGroupInvitesCompleted handle the results.
		/// </summary>
		void LoadAsync(object sender, DoWorkEventArgs e)
		{
			log.Info("LoadAsync");
			GroupRepository gr = new GroupRepository();
			gr.WebServiceProxy = this.webservice;
			UserGroups userGroups = gr.GetCachedUserGroups(false, false);

			GroupInvitesRepository invitesRepository = new GroupInvitesRepository(this.webservice);
			invitesRepository.GetGroupInvitesCallback = this.LoadGroupInvitesCompleted;
			GroupMembersRepository membersRepository = new GroupMembersRepository();
			membersRepository.WebServiceProxy = this.webservice;
			membersRepository.GetGroupMembersCallback = LoadGroupMembersCompleted;
			// Both conditions are checked separately, so the flags combine. Not signed in with no
			// groups gives NotSignedIn | NoData, and no requests are sent.
			if (serverConnection.SignedIn == false || userGroups.Children.Count == 0)
			{
				LoadDataError errors = LoadDataError.Null;
				if (serverConnection.SignedIn == false)
				{
					errors = errors | LoadDataError.NotSignedIn;
				}
				if (userGroups.Children.Count == 0)
				{
					errors = errors | LoadDataError.NoData;
				}
				e.Result = errors;
				return;
			}
			else
			{
				// Success
				e.Result = LoadDataError.None;
			}

			foreach (UserGroup group in userGroups.Children)
			{
				membersRepository.GetGroupMembers(group.Group);
				invitesRepository.GetGroupInvites(group.Group);
			}
		}

		/// <summary>
		/// ResetBindings refreshes bound controls after items were added with list events switched
		/// off.
		/// </summary>
		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.groupMembers.ResetBindings();
			if (e.Error != null)
			{
				log.Error("LoadAsync failed", e.Error);
			}
			// When the worker threw, e.Result cannot be read, because BackgroundWorker throws on
			// Result access once Error is set. The errors are therefore reported as Null.
			LoadDataError loadErrors = e.Error != null ? LoadDataError.Null : (LoadDataError)e.Result;
			// Without a context the event is raised directly on the thread running this handler.
			if (context != null)
			{
				this.context.Send(
					delegate
					{
						if (this.LoadIfNeededAsyncCompleted != null)
						{
							this.LoadIfNeededAsyncCompleted(this, new LoadFromServerCompletedEventArgs { Errors = loadErrors });
						}
					}, null);
			}
			else
			{
				if (this.LoadIfNeededAsyncCompleted != null)
				{
					this.LoadIfNeededAsyncCompleted(this, new LoadFromServerCompletedEventArgs { Errors = loadErrors });
				}
			}
		}

		/// <summary>
		/// A public delegate field rather than an event, invoked once per Load completion.
		/// </summary>
		public LoadFromServerComletedHandler LoadIfNeededAsyncCompleted;

		/// <summary>
		/// Merges invites into the bound list using GroupMemberBound equality. A matching entry
		/// gets the invite and expiry dates, and anything else is added as a new row. A failed
		/// status or null result is ignored silently.
		/// </summary>
		private void LoadGroupInvitesCompleted(GroupInvitesRepository.GroupInviteRepositoryStatus status, GroupInvites invites)
		{
			if (status != GroupInvitesRepository.GroupInviteRepositoryStatus.success ||
				invites == null)
			{
				return;
			}

			// Switching off list events avoids a ListChanged notification for every item.
			groupMembers.RaiseListChangedEvents = false;
			foreach (GroupInvite gi in invites.Invites)
			{
				var boundMember = new GroupMemberBound(gi.Member);
				boundMember.Group = invites.Group;
				boundMember.InviteDate = gi.InviteDate;
				boundMember.Expires = gi.Expires;
				if (groupMembers.Contains(boundMember))
				{
					int at = groupMembers.IndexOf(boundMember);
					groupMembers[at].InviteDate = gi.InviteDate;
					groupMembers[at].Expires = gi.Expires;
				}
				else
				{
					groupMembers.Add(boundMember);
				}
			}
			groupMembers.RaiseListChangedEvents = true;
		}

		/// <summary>
		/// Tags each returned member with its group and the current sequence number. It records the
		/// signed-in user's role by comparing the address to ServerConnection.Uid, ignoring case
		/// under the current culture.
		/// </summary>
		private void LoadGroupMembersCompleted(GroupMembersRepository.GroupMembersRepositoryStatus status, GroupMembers results, Group group)
		{
			log.Info("GetGroupMembersCallback");
			if (status != GroupMembersRepository.GroupMembersRepositoryStatus.success ||
				results == null)
			{
				return;
			}
			try
			{
				groupMembers.RaiseListChangedEvents = false;
				
				foreach (GroupMember gm in results.Members)
				{
					var boundMember = new GroupMemberBound(gm);
					boundMember.Group = group;
					groupMembers.Add(boundMember);
					boundMember.Sequence = currentGroupSequence;
					if (gm.UserName.Address.Equals(this.ServerConnection.Uid, StringComparison.CurrentCultureIgnoreCase))
					{
						this.MyGroupRolesLookup.Add(group, gm.RoleType);
						this.myRoles = this.MyRoles | gm.RoleType;
					}
				}
				this.NotifyPropertyChanged("MyGroupRolesLookup");
			}
			finally
			{
				// Runs in finally so list events are restored and the sequence still advances if
				// the loop throws.
				groupMembers.RaiseListChangedEvents = true;
				this.currentGroupSequence++;
			}
		}

		/// <summary>
		/// A duplicate is not added. Instead it is reported as a one-item list with
		/// UserAlreadyExist.
		/// </summary>
		public void AddMember(GroupMemberBound member)
		{
			if (!groupMembers.Contains(member))
			{
				this.groupMembers.Add(member);
				addedMembers.Add(member);
			}
			else
			{
				List<GroupMemberBound> temp = new List<GroupMemberBound>();
				temp.Add(member);
				OnErrorCondition(ErrorConditionType.UserAlreadyExist, temp);
			}
		}

		/// <summary>
		/// Adds the whole batch with events off, refreshes the bindings once, then reports all
		/// duplicates together in a single ErrorCondition.
		/// </summary>
		public void AddMembers(List<GroupMemberBound> members)
		{
			List<GroupMemberBound> errors = new List<GroupMemberBound>();

			groupMembers.RaiseListChangedEvents = false;
			foreach (GroupMemberBound member in members)
			{
				if (!groupMembers.Contains(member))
				{
					this.groupMembers.Add(member);
					addedMembers.Add(member);
				}
				else
				{
					errors.Add(member);
				}
			}
			groupMembers.RaiseListChangedEvents = true;
			this.groupMembers.ResetBindings();

			if (errors.Count > 0)
			{
				OnErrorCondition(ErrorConditionType.UserAlreadyExist, errors);
			}
		}

		/// <summary>
		/// Same flow as AddMembers, but new entries are queued as invitations.
		/// </summary>
		public void InviteMembers(List<GroupMemberBound> members)
		{
			List<GroupMemberBound> errors = new List<GroupMemberBound>();

			groupMembers.RaiseListChangedEvents = false;
			foreach (GroupMemberBound member in members)
			{
				if (!groupMembers.Contains(member))
				{
					this.groupMembers.Add(member);
					invitedMembers.Add(member);
				}
				else
				{
					errors.Add(member);
				}
			}
			groupMembers.RaiseListChangedEvents = true;
			this.groupMembers.ResetBindings();

			if (errors.Count > 0)
			{
				OnErrorCondition(ErrorConditionType.UserAlreadyExist, errors);
			}
		}

		/// <summary>
		/// A duplicate is reported through ErrorCondition instead of being queued as a join.
		/// </summary>
		public void JoinGroup(GroupMemberBound member)
		{
			if (!groupMembers.Contains(member))
			{
				this.groupMembers.Add(member);
				this.groupMembers.ResetBindings();
				groupsJoined.Add(member);
			}
			else
			{
				List<GroupMemberBound> temp = new List<GroupMemberBound>();
				temp.Add(member);
				OnErrorCondition(ErrorConditionType.UserAlreadyExist, temp);
			}

		}

		/// <summary>
		/// Removing an earlier entry keeps each member in the list at most once. Others are
		/// inserted at the front and the signed-in user is appended, so others' changes go first.
		/// Changing A, then self, then B gives [B, A, self].
		/// </summary>
		public void ChangeMemberRole(GroupMemberBound member)
		{
			if (this.changedMembers.Contains(member))
			{
				this.changedMembers.Remove(member);
			}

			// Send server changes starting with signed in user and the weakest auth follows.
			if (member.UserName.Address.Equals(this.ServerConnection.Uid, StringComparison.CurrentCultureIgnoreCase))
			{
				this.changedMembers.Add(member);
			}
			else
			{
				this.changedMembers.Insert(0, member);
			}

		}

		/// <summary>
		/// Cancels a pending addition if there is one, otherwise queues a server deletion. Any
		/// pending role change is dropped in both cases.
		/// </summary>
		public void DeleteMember(GroupMemberBound member)
		{
			if (this.addedMembers.Contains(member))
			{
				this.addedMembers.Remove(member);
			}
			else
			{
				this.deletedMembers.Add(member);
			}

			if (this.changedMembers.Contains(member))
			{
				this.changedMembers.Remove(member);
			}

			this.GroupMembers.Remove(member);
		}

		/// <summary>
		/// Returns false when the group is already known. Otherwise it queues the group and adds
		/// the signed-in user as an active ADMIN member, with the next sequence number and an ADMIN
		/// entry in the role lookup.
		/// </summary>
		public bool CreateGroup(Group group)
		{
			bool created = false;
			if (!this.KnownGroups.Contains(group))
			{
				this.createdGroups.Add(group);
				GroupMemberBound boundMember = new GroupMemberBound(group, new MailLink(serverConnection.Uid), RoleDefinition.ADMIN);
				boundMember.AccountStatus = AccountStatus.ACTIVE;
				boundMember.Group = group;
				boundMember.Sequence = this.currentGroupSequence;
				this.currentGroupSequence++;
				this.GroupMembers.Add(boundMember);
				this.MyGroupRolesLookup.Add(group, Role.ADMIN);
				this.knownGroopsInitialized = false;
				created = true;
			}

			return created;
		}

		/// <summary>
		/// Does nothing when the name is unchanged. Otherwise it queues a renamed clone and
		/// repoints every bound member of the old group to that clone.
		/// </summary>
		public void UpdateGroup(Group group, string changedGroupName)
		{
			if (!group.Name.Equals(changedGroupName))
			{
				Group newGroup = group.Clone();
				newGroup.Name = changedGroupName;
				this.updatedGroups.Add(newGroup);

				groupMembers.RaiseListChangedEvents = false;
				foreach (GroupMemberBound boundMember in groupMembers)
				{
					if (boundMember.Group.Equals(group))
					{
						boundMember.Group = newGroup;
					}
				}
				groupMembers.RaiseListChangedEvents = true;
				this.groupMembers.ResetBindings();
			}
		}

		/// <summary>
		/// Cancels a queued invitation if there is one, otherwise queues deletion of an existing
		/// invite.
		/// </summary>
		public void DeleteGroupInvite(GroupMemberBound invite)
		{
			if (this.invitedMembers.Contains(invite))
			{
				this.invitedMembers.Remove(invite);
			}
			else
			{
				this.deletedInvites.Members.Add(invite);
			}

			this.GroupMembers.Remove(invite);
		}

		/// <summary>
		/// Cancels a pending creation or queues a server deletion. It also drops a queued update,
		/// then removes the group's members from the bound list.
		/// </summary>
		public void DeleteGroup(Group group)
		{
			if (this.createdGroups.Contains(group))
			{
				this.createdGroups.Remove(group);
			}
			else
			{
				this.deletedGroups.Add(group);
			}

			if (this.updatedGroups.Contains(group))
			{
				this.updatedGroups.Remove(group);
			}

			// The rows are copied to a List because BindingList has no RemoveAll. Clearing and
			// refilling with events off then gives one reset instead of many removals.
			List<GroupMemberBound> list = new List<GroupMemberBound>(this.groupMembers);
			list.RemoveAll(delegate(GroupMemberBound s) { return s.Group.Equals(group); });

			groupMembers.RaiseListChangedEvents = false;
			groupMembers.Clear();
			foreach (GroupMemberBound boundMember in list)
			{
				groupMembers.Add(boundMember);
			}
			groupMembers.RaiseListChangedEvents = true;

			this.groupMembers.ResetBindings();
		}

		/// <summary>
		/// No completion handler is attached, so results come back only as ErrorCondition events
		/// raised by the repository callbacks.
		/// </summary>
		public void OnOk()
		{
			log.Info("OnOk");
			
			// Set up context sync to control belongs to main form to avoid 
			// potential UI thread access exception.
			this.context = new System.Windows.Forms.WindowsFormsSynchronizationContext();
			System.Threading.SynchronizationContext.SetSynchronizationContext(this.context);

			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += SyncBackChangesAsync;
			worker.RunWorkerAsync();
		}

		/// <summary>
		/// Deletions (invites, members, groups) go first, then group creations, additions,
		/// invitations, joins, role changes and renames. Created groups are sent with true and
		/// renames with false.
		/// </summary>
		private void SyncBackChangesAsync(object sender, DoWorkEventArgs e)
		{
			var membersRepository = new GroupMembersRepository(this.webservice);
			var gr = new GroupRepository();
			gr.WebServiceProxy = this.webservice;
			var ir = new GroupInvitesRepository(this.webservice);

			if (this.deletedInvites.Members.Count > 0)
			{
				ir.DeleteGroupInvitesCallback = DeleteGroupInvitesCallback;
				ir.DeleteGroupInvites(this.deletedInvites);
			}
			if (this.deletedMembers.Count > 0)
			{
				// Member deletions reuse the add/update callback, so statuses such as removing the
				// last admin are decoded there.
				membersRepository.DeleteMembersCallback = this.AddOrUpdateMembersCallBack;
				membersRepository.DeleteMembers(this.deletedMembers);
			}
			if (this.deletedGroups.Count > 0)
			{
				gr.DeleteGroupCallback = this.DeleteGroupCallback;
				gr.DeleteGroups(this.deletedGroups);
			}
			if (this.createdGroups.Count > 0)
			{
				gr.CreateOrUpdateGroupCallback = this.AddOrUpdateGroupCallback;
				gr.CreateOrUpdateGroups(this.createdGroups, true);
			}
			if (this.addedMembers.Count > 0)
			{
				membersRepository.AddOrUpdateMembersCallback = this.AddOrUpdateMembersCallBack;
				membersRepository.AddOrUpdateMembers(this.addedMembers);
			}
			if (this.invitedMembers.Count > 0)
			{
				membersRepository.InviteMebersCallback = this.InviteMembersCallBack;
				membersRepository.InviteMembers(this.invitedMembers);
			}

			if (this.groupsJoined.Count > 0)
			{
				membersRepository.JoinGroupsCallback = this.JoinGroupsCallBack;
				membersRepository.JoinGroups(this.groupsJoined);
			}

			if (this.changedMembers.Count > 0)
			{
				membersRepository.AddOrUpdateMembersCallback = this.AddOrUpdateMembersCallBack;
				membersRepository.AddOrUpdateMembers(this.changedMembers);
			}
			if (this.updatedGroups.Count > 0)
			{
				gr.CreateOrUpdateGroupCallback = this.AddOrUpdateGroupCallback;
				gr.CreateOrUpdateGroups(this.updatedGroups, false);
			}
		}
		#endregion Public methods



		/// <summary>
		/// Any status other than success marks the group as failed, and all failures are reported
		/// together.
		/// </summary>
		private void DeleteGroupCallback(Dictionary<Group, GroupRepositoryStatus> responses)
		{
			List<Group> errors = new List<Group>();
			foreach (KeyValuePair<Group, GroupRepositoryStatus> pair in responses)
			{
				if (pair.Value != GroupRepositoryStatus.success)
				{
					errors.Add(pair.Key);
				}
			}
			if (errors.Count > 0)
			{
				OnErrorCondition(ErrorConditionType.FailedToDeleteGroup, errors);
			}
		}

		/// <summary>
		/// Only groupNameNotUnique is reported. Other statuses pass without an error.
		/// </summary>
		private void AddOrUpdateGroupCallback(Dictionary<Group, GroupRepositoryStatus> responses)
		{
			List<Group> errors = new List<Group>();

			foreach (KeyValuePair<Group, GroupRepositoryStatus> response in responses)
			{
				GroupRepositoryStatus status = response.Value;
				switch (status)
				{
					case GroupRepositoryStatus.groupNameNotUnique:
						errors.Add(response.Key);
						break;
				}
			}
			if (errors.Count > 0)
			{
				OnErrorCondition(ErrorConditionType.GroupAlreadyExist, errors);
			}

		}

		/// <summary>
		/// Shared by member deletions, additions and role changes. Unknown-account and last-admin
		/// results are reported as two separate conditions.
		/// </summary>
		private void AddOrUpdateMembersCallBack(Dictionary<GroupMemberBound, GroupMembersRepository.GroupMembersRepositoryStatus> responses)
		{
			List<GroupMemberBound> noDorsarenAccounts = new List<GroupMemberBound>();
			List<GroupMemberBound> lastAdmins = new List<GroupMemberBound>();
			foreach (KeyValuePair<GroupMemberBound, GroupMembersRepository.GroupMembersRepositoryStatus> response in responses)
			{
				switch (response.Value)
				{
					case GroupMembersRepository.GroupMembersRepositoryStatus.NoDorsarenAccount:
						noDorsarenAccounts.Add(response.Key);
						break;
					case GroupMembersRepository.GroupMembersRepositoryStatus.attemptToRemoveLastAdmin:
						lastAdmins.Add(response.Key);
						break;
				}
			}

			if (noDorsarenAccounts.Count > 0)
			{
				OnErrorCondition(ErrorConditionType.NoDorsarenAccount_AddUsers, noDorsarenAccounts);
			}

			if (lastAdmins.Count > 0)
			{
				OnErrorCondition(ErrorConditionType.AttemptToRemoveLastAdmin, lastAdmins);
			}

		}

		/// <summary>
		/// Sends one account-creation email per result. Send failures return through
		/// email_SendingError.
		/// </summary>
		public void SendCreateAccountsInvites(List<InviteResult> notDorsarenMembers)
		{
			foreach(InviteResult invite in notDorsarenMembers)
			{
				IInviteEmail inviteEmail = InviteEmailFactory.CreateInviteEmail_ToCreateAccount(invite);
				inviteEmail.SendingError += this.email_SendingError;
				inviteEmail.Send();
			}
		}

		/// <summary>
		/// Successful invites to members whose AccountStatus is NONE get no email here and are
		/// reported instead. Other successes get a join-group email. Already-invited members are
		/// reported by address string.
		/// </summary>
		private void InviteMembersCallBack(List<InviteResult> inviteResults)
		{
			List<InviteResult> notDorsarenMembers = new List<InviteResult>();
			List<string> errorInvites = new List<string>();
			foreach (InviteResult ir in inviteResults)
			{
				switch (ir.Status)
				{
					case GroupMembersRepository.GroupMembersRepositoryStatus.success:
						if (ir.Invite.Member.AccountStatus == AccountStatus.NONE)
						{
							notDorsarenMembers.Add(ir);
						}
						else
						{
							IInviteEmail inviteEmail = InviteEmailFactory.CreateInviteEmail_ToJoinGroup(ir);
							inviteEmail.SendingError += this.email_SendingError;
							inviteEmail.Send();
						}
						break;
					case GroupMembersRepository.GroupMembersRepositoryStatus.invitationAlreadyExists:
						errorInvites.Add(ir.Invite.Member.UserName.Address);
						break;
				}
			}
			if (notDorsarenMembers.Count > 0)
			{
				OnErrorCondition(ErrorConditionType.NoDorsarenAccount_InviteUsers, notDorsarenMembers);
			}
			if(errorInvites.Count > 0)
			{
				OnErrorCondition(ErrorConditionType.UsersAlreadyInvited, errorInvites);
			}
		}

		/// <summary>
		/// Reports each failed email as CouldNotSendEmail with the recipient as details.
		/// </summary>
		private void email_SendingError(object sender, SendingErrorEventArgs e)
		{
			log.Info("======== Sending Error Event Handled");
			this.OnErrorCondition(ErrorConditionType.CouldNotSendEmail, e.Recipient);
		}

		/// <summary>
		/// Any non-success status adds that member's group to the failure list.
		/// </summary>
		private void JoinGroupsCallBack(Dictionary<GroupMemberBound, GroupMembersRepository.GroupMembersRepositoryStatus> responses)
		{
			List<Group> groupsJoinFailed = new List<Group>();

			foreach (KeyValuePair<GroupMemberBound, GroupMembersRepository.GroupMembersRepositoryStatus> response in responses)
			{
				GroupMembersRepository.GroupMembersRepositoryStatus status = response.Value;
				switch (status)
				{
					case GroupMembersRepository.GroupMembersRepositoryStatus.success:
						break;
					default:
						groupsJoinFailed.Add(response.Key.Group);
						break;
				}
			}
			if (groupsJoinFailed.Count > 0)
			{
				OnErrorCondition(ErrorConditionType.FailedToJoinGroup, groupsJoinFailed);
			}

		}

		/// <summary>
		/// Uses whichever context Load or OnOk installed last. Send is synchronous, so a callback
		/// thread waits until the UI handlers return.
		/// </summary>
		public void OnErrorCondition(ErrorConditionType conditionType, object errorDetails)
		{
			if (this.context != null)
			{
				this.context.Send(
					delegate
					{
						if (this.ErrorCondition != null)
						{
							this.ErrorCondition(this, new ErrorConditionEventArgs(conditionType, errorDetails));
						}
					}, null);
			}
			else
			{
				if (this.ErrorCondition != null)
				{
					this.ErrorCondition(this, new ErrorConditionEventArgs(conditionType, errorDetails));
				}
			}
		}

		/// <summary>
		/// Only unauthorized results are reported. Server errors and successes are passed over.
		/// </summary>
		private void DeleteGroupInvitesCallback(Dictionary<GroupMemberBound, GroupInvitesRepository.GroupInviteRepositoryStatus> results)
		{
			var errors = new GroupMembersBound();
			foreach (KeyValuePair<GroupMemberBound, GroupInvitesRepository.GroupInviteRepositoryStatus> pair in results)
			{
				switch (pair.Value)
				{
					case GroupInvitesRepository.GroupInviteRepositoryStatus.unauthorized:
						errors.Members.Add(pair.Key);
						break;
					case GroupInvitesRepository.GroupInviteRepositoryStatus.success:
						break;
					case GroupInvitesRepository.GroupInviteRepositoryStatus.serverError:
						break;
				}
			}
			if (errors.Members.Count > 0)
			{
				this.OnErrorCondition(ErrorConditionType.FailedToRemoveInvite, errors);
			}
		}
	}

	/// <summary>
	/// Pairs a condition with untyped details, so handlers must cast ErrorDetails according to
	/// ConditionType.
	/// </summary>
	public class ErrorConditionEventArgs : EventArgs
	{
		private object errorDetails;
		public ErrorConditionType ConditionType
		{
			get { return conditionType; }
			set { conditionType = value; }
		}
		private ErrorConditionType conditionType;

		public object ErrorDetails
		{
			get { return errorDetails; }
			set { errorDetails = value; }
		}

		public ErrorConditionEventArgs()
			: base()
		{

		}

		public ErrorConditionEventArgs(ErrorConditionType condition, object errorDetails)
		{
			this.ConditionType = condition;
			this.ErrorDetails = errorDetails;
		}

	}

}
