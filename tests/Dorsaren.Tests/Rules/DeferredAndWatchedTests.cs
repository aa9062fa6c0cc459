/*
 * Checks the stored lists that the mail-flow jobs look up: DeferredTaggedMessages and
 * WatchedConversations. The first and last tests work on standalone instances and send them
 * through XmlSerializer, so keys, dates and flags must survive storage before Purge or
 * CleanupIfNeeded ages entries out. The middle test uses the add-in's live TaggedSentMessages. It
 * adds entries keyed by a reply's cache key and removes them by key in finally.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Dorsaren.Domain;
using Dorsaren.Domain.ConversationTagging;
using Dorsaren.Domain.Tagging;
using Dorsaren.Inf;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// What waits for a message (deferred tags keyed by the message, purged after 30 days) and which conversations
    /// are watched (muted or tagged, kept 30 days after last use), as the mail-flow jobs find them again.
    /// </summary>
    [Collection("Addin")]
    public class DeferredAndWatchedTests
    {
        private readonly AddinHost host;

        public DeferredAndWatchedTests(AddinHost host)
        {
            this.host = host;
        }

        [Fact]
        public void DeferredEntriesAreKeyedReplacedAndPurged()
        {
            DeferredTaggedMessages queue = new DeferredTaggedMessages();
            queue.Add(new DeferredTaggedMessage("k1", "A", DateTime.Now.AddDays(-31)));
            queue.Add(new DeferredTaggedMessage("k2", "B", DateTime.Now.AddDays(-29)));
            // The same key replaces k1's earlier entry, so three entries remain and k1 now holds C
            // dated 40 days back.
            queue.Add(new DeferredTaggedMessage("k1", "C", DateTime.Now.AddDays(-40)));
            queue.Add(new DeferredTaggedMessage("k3", "D", DateTime.Now));
            Assert.Equal(3, queue.Messages.Count);

            XmlSerializer serializer = new XmlSerializer(typeof(DeferredTaggedMessages));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, queue);
            DeferredTaggedMessages back = (DeferredTaggedMessages)serializer.Deserialize(new StringReader(writer.ToString()));

            // Purge runs after the round trip, so dates must survive storage: k1 (40 days old)
            // goes, while k2 (29 days) and k3 stay.
            back.Purge();
            Assert.Equal(new[] { "k2", "k3" }, back.Messages.Select(m => m.EntryId));
            // Remove returns the removed entry, and returns null once the key is gone.
            Assert.Equal("D", back.Remove("k3").Tags);
            Assert.Null(back.Remove("k3"));
        }

        [Fact]
        public void SentMessageFindsItsDeferredTagsByItsConversationIndex()
        {
            host.Ui(() =>
            {
                // The first inbox mail with this subject, answered by an unsent reply; the
                // unrelated mail is new and unsaved.
                MailItem original = host.Mails(host.Folder(OlDefaultFolders.olFolderInbox), "Q3 planning")[0];
                MailItem reply = (MailItem)original.Reply(), unrelated = (MailItem)host.Outlook.CreateItem(OlItemType.olMailItem);
                DeferredTaggedMessages sent = host.Addin.Configuration.TaggedSentMessages;
                string key = DeferredTaggedMessages.GenerateCacheKey(reply);
                // Mixed separators and a repeated name in other case: GetDeferredTags is expected
                // to split on ";" and ",", trim, and keep only the first spelling of "Zz A".
                sent.Add(new DeferredTaggedMessage(key, "Zz A; zz b, ZZ A", DateTime.Now));
                // An entry under an empty key, which the unrelated mail must still not pick up.
                sent.Add(new DeferredTaggedMessage(string.Empty, "Zz Lost", DateTime.Now));
                try
                {
                    Assert.NotEqual(DeferredTaggedMessages.GenerateCacheKey(original), key);
                    Assert.Equal(new[] { "Zz A", "zz b" }, DeferredTaggedMessages.GetDeferredTags(reply).Select(t => t.Name));
                    Assert.Null(DeferredTaggedMessages.GetDeferredTags(unrelated));
                    // Removing deferred tags must raise the configuration's LocalVersion.
                    int version = host.Addin.Configuration.LocalVersion;
                    DeferredTaggedMessages.RemoveDeferredTags(reply);
                    Assert.Null(DeferredTaggedMessages.GetDeferredTags(reply));
                    Assert.True(host.Addin.Configuration.LocalVersion > version);

                    // A reply shares its original's conversation ID, a 44-character string, while
                    // a new unrelated mail has an empty one.
                    Assert.Equal(OutlookConversationIdHelper.GetConversationID(original), OutlookConversationIdHelper.GetConversationID(reply));
                    Assert.Equal(44, OutlookConversationIdHelper.GetConversationID(reply).Length);
                    Assert.Equal(string.Empty, OutlookConversationIdHelper.GetConversationID(unrelated));
                }
                finally
                {
                    // Removes both entries by key whether or not the test failed, since this is
                    // the live list.
                    sent.Remove(key);
                    sent.Remove(string.Empty);
                }
            });
        }

        [Fact]
        public void MutedAndTaggedConversationsAreKeptApartAndAgeOut()
        {
            WatchedConversations watched = new WatchedConversations();
            // Five adds give four entries: c1's muted entry and its tagged entry are kept apart,
            // and "C" replaces the earlier "A, B".
            watched.AddOrUpdate(new WatchedConversation("c1", true));
            watched.AddOrUpdate(new WatchedConversation("c1", "A, B"));
            watched.AddOrUpdate(new WatchedConversation("c1", "C"));
            watched.AddOrUpdate(new WatchedConversation("c2", "D", DateTime.Today.AddDays(-40)));
            watched.AddOrUpdate(new WatchedConversation("c3", true, DateTime.Today.AddDays(-40)));
            Assert.Equal(4, watched.Count);
            Assert.True(watched.IsMutedConversation("c1"));
            Assert.True(watched.TagFutureMessagesInConversation("c1"));
            // The second argument chooses the muted entry, which carries no tags, so true gives an
            // empty string.
            Assert.Equal("C", watched.GetTags("c1", false));
            Assert.Equal(string.Empty, watched.GetTags("c1", true));
            // c3's muted entry is 40 days old; refreshing its last-used date lets it survive
            // cleanup, while c2 does not.
            watched.UpdateLastUsedDate("c3", true);

            WatchedConversations back = new WatchedConversations();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Stored and read under a German culture, so the stored dates must not depend on the
            // current culture. The original culture is restored in finally for the tests that
            // follow.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(WatchedConversations));
                StringWriter writer = new StringWriter();
                serializer.Serialize(writer, watched);
                back = (WatchedConversations)serializer.Deserialize(new StringReader(writer.ToString()));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // Only c2 is old enough to go, leaving c1's two entries and c3.
            back.CleanupIfNeeded();
            Assert.Equal(3, back.Count);
            Assert.False(back.TagFutureMessagesInConversation("c2"));
            Assert.True(back.IsMutedConversation("c3"));

            // Removes the muted entries of c1 and c3; c1's tagged entry stays until Remove with
            // false takes it, leaving none.
            back.ClearMuted();
            Assert.False(back.IsMutedConversation("c1"));
            Assert.Equal("C", back.GetTags("c1", false));
            back.Remove("c1", false);
            Assert.Equal(0, back.Count);
        }
    }
}
