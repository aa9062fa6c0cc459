/*
 * Holds one sync conflict: a named item that is either personal or tied to a group address, plus a
 * settable resolution code. Only the resolution changes after construction.
 */
namespace Dorsaren.Model.Config.Sync
{
    public class SyncConflictItem
    {
        private readonly string name;
        private readonly string groupEmailAddress;
        /// <summary>
        /// Defaults to 0; the setter accepts any int.
        /// </summary>
        private int resolution;
        private readonly bool personal;

        /// <summary>
        /// Personal item; the group address stays null.
        /// </summary>
        public SyncConflictItem(string conflictItemName)
        {
            name = conflictItemName;
            personal = true;
        }

        /// <summary>
        /// Group item; the address is stored as given, without any check, so a null is kept.
        /// </summary>
        public SyncConflictItem(string conflictItemName, string groupEmailAddress)
        {
            name = conflictItemName;
            personal = false;
            this.groupEmailAddress = groupEmailAddress;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public int Resolution
        {
            get
            {
                return resolution;
            }
            set
            {
                resolution = value;
            }
        }

        public bool Personal
        {
            get
            {
                return personal;
            }
        }

        public string GroupEmailAddress
        {
            get
            {
                return groupEmailAddress;
            }
        }
    }
}
