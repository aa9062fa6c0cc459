/*
 * Wraps an email address as a mailto link that is stored and XML-serialized in the href attribute.
 * Every assignment to Uri, including the one in the constructor and any made by XmlSerializer,
 * adds the "mailto:" prefix when it is missing, so Address can strip it by length. Equality and
 * hashing use the whole link, ignoring case. Ordering uses the bare address and is case-sensitive.
 */
using System;
using System.Xml.Serialization;

namespace Dorsaren.Domain.Group
{
    [Serializable]
    public class MailLink : IEquatable<MailLink>, IComparable
    {
        private string uri;

        public MailLink()
        {
        }

        public MailLink(string uri)
        {
            Uri = uri;
        }

        [XmlAttribute(DataType = "anyURI", AttributeName = "href")]
        public string Uri
        {
            get { return uri; }
            set { uri = ConvertToHyperLink(value); }
        }

        private static string ConvertToHyperLink(string address)
        {
            if (address == null)
            {
                return address;
            }

            // The check is case-sensitive, so only a lowercase prefix counts as already present.
            if (!address.StartsWith("mailto:"))
            {
                return "mailto:" + address;
            }
            return address;
        }

        public string Address
        {
            get
            {
                if (uri == null)
                {
                    return uri;
                }
                return uri.Substring("mailto".Length + 1);
            }
        }
        #region IEquatable<MailLink> Members

        public bool Equals(MailLink mailLink)
        {
            if (mailLink == null)
            {
                return false;
            }

            // Two links with null uri are equal. The current-culture case-insensitive comparison
            // matches the comparer used in GetHashCode.
            return string.Equals(uri, mailLink.uri, StringComparison.CurrentCultureIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as MailLink);
        }

        public override int GetHashCode()
        {
            if (uri == null)
            {
                return 0;
            }
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(uri);
        }

        #endregion

        public MailLink Clone()
        {
            // The stored uri already has its prefix, so passing it through the setter leaves it
            // unchanged.
            return new MailLink(uri);
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            var mailLink = obj as MailLink;
            if (mailLink != null)
            {
                return Address.CompareTo(mailLink.Address);
            }
            // A null or non-MailLink argument sorts this instance after it.
            return 1;
        }

        #endregion

        public override string ToString()
        {
            return Address;
        }
    }
}
