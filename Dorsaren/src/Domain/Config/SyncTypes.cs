/*
 * Describes what one synchronization should do: how to sync the user configuration, a default sync
 * type for groups with per-group overrides keyed by group email, and whether results are cached
 * locally. The SyncGroups and SyncUserConfiguration properties reduce these settings to yes/no
 * answers that decide which parts of a sync run.
 */
using System.Collections.Generic;

namespace Dorsaren.Domain.Config
{
    /// <summary>
    /// Synchronization type
    /// </summary>
    public class SyncTypes
    {
        public SyncType userConfiguration;
        public SyncType defaultGroupsType;
        private readonly Dictionary<string, SyncType> groupSyncTypes = new Dictionary<string, SyncType>();
        private readonly bool cacheLocally = true;

        public SyncTypes(SyncType userConfiguration, SyncType defaultGroupsType, bool cacheLocally)
        {
            this.cacheLocally = cacheLocally;
            this.userConfiguration = userConfiguration;
            this.defaultGroupsType = defaultGroupsType;
        }

        public void SetGroupSyncType(string groupEmail, SyncType type)
        {
            // Dictionary.Add throws if the same group email is set twice.
            this.groupSyncTypes.Add(groupEmail, type);
        }

        public SyncType GetGroupSyncType(string groupEmail)
        {
            if (this.groupSyncTypes != null)
            {
                SyncType type;
                // A missing key leaves type at default(SyncType), so unknown groups and groups
                // mapped to the default value both fall back to defaultGroupsType.
                this.groupSyncTypes.TryGetValue(groupEmail, out type);
                if (type != default(SyncType))
                {
                    return type;
                }
            }
            return this.defaultGroupsType;
        }

        public Dictionary<string, SyncType> GroupSyncTypes
        {
            get { return this.groupSyncTypes; }
        }

        public bool CacheLocally
        {
            get { return this.cacheLocally; }
        }

        public bool SyncGroups
        {
            get
            {
                foreach (KeyValuePair<string, SyncType> groupSyncKey in this.GroupSyncTypes)
                {
                    // Any override other than none or the default value turns group sync on, even
                    // when defaultGroupsType is none.
                    if (groupSyncKey.Value != SyncType.none && groupSyncKey.Value != default(SyncType))
                    {
                        return true;
                    }
                }
                if (this.defaultGroupsType != SyncType.none && this.defaultGroupsType != SyncType.notset)
                {
                    return true;
                }
                return false;
            }
        }

        public bool SyncUserConfiguration
        {
            get
            {
                return this.userConfiguration != SyncType.none && this.userConfiguration != SyncType.notset;
            }
        }

        public override string ToString()
        {
            return string.Format("UserType:{0};GroupType:{1}", this.userConfiguration, this.defaultGroupsType);
        }
    }
}
