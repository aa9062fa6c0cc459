/*
 * WatchedConversation holds a conversation ID, a tags string, a last-used date and a muted flag,
 * and does its own XML serialization. Every constructor with arguments chains into the
 * four-argument one, filling in DateTime.Now, an empty tags string or an unmuted flag as needed.
 * ReadXml expects child elements in the order WriteXml writes them. Each read value is converted
 * by GetCreationDate or GetIsMutedFlag, and neither one throws on bad text.
 */
using System;
using System.Globalization;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Dorsaren.Domain.ConversationTagging
{
    /// <summary>
    /// Equality uses only ConversationID and IsMuted. TagsString and LastUsed are ignored, and
    /// GetHashCode follows the same rule.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "http://www.zaltefen.net/dorsaren")]
    public class WatchedConversation : IXmlSerializable, IEquatable<WatchedConversation>
    {
        public string ConversationID { get; set; }
        public string TagsString { get; set; }
        public DateTime LastUsed { get; set; }
        public bool IsMuted { get; set; }

        public WatchedConversation()
        {
            // XmlSerializer needs this constructor, and ReadXml sets IsMuted only when that
            // element is present, so this default is what an unmuted record keeps.
            IsMuted = false;
        }

        /// <summary>
        /// Muted entries carry an empty tags string.
        /// </summary>
        public WatchedConversation(string ConversationID, bool isMuted):this(ConversationID, "", DateTime.Now, isMuted)
        {

        }

        public WatchedConversation(string ConversationID, bool isMuted, DateTime LastUsed)
            : this(ConversationID, "", LastUsed, isMuted)
        {

        }

        public WatchedConversation(string ConversationID, string TagsString)
            : this(ConversationID, TagsString, DateTime.Now, false)
        {

        }

        public WatchedConversation(string ConversationID, string TagsString, DateTime LastUsed)
            : this(ConversationID, TagsString, LastUsed, false)
        {

        }

        /// <summary>
        /// No argument is checked, so a null ID or tags string is stored as is.
        /// </summary>
        public WatchedConversation(string ConversationID, string TagsString, DateTime LastUsed, bool IsMuted)
        {
            this.ConversationID = ConversationID;
            this.TagsString = TagsString;
            this.LastUsed = LastUsed;
            this.IsMuted = IsMuted;
        }

        public bool Equals(WatchedConversation obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Static object.Equals lets two null IDs match, and strings compare ordinally and
            // case-sensitively.
            if (Equals(obj.ConversationID, ConversationID))
            {
                return obj.IsMuted.Equals(IsMuted);
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check means a subclass instance never equals a WatchedConversation
            // through this overload.
            if (obj.GetType() != typeof(WatchedConversation)) return false;
            return Equals((WatchedConversation)obj);
        }

        public override int GetHashCode()
        {
            // For example, a null ID on a muted entry gives 0 * 397 ^ 1 = 1, because a bool hashes
            // to 1 for true and 0 for false.
            return ((ConversationID != null ? ConversationID.GetHashCode() : 0) * 397) ^ IsMuted.GetHashCode();
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads elements in a fixed order. IsMuted is optional, so records written without it
        /// default to not muted.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // An empty element such as <WatchedConversation/> is skipped, and the object keeps its
            // constructor defaults.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.ReadStartElement("WatchedConversation");

            // ReadElementString throws if the current element has another name, so a missing or
            // reordered element stops the read.
            ConversationID = reader.ReadElementString("ConversationID");
            TagsString = reader.ReadElementString("TagsString");
            string lastUsedString = reader.ReadElementString("LastUsed");
            LastUsed = GetCreationDate(lastUsedString);

            if (reader.Name == "IsMuted")
            {
                string mutedString = reader.ReadElementString("IsMuted");
                IsMuted = GetIsMutedFlag(mutedString);
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Dates are stored day-first without a time. A value that cannot be parsed becomes today,
        /// so the entry looks recently used.
        /// </summary>
        private DateTime GetCreationDate(string dateString)
        {
            try
            {
                // The text must match exactly, so a value with a time part or a different
                // separator falls back to today.
                return DateTime.ParseExact(dateString, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return DateTime.Today;
            }
        }

        private bool GetIsMutedFlag(string isMutedString)
        {
            bool isMuted;
            // TryParse ignores case, so the "True" or "False" that WriteXml produces reads back
            // correctly, and any other text counts as not muted.
            if (Boolean.TryParse(isMutedString, out isMuted))
            {
                return isMuted;
            }

            return false;
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Only the child elements are written here. The enclosing element is written by
            // whoever calls WriteXml.
            writer.WriteElementString("ConversationID", "http://www.zaltefen.net/dorsaren", ConversationID);
            writer.WriteElementString("TagsString", "http://www.zaltefen.net/dorsaren", TagsString);
            // Only the date is written, so the time part of LastUsed is lost on a round trip.
            writer.WriteElementString("LastUsed", "http://www.zaltefen.net/dorsaren", LastUsed.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
            writer.WriteElementString("IsMuted", "http://www.zaltefen.net/dorsaren", IsMuted.ToString());
        }

        #endregion
    }
}
