/*
 * Pairs a role name, serialized as the role attribute, with a Group. Clone copies the role and
 * calls Group.Clone for the group, so Group must be set before cloning.
 */
using System;
using System.Xml.Serialization;

namespace Dorsaren.Domain.Group
{
    [Serializable]
    public class UserGroup
    {
        private string role;
        private Group group;

        [XmlAttribute(AttributeName = "role")]
        public string Role
        {
            get { return role; }
            set { role = value; }
        }

        public Group Group
        {
            get { return group; }
            set { group = value; }
        }

        public UserGroup Clone()
        {
            var result = new UserGroup()
                      {
                          Role = role,
                          Group = group.Clone()
                      };
            return result;
        }
    }
}
