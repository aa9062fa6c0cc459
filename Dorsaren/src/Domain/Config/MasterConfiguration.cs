/*
 * Merges a user's personal configuration and the groups they belong to into one
 * ConsolidatedTagBundles view, and reports whether any of it has local edits. Reset takes a new
 * configuration and group list. Set subscribes to change events, swaps in the new state and
 * reloads every bundle inside a BeginLoad/EndLoad bracket, then raises ConfigurationChanged. Any
 * "LocallyModified" change from a configuration's tag collections or a group's cached tags is
 * raised again as this object's own LocallyModified notification.
 */
namespace Dorsaren.Domain.Config
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using Domain.Group;
    using Domain.User;
    using log4net;

    /// <summary>
    /// Holds consolidated and master configuration info.
    /// </summary>
    public class MasterConfiguration : INotifyPropertyChanged
    {
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);        
        private bool syncRequired;
        private readonly ConsolidatedTagBundles allBundles;
        /// <summary>
        /// Both fields start as empty instances, so LocallyModified, IsMyTag and the UserGroups
        /// setter work before the first Reset; the setter needs userGroups to be non-null because
        /// it edits this instance in place.
        /// </summary>
        private Configuration userConfiguration = new Configuration();
        private UserGroups userGroups = new UserGroups();
        private readonly ConsolidatedTags allTags = new ConsolidatedTags();

        public MasterConfiguration()
        {
            // The bundles are built over the same ConsolidatedTags instance that AllTags exposes,
            // so both views share one tag set.
            allBundles = new ConsolidatedTagBundles(allTags);
        }

        public bool SyncRequired
        {
            get { return syncRequired; }
            set { syncRequired = value; }
        }

        public ConsolidatedTagBundles AllBundles
        {
            get { return allBundles; }
        }

        public ConsolidatedTags AllTags
        {
            get { return allTags; }
        }

        public bool LocallyModified
        {
            get
            {
                // Returns true at the first group whose cached tags are locally modified; the
                // personal configuration is checked only when no group is, and an empty group list
                // leaves the answer to the configuration alone.
                bool locallyModified = false;

                if (userGroups != null)
                {
                    // Check to see if we have any locally modified group configs
                    foreach (UserGroup ug in userGroups.Children)
                    {
                        locallyModified = ug.Group.GroupTags.CachedTags.LocallyModified;
                        if (locallyModified)
                            break;
                    }
                }

                // Check to see if the user's personal tags have been modified
                if (!locallyModified && userConfiguration != null)
                {
                    locallyModified = userConfiguration.LocallyModified;
                }

                return locallyModified;
            }
        }

        /// <summary>
        /// Caches the current tag bundle trees and does change detection
        /// This is required before doing a SaveUserData()
        /// </summary>
        public void PrepareForSync()
        {
            allBundles.SyncTagBundleTrees();
        }

        public void Reset(Configuration configuration, UserGroups groups)
        {
            this.Set(configuration, groups);            
        }
  
        private void Set(Configuration configuration, UserGroups groups)
        {         
            // BeginLoad's result goes to EndLoad in the finally block, so EndLoad runs with it
            // even if a load step throws.
            bool currentBundleLoaded = allBundles.BeginLoad();
            try
            {
                // Handlers are attached only when a different configuration instance arrives, so
                // calling Reset again with the same instance does not subscribe a second time.
                if (configuration != this.userConfiguration)
                {
                    log.Info("Setting configuration");
                    configuration.Tags.PropertyChanged += Config_PropertyChanged;
                    configuration.OtherPeoplesTags.PropertyChanged += Config_PropertyChanged;
                    configuration.AllTagsSettings.PropertyChanged += Config_PropertyChanged;
                    configuration.PropertyChanged += Config_PropertyChanged;
                    // Gives the tag settings a reference to the configuration that owns them.
                    configuration.AllTagsSettings.Configuration = configuration;
                }

                UserConfiguration = configuration;
                UserGroups = groups;

                // The bundles are cleared and rebuilt from scratch: group tags are loaded by group
                // name first, then personal and other people's tags, then settings, toolbar tags
                // and auto-assignments.
                allBundles.Clear();
                foreach (UserGroup ug in groups.Children)
                {
                    allBundles.LoadGroupTags(ug.Group.Name, ug.Group.GroupTags.Tags);
                    ug.Group.GroupTags.CachedTags.Tags.PropertyChanged += Config_PropertyChanged;
                }

                allBundles.LoadPersonalTags(configuration.Tags);                
                allBundles.LoadOtherPeoplesTags(configuration.OtherPeoplesTags);
                allBundles.TagsSettings = configuration.AllTagsSettings;
                allBundles.ToolBarTags = configuration.ToolBarTags;
                allBundles.TagAutoAssignments = configuration.TagAutoAssignments;                
                
                // notify any subscribers that a new tag config is available.
                OnConfigurationChanged();                                
            }
            finally
            {
                allBundles.EndLoad(currentBundleLoaded);
            }            
        }

        private void Config_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {            
            // Only "LocallyModified" is passed on; other property changes from the watched objects
            // are ignored.
            if (e.PropertyName.Equals("LocallyModified"))
            {
                OnPropertyChanged("LocallyModified");
            }
        }

        public Configuration UserConfiguration
        {
            get { return userConfiguration; }
            private set
            {                              
                userConfiguration = value;
                OnPropertyChanged("UserConfiguration");                
            }   
        }

        public UserGroups UserGroups
        {              
            get { return userGroups; }                    
            private set
            {
                // This compares references, so handing in the instance already held does nothing.
                if (userGroups == value)
                    return;

                // we can't just swap out the user groups or the ClientData will get disconnected.
                // we need to preserve the instance and just replace the attributes and children.
                userGroups.Href = value.Href;                
                // List-change events are switched off while the list is cleared and refilled, and
                // ResetBindings then sends one reset to bound listeners. For example, replacing 3
                // groups with 2 gives one notification instead of one for the clear plus one for
                // each added group.
                userGroups.Children.RaiseListChangedEvents = false;             
                try
                {
                    userGroups.Children.Clear();
                    foreach (UserGroup ug in value.Children)
                        userGroups.Children.Add(ug);
                }
                finally
                {
                    userGroups.Children.RaiseListChangedEvents = true;
                    userGroups.Children.ResetBindings();
                }
            }
        }

        /// <summary>
        /// Passes straight through to the bundles; nothing is stored on this object.
        /// </summary>
        public ICategories Categories
        {          
            get
            {
                return allBundles.Categories;
            }
            set
            {                               
                allBundles.Categories = value;
            }        
        }

        public MasterConfiguration Clone()
        {
            // The bundle trees are synced first so that cached changes are part of the groups and
            // configuration copied below.
            PrepareForSync();

            MasterConfiguration clone = new MasterConfiguration();

            UserGroups groupsCopy = userGroups.CloneUsingSerializer();
            Configuration configCopy = userConfiguration.CloneUsingSerializer();
            // Reset on a fresh instance builds that instance's own tag set and bundles from the
            // copies and subscribes it to their events.
            clone.Reset(configCopy, groupsCopy);
            return clone;
        }
       
        #region Determine if my tag

        /// <summary>
        /// Quick check to see if tag is a personal or group level tag.
        /// Note that PrepareForSync() must have been called if this is operating on a tag from a tag tree.
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public bool IsMyTag(Tag tag)
        {
            // Personal tags are checked before group tags, and groups whose Tags is null are
            // skipped.
            if (userConfiguration.Tags.Contains(tag))
                return true;

            foreach (UserGroup ug in userGroups.Children)
            {
                Tags groupTags = ug.Group.GroupTags.Tags;
                if (groupTags != null && groupTags.Contains(tag))
                    return true;
            }

            return false;
        }        
        #endregion        

        /// <summary>
        /// NonSerialized on the event's backing field keeps subscribers out of serialized data.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler ConfigurationChanged;

        /// <summary>
        /// This is public, so code outside Set can also announce a configuration change.
        /// </summary>
        public void OnConfigurationChanged()
        {
            if (ConfigurationChanged != null)
                ConfigurationChanged(this, new EventArgs());
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {            
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }    
}
