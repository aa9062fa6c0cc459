/*
 * Holds a group that can be serialized to XML and whose identity is its mail link. Equality and
 * the hash code depend only on the email field, so two groups with equal links compare equal
 * whatever their names, search templates or tags.
 */
using System;
using System.Xml.Serialization;

namespace Dorsaren.Domain.Group
{
	[Serializable]
    [XmlRoot(Namespace = "http://www.zaltefen.net/dorsaren")]
	public class Group : IEquatable<Group>
	{
		private string href;
		private string name;
		private MailLink email;
		private TemplateLink searchUri;
        private GroupTags groupTags = new GroupTags();

        public Group() { }

		public Group(MailLink email)
		{
			this.email = email;
		}

		[XmlAttribute(AttributeName = "href", DataType = "anyURI")]
		public string Href
		{
			get { return href; }
			set { href = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

        public MailLink Email
		{
			get { return email; }
			set { email = value; }
		}

		/// <summary>
		/// Second property over the same email field; XmlIgnore keeps it out of the XML so the link
		/// is written only once, under Email.
		/// </summary>
		[XmlIgnore]
		public MailLink EmailLink
		{
			get { return email; }
			set { email = value; }
		}

		public TemplateLink SearchUri
		{
			get { return searchUri; }
			set { searchUri = value; }
		}

        public GroupTags GroupTags
        {
            get { return groupTags; }
            set { groupTags = value; }
        }

		public bool Equals(Group group)
		{
			if (group == null)
			{
				return false;
			}

			// Object.Equals treats two null links as equal, so groups that have no email are equal
			// to each other.
			return Object.Equals(this.email, group.email);
		}

		public override bool Equals(object obj)
		{
			// If both are null, or both are same instance, return true.
			if (Object.ReferenceEquals(this, obj))
			{
				return true;
			}

			return Equals(obj as Group);
		}

		public override int GetHashCode()
		{
			// Returning 0 when there is no link matches Equals, where any two groups with null
			// links are equal.
			if (email != null)
			{
				return email.GetHashCode();
			}
			return 0;
		}

		/// <summary>
		/// Copies Href and Name as they are and takes the Clone of the link, the search template
		/// and the tags.
		/// </summary>
		public Group Clone()
		{
			return new Group {
				Href = href,
				Name = name,
				Email = email.Clone(),
				SearchUri = searchUri.Clone(),
                GroupTags = groupTags.Clone()
			};
		}

		public override string ToString()
		{
			return this.Name;
		}
	}
}
