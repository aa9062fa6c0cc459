/*
 * Carries the state of one configuration synchronization. The master configuration and the
 * original arguments stay fixed. The user configuration and user groups start from the arguments
 * and can be replaced through setters as synchronization proceeds, and the group-conflict flag
 * starts false. The setters change only this result's fields and leave the arguments object as it
 * was.
 */
using Dorsaren.Domain.Group;
using Dorsaren.Domain.User;

namespace Dorsaren.Domain.Config
{
    public class ConfigurationSynchronizationResult
    {
        readonly SyncArguments arguments;
        Configuration userConfiguration;
        UserGroups userGroups;
        bool groupsConflict;
        public ConfigurationSynchronizationResult(SyncArguments arguments)
        {
            this.arguments = arguments;
            userGroups = arguments.UserGroups;
            userConfiguration = arguments.UserConfiguration;
        }

        public MasterConfiguration MasterConfiguration
        {
            get
            {
                // Read through the arguments on every access, so it has no setter and always
                // matches what the arguments hold.
                return arguments.MasterConfiguration;
            }
        }

        public Configuration UserConfiguration
        {
            get { return userConfiguration; }
            set { userConfiguration = value; }
        }

        public UserGroups UserGroups
        {
            get { return userGroups; }
            set { userGroups = value; }
        }

        public bool GroupsConflict
        {
            get { return groupsConflict; }
            set { groupsConflict = value; }
        }

        public SyncArguments Arguments
        {
            get { return arguments; }
        }
    }
}
