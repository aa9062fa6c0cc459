using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using AddinExpress.MSO;
using Dorsaren.Forms;

namespace Dorsaren.Domain.Tagging
{
    /// <summary>
    /// Tags to apply to a message later, one entry per message keyed by its cache key: the
    /// private tags of a mail being sent, the tags whose actions wait until a sent or received
    /// mail is filed, and the conversation tagging asked for when sending. The configuration keeps
    /// four of these queues.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "http://www.tagvendor.example/tagging")]
    public class DeferredTaggedMessages
    {
        /// <summary>
        /// Entries older than this are dropped by Purge.
        /// </summary>
        private const int KEEP_DAYS = 30;

        private List<DeferredTaggedMessage> messages = new List<DeferredTaggedMessage>();

        [XmlElement("DeferredTaggedMessage")]
        public List<DeferredTaggedMessage> Messages
        {
            get { return messages; }
            set { messages = value; }
        }

        /// <summary>
        /// Adds the entry, replacing any entry with the same key.
        /// </summary>
        public void Add(DeferredTaggedMessage message)
        {
            Remove(message.EntryId);
            messages.Add(message);
        }

        /// <summary>
        /// Takes out the entry with the key and returns it, or null when there is none.
        /// </summary>
        public DeferredTaggedMessage Remove(string cacheKey)
        {
            int index = messages.FindIndex(delegate(DeferredTaggedMessage m) { return m.EntryId == cacheKey; });
            if (index == -1)
            {
                return null;
            }
            DeferredTaggedMessage message = messages[index];
            messages.RemoveAt(index);
            return message;
        }

        /// <summary>
        /// Drops the entries that were never claimed.
        /// </summary>
        public void Purge()
        {
            DateTime oldest = DateTime.Now.AddDays(-KEEP_DAYS);
            messages.RemoveAll(delegate(DeferredTaggedMessage m) { return m.Date < oldest; });
        }

        private DeferredTaggedMessage Find(string cacheKey)
        {
            return messages.Find(delegate(DeferredTaggedMessage m) { return m.EntryId == cacheKey; });
        }

        /// <summary>
        /// The key of a message: its conversation index, which Outlook keeps when the message is
        /// sent, moved or filed while its entry id changes. Empty when the item has none.
        /// </summary>
        public static string GenerateCacheKey(object item)
        {
            try
            {
                return Utils.OLLateBoundPropertyGetHelper(item, "ConversationIndex", true) as string ?? string.Empty;
            }
            catch (MissingMemberException)
            {
                // The item kind has no conversation index.
                return string.Empty;
            }
        }

        /// <summary>
        /// The tags waiting for the item as a sent message, or null.
        /// </summary>
        public static C5.TreeSet<Tag> GetDeferredTags(object item)
        {
            return GetTags(CurrentConfiguration.TaggedSentMessages, GenerateCacheKey(item));
        }

        /// <summary>
        /// The tags whose inbox actions wait for the item, or null; cacheId is the item's key.
        /// </summary>
        public static C5.TreeSet<Tag> GetDeferredInboxAction(object item, out string cacheId)
        {
            cacheId = GenerateCacheKey(item);
            return GetTags(CurrentConfiguration.DeferredInboxActions, cacheId);
        }

        public static void RemoveDeferredInboxAction(string cacheId)
        {
            RemoveAndMark(CurrentConfiguration.DeferredInboxActions, cacheId);
        }

        public static void RemoveDeferredInboxAction(object item)
        {
            RemoveDeferredInboxAction(GenerateCacheKey(item));
        }

        public static void RemoveDeferredTags(object item)
        {
            RemoveAndMark(CurrentConfiguration.TaggedSentMessages, GenerateCacheKey(item));
        }

        private static User.Configuration CurrentConfiguration
        {
            get { return (ADXAddinModule.CurrentInstance as AddinModule).Configuration; }
        }

        private static C5.TreeSet<Tag> GetTags(DeferredTaggedMessages queue, string cacheKey)
        {
            DeferredTaggedMessage message = string.IsNullOrEmpty(cacheKey) ? null : queue.Find(cacheKey);
            if (message == null)
            {
                return null;
            }
            C5.TreeSet<Tag> tags = new C5.TreeSet<Tag>(new TagNameComparer());
            foreach (Tag tag in Tags.Split(message.Tags, Tagger.TagSeparators))
            {
                tags.Add(tag);
            }
            return tags;
        }

        private static void RemoveAndMark(DeferredTaggedMessages queue, string cacheKey)
        {
            if (!string.IsNullOrEmpty(cacheKey) && queue.Remove(cacheKey) != null)
            {
                CurrentConfiguration.LocallyModified = true;
            }
        }
    }
}
