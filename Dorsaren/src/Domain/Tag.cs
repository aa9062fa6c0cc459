using System;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using log4net;
using Dorsaren.Domain.Config;

namespace Dorsaren.Domain
{
    /// <summary>
    /// A tag's identity is its name alone, compared under the current culture with case ignored, so
    /// "Work" and "work" are the same tag in sets, dictionaries and sorts.
    /// </summary>
    [Serializable]
    public class Tag : IEquatable<Tag>, IComparable, IComparable<Tag>, IXmlSerializable
    {
        #region Internal
        #region Statics
        /// <summary>
        /// This must stay the same comparison that Equals and CompareTo use. Equal tags must
        /// produce equal hash codes, so changing one of the three without the others breaks hashed
        /// collections.
        /// </summary>
        private static readonly StringComparer internalNameComparer = StringComparer.CurrentCultureIgnoreCase;
        #endregion

        #region Locals
        private string _name;
        #endregion
        #endregion

        #region Build & Destroy
        public Tag()
        {}
        public Tag(string name)
        {
            _name = name;
        }
        #endregion

        #region Properties

        [XmlElement]
        public string Name
        {
            get { return _name; }
            set { _name = value;}
        }
        #endregion

        #region Other Methods
        public override string ToString()
        {
            return Name;
        }
        #endregion

        #region IEquatable<Tag> Members

        public bool Equals(Tag tag)
        {
            if (tag == null) return false;
            // Case is folded by the current culture's rules, matching internalNameComparer and
            // CompareTo.
            return string.Equals(_name, tag._name, StringComparison.CurrentCultureIgnoreCase);
        }
        /// <summary>
        /// Determines whether the specified object is a tag with the same name.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>
        /// True if the object equals the current tag.
        /// </returns>
        public override bool Equals(Object obj)
        {
            // If both are same instance, return true.
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return Equals(obj as Tag);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Use the Name's case insensitive hashcode.
            return internalNameComparer.GetHashCode(_name);
        }

        #endregion

        #region IComparable<Tag> Members
        /// <summary>
        /// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
        /// </summary>
        /// <param name="obj">An object to compare with this instance.</param>
        /// <returns>
        /// A value that indicates the relative order of the objects being compared. The return value has these meanings: Value Meaning Less than zero This instance precedes <paramref name="obj"/> in the sort order. Zero This instance occurs in the same position in the sort order as <paramref name="obj"/>. Greater than zero This instance follows <paramref name="obj"/> in the sort order.
        /// </returns>
        /// <exception cref="T:System.ArgumentException">
        /// 	<paramref name="obj"/> is not the same type as this instance. </exception>
        int IComparable.CompareTo(object obj)
        {
            // Any argument that is not a Tag, including null, throws instead of being ordered.
            if (!(obj is Tag))
            {
                throw new ArgumentException("Argument not a tag", "obj");
            }
            Tag tag = (Tag) obj;
            return CompareTo(tag);
        }

        public int CompareTo(Tag other)
        {
            // This is the same rule as Equals, so names that differ only in case compare as zero.
            return string.Compare(_name, other._name, true, CultureInfo.CurrentCulture);
        }
        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// No schema is supplied; ReadXml and WriteXml alone define the XML shape.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // The reader must be on an element that wraps a single Name element. The steps consume
            // the wrapper's start tag, then Name, then the wrapper's end tag, in that order.
            reader.ReadStartElement();
            _name = reader.ReadElementString("Name");
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            string ns = "http://www.vendor.example/dorsaren";
            // The Tag element and its Name child are both written in the same namespace.
            writer.WriteStartElement("Tag", ns);
            writer.WriteElementString("Name", ns, Name);
            writer.WriteEndElement();
        }

        #endregion
    }
}
