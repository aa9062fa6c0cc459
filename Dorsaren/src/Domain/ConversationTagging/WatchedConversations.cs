/*
 * Tracks conversations the user has muted or marked for future tagging, so that new mail items can
 * get the same treatment. CheckAndApplyActions takes the conversation id of an item and looks it
 * up in the add-in configuration's instance. If a muted entry exists it mutes the item, and if a
 * tagging entry exists it applies the stored tags and runs tag actions. Each match refreshes the
 * entry's LastUsed, and CleanupIfNeeded later drops entries left unused for over 30 days. The set
 * is saved and loaded as XML, one WatchedConversation element per entry.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using log4net;

namespace Dorsaren.Domain.ConversationTagging
{
    [Serializable]
    [XmlRoot(Namespace = "http://schemas.example/dorsaren")]
    public class WatchedConversations : IXmlSerializable
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Lookups probe this set with a new WatchedConversation built from an id and a muted flag,
        /// so which entry matches depends on that type's equality and hash code.
        /// </summary>
        private C5.HashSet<WatchedConversation> watchedConversations = new C5.HashSet<WatchedConversation>();//contains muted/tag marked conversations
        /// <summary>
        /// CleanupIfNeeded removes an entry once it has gone more than this many days without use.
        /// </summary>
        public static readonly int KEEP_CONVERSATION_TRACKING_DAYS = 30;

        /// <summary>
        /// Muting and tagging are checked separately, so one item can be both muted and tagged. It
        /// returns true only when tags were applied; muting alone returns false.
        /// </summary>
        public static bool CheckAndApplyActions(object item, TagActions.Actions actions)
        {
            log.Info("CheckAndAssignTags");

            AddinModule module = AddinModule.CurrentInstance as AddinModule;
            string conversationId = Inf.OutlookConversationIdHelper.GetConversationID(item);
            // An item without a conversation id can match no entry, so nothing is done to it.
            if (string.IsNullOrEmpty(conversationId))
            {
                log.Info("conversationId is empty");
                return false;
            }

            WatchedConversations w = module.Configuration.WatchedConversations;

            //if the conversation is muted, mute this item too
            if (w.IsMutedConversation(conversationId))
            {
                MuteConversationRunner.MuteThis(item);
                // Refreshing LastUsed keeps CleanupIfNeeded from dropping a conversation that is
                // still getting mail.
                w.UpdateLastUsedDate(conversationId, true);
            }

            //if set to future tagging, tag the item
            if (w.TagFutureMessagesInConversation(conversationId))
            {
                //if find returns tags, apply them
                string tagsString = w.GetTags(conversationId, false);
                // A tagging entry with an empty tag string applies nothing and falls through to
                // return false.
                if (!string.IsNullOrEmpty(tagsString))
                {
                    log.Info("found tags that should be assigned: " + tagsString);
                    AssignTagsAndRunActions(item, tagsString, actions);
                    w.UpdateLastUsedDate(conversationId, false);
                    return true;
                }

            }

            return false;
        }

        /// <summary>
        /// Splits the tags on commas, writes them to the item and saves it. It then runs the
        /// actions against the item's EntryID, so an item without an EntryID is neither tagged nor
        /// acted on.
        /// </summary>
        private static void AssignTagsAndRunActions(Object item, string tagsString, TagActions.Actions actions)
        {
            string entryID = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryID");
            if (string.IsNullOrEmpty(entryID))
            {
                log.Info("entryID is empty");
                return;
            }

            List<Tag> tagList = Tags.Split(tagsString, ",");
            Tags.SetTagsToItem(item, tagsString);
            Utils.SaveItem(item, false);
            TagActions.ExecuteActions(tagList, new List<string>() { entryID }, actions);
        }

        public int Count { get { return watchedConversations.Count; } }
        /// <summary>
        /// C5's UpdateOrAdd replaces an entry equal to the given one or adds it if none exists.
        /// </summary>
        public void AddOrUpdate(WatchedConversation conversation)
        {
            watchedConversations.UpdateOrAdd(conversation);
        }

        /// <summary>
        /// C5's Find(ref) overwrites the probe with the stored instance on a match, so callers get
        /// the object held in the set. Changes they make to it, such as LastUsed, persist.
        /// </summary>
        public bool Find(string conversationID, bool isMuted, out WatchedConversation foundConversation)
        {
            WatchedConversation conversationToFind = new WatchedConversation(conversationID, isMuted);
            if (watchedConversations.Find(ref conversationToFind))
            {
                foundConversation = conversationToFind;
                return true;
            }
            else
            {
                foundConversation = null;
                return false;
            }
        }

        public void Remove(string ConversationID, bool isMuted)
        {
            WatchedConversation conv;
            if (Find(ConversationID, isMuted, out conv))
            {
                watchedConversations.Remove(conv);
            }
        }

        public string GetTags(string ConversationID, bool isMuted)
        {
            WatchedConversation conv;
            if (Find(ConversationID, isMuted, out conv))
            {
                return (conv.TagsString);
            }
            else
            {
                return string.Empty;
            }
        }

        public void UpdateLastUsedDate(string ConversationID, bool isMuted)
        {
            WatchedConversation conv;
            if (Find(ConversationID, isMuted, out conv))
            {
                // Changes the stored instance directly, because Find returned the object from the
                // set.
                conv.LastUsed = DateTime.Now;
            }

        }

        /// <summary>
        /// A future-tagging entry is the non-muted entry for the conversation.
        /// </summary>
        public bool TagFutureMessagesInConversation(string ConversationID)
        {
            WatchedConversation conv;
            if (Find(ConversationID, false, out conv))
            {
                return true;
            }

            return false;
        }

        public bool IsMutedConversation(string ConversationID)
        {
            WatchedConversation conv;
            if (Find(ConversationID, true, out conv))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Subtracts LastUsed from today's midnight. For example, if LastUsed is 31 days ago at
        /// 10:00, the span is about 30.6 days and the entry is removed. At 30 days ago, 10:00, the
        /// span is about 29.6 days and the entry is kept. Removals are collected first because the
        /// set is being enumerated.
        /// </summary>
        public void CleanupIfNeeded()
        {
            // clean up old data
            DateTime curDateTime = DateTime.Today;
            List<WatchedConversation> conversationsToRemove = new List<WatchedConversation>();
            foreach (WatchedConversation conv in watchedConversations)
            {
                TimeSpan span = curDateTime.Subtract(conv.LastUsed);

                if (span.TotalDays > KEEP_CONVERSATION_TRACKING_DAYS)
                {
                    conversationsToRemove.Add(conv);
                }
            }

            watchedConversations.RemoveAll(conversationsToRemove);
        }

        public void ClearMuted()
        {
            log.Info("ClearMuted");
            ClearInternal(true);
        }

        public void ClearMarkedForFutureTagging()
        {
            log.Info("ClearMarkedForFutureTagging");
            ClearInternal(false);
        }

        private void ClearInternal(bool clearMuted)
        {
            // clean up
            List<WatchedConversation> conversationsToRemove = new List<WatchedConversation>();
            foreach (WatchedConversation conv in watchedConversations)
            {
                // Selects exactly the entries whose IsMuted equals clearMuted.
                if ((clearMuted && conv.IsMuted) || (!clearMuted && !conv.IsMuted))
                {
                    conversationsToRemove.Add(conv);
                }
            }

            string clearingWhat = (clearMuted ? "muted" : "marked for future tagging");
            log.InfoFormat("Removing {0}. {1} of {2}", clearingWhat, conversationsToRemove.Count, watchedConversations.Count);
            watchedConversations.RemoveAll(conversationsToRemove);
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Returns null, so no schema is supplied.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Entries are added to the current set without clearing it first. Add does not replace an
        /// equal entry that is already present. An empty wrapper element is skipped and adds
        /// nothing.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(WatchedConversation));
            reader.ReadStartElement("WatchedConversations");
          
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                WatchedConversation w = (WatchedConversation)serializer.Deserialize(reader);
                watchedConversations.Add(w);
                // MoveToContent skips whitespace between elements, so the loop test sees the next
                // element or the closing tag.
                reader.MoveToContent();
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// The writer is already inside the wrapper element, so only the child elements are written
        /// here, one per entry.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(WatchedConversation));
            foreach (WatchedConversation w in watchedConversations)
            {
                serializer.Serialize(writer, w);
            }
        }
        #endregion
    }
}
