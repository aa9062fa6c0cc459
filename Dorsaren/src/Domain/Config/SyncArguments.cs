using System.Collections.Generic;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.User;
using Dorsaren.Inf;

namespace Dorsaren.Domain.Config
{
    /// <summary>
    /// Arguments to the synchronization worker thread
    /// </summary>
    public class SyncArguments
    {
        /// <summary>
        /// Carries the clones to the worker, together with the ETags they started from, so the
        /// merge can compare them.
        /// </summary>
        private readonly SyncTypes syncTypes;
        public SyncTypes SyncTypes { get { return this.syncTypes; } }

        private readonly MasterConfiguration masterConfiguration;
        public MasterConfiguration MasterConfiguration { get { return this.masterConfiguration; } }

        private Configuration userConfiguration;
        public Configuration UserConfiguration { get { return userConfiguration; } set { userConfiguration = value; } }

        private UserGroups userGroups;
        public UserGroups UserGroups { get { return userGroups; } set { userGroups = value; } }

        private Dictionary<string, EntityTag> groupETags = new Dictionary<string, EntityTag>();

        /// <summary>
        /// Holds the ETag values taken from the live master objects when the arguments were built,
        /// not from the clones.
        /// </summary>
        public EntityTag UserConfigurationEtag { get; set; }
        public Dictionary<string, EntityTag> GroupETags { get { return this.groupETags; } }

        /// <summary>
        /// Creates an instance of the Sync arguments 
        /// </summary>
        /// <param name="syncTypes">sync types i.e. cache only etc.</param>
        /// <param name="masterConfiguration">configuration object that has image of this server state</param>
        /// <param name="userConfiguration">copy of configuration that is to be merged with the server state</param>
        /// <param name="userGroups">copy of groups that is to be merged with the server state</param>
        public SyncArguments(SyncTypes syncTypes, MasterConfiguration masterConfiguration,
                            Configuration userConfiguration, UserGroups userGroups)
        {
            this.syncTypes = syncTypes;
            this.masterConfiguration = masterConfiguration;
            this.userConfiguration = userConfiguration;
            this.userGroups = userGroups;
        }
    }
}
