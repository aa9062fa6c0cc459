using System;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using Dorsaren.Domain.Config;

namespace Dorsaren.Model.Config.Sync
{
	/// <summary>
	/// View model for the sync status display. Each SyncState maps to one set of enable flags and a
	/// status text, and most of them raise PropertyChanged so bound controls follow the state.
	/// </summary>
	public class SyncConfigModel : INotifyPropertyChanged
	{
		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

		public enum SyncState
		{
			notSynchronized,
			synchronized,
			synchronizing,
			downloading,
			conflict,
			error
		}

		private string syncStatusText;
		private bool cancelSyncEnabled;
		private bool showConflictEnabled;
		private bool synchronizedEnabled;
		private bool notSynchronizedEnabled;
		private bool errorEnabled;
		private bool syncInProgress;
		private IWebServiceProxy webServices;
		private MasterConfiguration masterConfiguration;
		private ConfigurationSynchronizer synchronizer;
		private Control control;
		private SyncState syncState;
		/// <summary>
		/// Holds the state from before the last real change, so CancelSync can put the display back
		/// to it.
		/// </summary>
		private SyncState previousSyncState;

		public delegate void SyncConfigCompleteHandler(object sender, SyncEventArgs e);
		public event SyncConfigCompleteHandler SyncConfigComplete;

		public SyncConfigModel()
		{
			UpdateState( SyncState.notSynchronized );
		}

		// Properties.
		public SyncState CurrentSyncState
		{
			get { return syncState; }
			set { SetSyncState( value ); }
		}

		public Control Control
		{
			get { return control; }
			set { control = value; }
		}

		public string SyncStatusText
		{
			get { return syncStatusText; }
			set 
			{ 
				syncStatusText = value;
				OnPropertyChanged( "SyncStatusText" ); 
			}
		}

		public bool CancelSyncEnabled
		{
			get { return cancelSyncEnabled; }
			set 
			{ 
				cancelSyncEnabled = value; 
				OnPropertyChanged( "CancelSyncEnabled" );
			}
		}

		public bool ShowConflictEnabled
		{
			get { return showConflictEnabled; }
			set 
			{ 
				showConflictEnabled = value; 
				OnPropertyChanged( "ShowConflictEnabled" );
			}
		}

		public bool SynchronizedEnabled
		{
			get { return synchronizedEnabled; }
			set 
			{
				synchronizedEnabled = value; 
				OnPropertyChanged( "SynchronizedEnabled" );
			}
		}

		public bool NotSynchronizedEnabled
		{
			get { return notSynchronizedEnabled; }
			set 
			{ 
				notSynchronizedEnabled = value; 
				OnPropertyChanged( "NotSynchronizedEnabled" );
			}
		}

		public bool ErrorEnabled
		{
			get { return errorEnabled; }
			set { errorEnabled = value; }
		}

		public bool SyncInProgress
		{
			get { return syncInProgress; }
			set
			{
				syncInProgress = value;
				OnPropertyChanged( "SyncInProgress" );
			}
		}

		public IWebServiceProxy WebServices
		{
			get { return webServices; }
			set { webServices = value; }
		}

		public MasterConfiguration MasterConfiguration
		{
			get { return masterConfiguration; }
			// The value must not be null, because the handler is attached straight away.
			set 
			{ 
				masterConfiguration = value;

				masterConfiguration.PropertyChanged += masterConfiguration_PropertyChanged;
			}
		}

		private void masterConfiguration_PropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			// changes to the master config bring about a change to the sync state
			// because the master config is observable, we can detect a change that
			// means that we need to roundtrip the configuration
			if ( e.PropertyName.Equals( "LocallyModified" ) && masterConfiguration.LocallyModified )
			{
				// a change originally would set the state...now this is done but flagging
				// locally modified, so we pick up the change through the propery change event
				SetSyncState(SyncState.notSynchronized);

				// we'll use this flag to determine what gets uploaded
				masterConfiguration.SyncRequired = true;
			}
		}

		// Events.
		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
		}

		// Public functions.
		public void RunSync( SyncType syncType, bool cacheLocally )
		{
			//variables for requested sync types
			SyncType requestedGroupSyncType;
			SyncType requestedUserSyncType;

			//if we are downloading... we'll want to override the operation
			//that gets properly passed into this method
			if ( syncType == SyncType.downloadOnly)
			{
			    // Download-only runs both personal and group as useRemote, so the server copy
			    // replaces the local one.
			    requestedUserSyncType = requestedGroupSyncType = SyncType.useRemote;
			}
			// Otherwise, we'll match the sync types to the 
			// requested operation (only for admin - though
			// the UI should already prevent a non-admin from
			// having the flag passed in to this routine)... 
			else
			{
				requestedGroupSyncType = requestedUserSyncType = syncType;
			}

			// we really don't use the user info (all that gets roamed to the server - and set 
			// up the sync types to reflect this... this prevents a noop sync in the event that
			// only a roaming change was made (done when a user creates a 'new' personal bundle)..
			SyncType syncUser = MasterConfiguration.UserConfiguration.ConfigurationRoaming ? requestedUserSyncType : SyncType.none;

			// Personal sync is none unless the user configuration is roaming, so a non-roaming
			// change alone turns on no personal sync.
			SyncTypes syncTypes = new SyncTypes(syncUser, requestedGroupSyncType, cacheLocally );

			// if we are downloading (admin and visibility on)... change the state 
			// (otherwise change the state to reflect that sync types on).
			if (syncType == SyncType.downloadOnly)
				SetSyncState(SyncState.downloading);
			// change the state to reflect this (either download is on or upload is on)...
			// we use 'synchronizing' status to reflect either condition
			else if (syncTypes.SyncGroups || syncTypes.SyncUserConfiguration)
			{
				// If neither groups nor personal sync are on, the state stays as it was, but the
				// synchronizer still runs.
				SetSyncState(SyncState.synchronizing);
			}

			//client synchronization...
			ConfigurationSynchronizer s = CreateSynchronizer();
			// This returns at once. The result arrives through synchronizer_SyncCompleted, and any
			// earlier run has already been cancelled by CreateSynchronizer.
			s.RunSynchronizationAsynchronous( syncTypes );
		}

		// Private functions.
		private void SetSyncState( SyncState state )
		{
			// don't do anything if we've already set the same state...
			if (syncState == state)
				return;

			// This is only reached on a real change, so repeating a state never overwrites the
			// saved previous state.
			previousSyncState = syncState;
			syncState = state;

			UpdateState(state);
		}

		/// <summary>
		/// Every flag is written for every state, so exactly one status indicator is on afterwards.
		/// </summary>
		private void UpdateState(SyncState state)
		{
			switch (state)
			{
				case SyncState.notSynchronized:
					ErrorEnabled = false;
					SynchronizedEnabled = false;
					NotSynchronizedEnabled = true;
					CancelSyncEnabled = false;
					ShowConflictEnabled = false;
					SyncStatusText = Properties.Resources.Sync_NotSynchronized;
					SyncInProgress = false;
					break;

				case SyncState.synchronized:
					ErrorEnabled = false;
					SynchronizedEnabled = true;
					NotSynchronizedEnabled = false;
					CancelSyncEnabled = false;
					ShowConflictEnabled = false;
					SyncStatusText = Properties.Resources.Sync_Synchronized;
					SyncInProgress = false;
					break;

				case SyncState.synchronizing:
					ErrorEnabled = false;
					SynchronizedEnabled = false;
					NotSynchronizedEnabled = false;
					CancelSyncEnabled = true;
					ShowConflictEnabled = false;
					SyncStatusText = Properties.Resources.Sync_Synchronizing;
					SyncInProgress = true;
					break;

				case SyncState.downloading:
					ErrorEnabled = false;
					SynchronizedEnabled = false;
					NotSynchronizedEnabled = false;
					CancelSyncEnabled = true;
					ShowConflictEnabled = false;
					SyncStatusText = Properties.Resources.Sync_DownloadOnly;
					SyncInProgress = true;
					break;

				case SyncState.conflict:
					ErrorEnabled = false;
					SynchronizedEnabled = false;
					NotSynchronizedEnabled = false;
					CancelSyncEnabled = false;
					ShowConflictEnabled = true;
					SyncStatusText = Properties.Resources.Sync_Conflict;
					SyncInProgress = false;
					break;

				case SyncState.error:
					ErrorEnabled = true;
					SynchronizedEnabled = false;
					NotSynchronizedEnabled = false;
					CancelSyncEnabled = false;
					ShowConflictEnabled = false;
					SyncStatusText = Properties.Resources.Sync_Error;
					SyncInProgress = false;
					break;
			}
		}

		private ConfigurationSynchronizer CreateSynchronizer()
		{
			//if there is already an instance... clean it up
			if ( synchronizer != null )
			{
				synchronizer.SyncCompleted -= synchronizer_SyncCompleted;
				synchronizer.Cancel();
				synchronizer = null;
			}

			// create the new instance and add the sync listener..
			synchronizer = new ConfigurationSynchronizer( webServices, masterConfiguration );
			synchronizer.SyncCompleted += synchronizer_SyncCompleted;

			return synchronizer;
		}

		void synchronizer_SyncCompleted( object sender, SyncEventArgs e )
		{
			log.Info("Completing sync ...");

			// if we had an error...update the state appropriately and skip the subsequent config changed event
			if ( ( e.Status & SyncEventArgs.SyncCompletionStatus.error ) != 0 )
			{
				SetSyncState( SyncState.error );
			}
			// conflict = both user and group scenarios...
			else if ( ( e.Status & SyncEventArgs.SyncCompletionStatus.conflictMask ) != 0 )
			{
				SetSyncState( SyncState.conflict );
			}
			// only flag this as a configuration change on upload...
			else if ( e.types.SyncGroups || e.types.SyncUserConfiguration )
			{
				// change the state to not dirty if we've been synchronized
				SetSyncState( masterConfiguration.LocallyModified ? SyncState.notSynchronized : SyncState.synchronized );
			}

			// fire off the event..
			OnSyncConfigComplete( e );
		}

		/// <summary>
		/// Does nothing, and raises no event, when no synchronizer exists.
		/// </summary>
		public void CancelSync()
		{
			if (synchronizer != null)
			{
				synchronizer.Cancel();
				synchronizer.SyncCompleted -= synchronizer_SyncCompleted;
				synchronizer = null;

				// reset the state when cancel happens in the background..but we need to reset it
				// must be before we broadcast this event in case the client checks the state...if we
				// don't do this the reset...then we notify us in .synchronized when this is really
				// not the case!!!
				ResetSyncState();

				OnSyncConfigComplete(new SyncEventArgs(SyncEventArgs.SyncCompletionStatus.cancel));
			}
		}

		/// <summary>
		/// This bypasses SetSyncState, so previousSyncState is kept and UpdateState runs even if
		/// the state is unchanged.
		/// </summary>
		private void ResetSyncState()
		{
			syncState = previousSyncState;

			UpdateState(syncState);
		}

		private void OnSyncConfigComplete(SyncEventArgs e)
		{
			if (SyncConfigComplete != null)
				SyncConfigComplete( this, e );
		}

		#region Setup on Conflictions

		/// <summary>
		/// The personal item comes first, then groups in Children order. The list is empty when
		/// nothing is in conflict.
		/// </summary>
		public BindingList<SyncConflictItem> GetConflictItems()
		{
			BindingList<SyncConflictItem> items = new BindingList<SyncConflictItem>();

			// user configuration first...
			if ( masterConfiguration.UserConfiguration.Conflict )
			{
				items.Add( new SyncConflictItem( Dorsaren.Properties.Resources.Config_TagsPersonalBundle ) );
			}

			// now all the groups
			foreach ( Domain.Group.UserGroup ug in masterConfiguration.UserGroups.Children )
			{
				if ( ug.Group.GroupTags.CachedTags.Conflict )
				{
					// The group email address is the key that SetupSyncTypes later passes to
					// SetGroupSyncType.
					items.Add( new SyncConflictItem( ug.Group.Name, ug.Group.EmailLink.Address ) );
				}
			}

			return items;
		}

		public void ResolveConflicts( BindingList<SyncConflictItem> conflictItems )
		{
			// The state is set before the synchronizer starts, so the display shows synchronizing
			// while conflicts are resolved.
			SetSyncState( SyncState.synchronizing );
			SyncTypes types = SetupSyncTypes( conflictItems );

			ConfigurationSynchronizer s = CreateSynchronizer();
			s.RunSynchronizationAsynchronous( types );
		}

		/// <summary>
		/// Personal and any group not listed stay none. If the personal item appears twice, the
		/// last resolution wins.
		/// </summary>
		private static SyncTypes SetupSyncTypes( BindingList<SyncConflictItem> items )
		{
			// create a new set...(default to none)
			SyncTypes types = new SyncTypes( SyncType.none, SyncType.none, false );

			foreach ( SyncConflictItem item in items )
			{
				// user configuration first (always as admin can download everything)
				// need to initially qualify user vs group..
				if ( item.Personal )
					types.userConfiguration = GetSyncType( item.Resolution );
				else
					types.SetGroupSyncType( item.GroupEmailAddress, GetSyncType( item.Resolution ));
			}

			return types;
		}

		/// <summary>
		/// 1 means keep local and 2 means take remote. Any other value, such as 0, gives none, so
		/// that item is not synced.
		/// </summary>
		private static SyncType GetSyncType( int resolution )
		{
			SyncType type;

			switch ( resolution )
			{
				case 1:
					type = SyncType.useLocal;
					break;

				case 2:
					type = SyncType.useRemote;
					break;

				default:
					type = SyncType.none;
					break;
			}

			return type;
		}
		#endregion
	}
}
