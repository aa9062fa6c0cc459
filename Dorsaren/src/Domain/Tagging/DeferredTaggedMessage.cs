/*
 * Holds a message entry id together with a tag string and a date, and can be serialized. Equality
 * and hashing use only EntryId, so two instances with the same id but different tags or dates are
 * equal and count as one in a hash set or dictionary.
 */
using System;
using System.Xml.Serialization;

namespace Dorsaren.Domain.Tagging
{
    [Serializable]
    [XmlRoot(Namespace = "http://www.tagvendor.example/tagging")]
    public class DeferredTaggedMessage : IEquatable<DeferredTaggedMessage>
    {
        public DeferredTaggedMessage(string entryId)
        {
            EntryId = entryId;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while reading
        /// XML.
        /// </summary>
        public DeferredTaggedMessage()
        {
        }

        public DeferredTaggedMessage(string entryId, string tags, DateTime dateTime)
        {
            EntryId = entryId;
            Tags = tags;
            Date = dateTime;
        }
        public string EntryId { get; set; }
        public string Tags { get; set; }
        public DateTime Date { get; set; }

        #region IEquatable<DeferredTaggedMessage> Members

        public bool Equals(DeferredTaggedMessage obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The static object.Equals treats two null ids as equal and otherwise compares the
            // strings by value.
            return Equals(obj.EntryId, EntryId);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type must match, so an instance of a subclass never equals an instance of
            // this class.
            if (obj.GetType() != typeof(DeferredTaggedMessage)) return false;
            return Equals((DeferredTaggedMessage)obj);
        }

        public override int GetHashCode()
        {
            // A null id hashes to 0, which stays consistent with Equals treating two null ids as
            // equal.
            return (EntryId == null ? 0 : EntryId.GetHashCode());
        }

        #endregion
    }
}
