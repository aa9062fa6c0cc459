/*
 * Holds a list of group member entries behind a settable property. The parameterless constructor
 * starts with an empty list, so Members is non-null until a caller assigns null.
 */
using System.Collections.Generic;

namespace Dorsaren.Domain.Group
{
    class GroupMembersBound
    {
        #region Fields

        private List<GroupMemberBound> members;

        #endregion

        #region Properties

        public List<GroupMemberBound> Members
        {
            get
            {
                return members;
            }
            set
            {
                members = value;
            }
        }

        #endregion

        #region Constructors

        public GroupMembersBound ()
        {
            members = new List<GroupMemberBound>();
        }

        public GroupMembersBound(List<GroupMemberBound> members)
        {
            // Keeps the caller's list reference, so later changes made through either reference
            // are seen by both.
            this.members = members;
        }

        #endregion

        
    }
}
