/*
 * Keeps the user's groups in a binding list, serialised as repeated UserGroup elements, and looks
 * up groups by email address across that list. There are two ways to copy it. Clone rebuilds the
 * list item by item through UserGroup.Clone. CloneUsingSerializer round-trips the whole object
 * graph through BinaryFormatter, which requires every type it reaches to be marked Serializable.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Binary;

namespace Dorsaren.Domain.Group
{
    [Serializable]
    [XmlRoot(Namespace = "http://www.zaltefen.net/dorsaren", IsNullable = false)]
    public class UserGroups
    {
        /// <summary>
        /// The field is typed as BindingList but filled with a BindingListView, so an instance
        /// created by Clone also starts with a BindingListView.
        /// </summary>
        private BindingList<UserGroup> children = new BindingListView<UserGroup>();

        private string href;

        [XmlAttribute(DataType = "anyURI", AttributeName = "href")]
        public string Href
        {
            get { return href; }
            set { href = value; }
        }

        [XmlElement(ElementName = "UserGroup")]
        public BindingList<UserGroup> Children
        {
            get { return children; }
            set { children = value; }
        }

        public UserGroups Clone()
        {
            UserGroups userGroups = new UserGroups();
            userGroups.Href = Href;
            foreach (UserGroup g in this.children)
            {
                UserGroup group = g.Clone();
                userGroups.Children.Add(group);
            }
            return userGroups;
        }

        public UserGroups CloneUsingSerializer()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, this);
            stream.Seek(0, SeekOrigin.Begin);
            return (UserGroups)formatter.Deserialize(stream);
        }

        /// <summary>
        /// Returns the name of the first group whose EmailLink matches. If none matches, it falls
        /// back to the address itself, so the caller always gets text to display. link must not be
        /// null.
        /// </summary>
        public string FindGroupNameForEmailAddress(MailLink link)
        {
            foreach (UserGroup userGroup in children)
            {
                if (userGroup.Group.EmailLink.Equals(link))
                {
                    return userGroup.Group.Name;
                }
            }
            return link.Address;
        }
        
        /// <summary>
        /// Compares Group.Email.Address with string Equals, which is ordinal and case-sensitive,
        /// unlike the MailLink comparisons in the other two lookups. Returns null when no group
        /// matches.
        /// </summary>
        public Group FindGroupForEmailAddress(String address)
        {
            foreach (UserGroup userGroup in children)
            {
                if (userGroup.Group.Email.Address.Equals(address))
                {
                    return userGroup.Group;
                }
            }
            return null;
        }

        /// <summary>
        /// Wraps the string in a MailLink first, so the test uses MailLink equality against
        /// Group.Email.
        /// </summary>
        public bool IsUserGroup(string groupEmail)
        {
            MailLink link = new MailLink(groupEmail);
            foreach (UserGroup userGroup in children)
            {
                if (userGroup.Group.Email.Equals(link))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
