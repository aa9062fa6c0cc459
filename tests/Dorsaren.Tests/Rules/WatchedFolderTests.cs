/*
 * Tests drive the add-in through the shared AddinHost fixture against a real mailbox: each test
 * changes the add-in's configuration, delivers, replies to or sends mail, and polls until the
 * expected categories or folder appear. The mail used lives in the inbox, its "Projects" subfolder
 * and an existing "Q3 planning" message. Every test undoes its configuration and deletes its mail
 * in a finally block, so later tests in the "Addin" collection start from the same state.
 * Watched-folder changes are always followed by SetupFoldersToWatch, in setup and in cleanup
 * alike.
 */
using System;
using System.Linq;
using Dorsaren.Domain;
using Dorsaren.Domain.ConversationTagging;
using Dorsaren.Domain.OutlookFolderWatcher;
using Dorsaren.Domain.Tagging;
using Dorsaren.Inf;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// The steps of WatchedFolderEvents (mail arriving) and WatchedSentFolderEvents (sent mail): a mail is
    /// handled once however many watched folders it passes; mail of a watched conversation takes its tags, of a muted
    /// one goes to the muted folder; a sent mail waiting for its tag's move goes there unless moves of sent mail are off.
    /// </summary>
    [Collection("Addin")]
    public class WatchedFolderTests
    {
        private readonly AddinHost host;
        private readonly MAPIFolder inbox;

        public WatchedFolderTests(AddinHost host)
        {
            this.host = host;
            // Resolved once per test instance; every test delivers to or reads from this folder.
            inbox = host.Folder(OlDefaultFolders.olFolderInbox);
        }

        /// <summary>
        /// Looked up by name on every access, so Single throws if the inbox has no subfolder named
        /// "Projects" or more than one.
        /// </summary>
        private MAPIFolder Projects
        {
            get { return host.Ui(() => inbox.Folders.Cast<MAPIFolder>().Single(f => f.Name == "Projects")); }
        }

        /// <summary>
        /// Builds the header line that carries tags into delivered mail, e.g. "R10 Trip" gives
        /// "Comment: x-dorsaren-tags-start(R10 Trip)x-dorsaren-tags-end" followed by CRLF.
        /// </summary>
        private static string Traveling(string tags)
        {
            return "Comment: x-dorsaren-tags-start(" + tags + ")x-dorsaren-tags-end\r\n";
        }

        [Fact]
        public void MailIsHandledOnceAcrossWatchedFolders()
        {
            // Read before the lambdas so both setup and cleanup use the same folder object.
            MAPIFolder projects = Projects;
            host.Ui(() =>
            {
                host.Addin.Configuration.WatchedFoldersConfig.WatchedFolder.Add(new WatchedFolder { EntryId = projects.EntryID, StoreId = projects.StoreID });
                host.Addin.OutlookFolderWatcher.SetupFoldersToWatch();
            });
            try
            {
                // The first mail arrives in the inbox and takes its tag from the header.
                MailItem first = host.Deliver(inbox, "R10 first", "Ida", "ida@example.com", "", Traveling("R10 Trip"));
                Assert.True(host.WaitFor(() => first.Categories == "R10 Trip"));
                host.Ui(() =>
                {
                    // Clearing the tag before the move means any later handling of this mail in
                    // Projects would show up as the tag coming back.
                    first.Categories = "";
                    first.Save();
                    first.Move(projects);
                });
                // A mail delivered straight into Projects shows that the folder is now watched.
                MailItem second = host.Deliver(projects, "R10 second", "Ida", "ida@example.com", "", Traveling("R10 Trip"));
                Assert.True(host.WaitFor(() => second.Categories == "R10 Trip"));
                // The moved mail must stay untagged, which proves it was not handled a second time
                // in Projects.
                Assert.Equal("", host.Ui(() => first.Categories));
            }
            finally
            {
                host.Ui(() =>
                {
                    host.Addin.Configuration.WatchedFoldersConfig.WatchedFolder.Clear();
                    host.Addin.OutlookFolderWatcher.SetupFoldersToWatch();
                    // The tag came from another sender's header, so it is removed from that list.
                    host.Addin.Configuration.OtherPeoplesTags.Remove(new Tag("R10 Trip"));
                });
                // Both mails are searched in Projects because the first was moved there.
                foreach (MailItem mail in host.Mails(projects, "R10 first").Concat(host.Mails(projects, "R10 second")))
                    host.Ui(() => mail.Delete());
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MailOfAWatchedConversationIsTaggedOrMuted(bool muted)
        {
            MailItem original = host.Mails(inbox, "Q3 planning")[0];
            // The conversation id of the existing mail is shared by its reply, so the reply falls
            // under the watched entry.
            string conversation = host.Ui(() => OutlookConversationIdHelper.GetConversationID(original));
            host.Ui(() => host.Addin.Configuration.WatchedConversations.AddOrUpdate(
                muted ? new WatchedConversation(conversation, true) : new WatchedConversation(conversation, "R10 Thread")));
            MailItem reply = null;
            try
            {
                reply = host.Ui(() =>
                {
                    MailItem r = (MailItem)original.Reply();
                    r.SenderName = "Bob";
                    r.SenderEmailAddress = "bob@example.com";
                    r.ReceivedTime = DateTime.Now;
                    // The reply gets a sender and a received time and is moved into the inbox, so
                    // it arrives like incoming mail.
                    r.Move(inbox);
                    return r;
                });
                if (muted)
                {
                    // A muted reply must end up in the default mute folder and carry the "Muted"
                    // category.
                    Assert.True(host.WaitFor(() => ((MAPIFolder)reply.Parent).Name == MuteConversationRunner.DefaultMuteMessageFolderName));
                    Assert.Equal("Muted", host.Ui(() => reply.Categories));
                }
                else
                {
                    Assert.True(host.WaitFor(() => reply.Categories == "R10 Thread"));
                }
            }
            finally
            {
                host.Ui(() =>
                {
                    // The muted flag is passed so the entry added for this case is the one
                    // removed.
                    host.Addin.Configuration.WatchedConversations.Remove(conversation, muted);
                    if (reply != null)
                        reply.Delete();
                });
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SentMailGoesWhereItsTagMovesItUnlessMovesOfSentMailAreOff(bool movesOff)
        {
            MAPIFolder projects = Projects;
            host.PersonalTag("R10 Filed");
            host.Ui(() =>
            {
                TagActions actions = host.Addin.Configuration.AllTagsSettings["R10 Filed"].TagActions;
                actions.MoveToAction = true;
                actions.MoveToFolderName = projects.Name;
                actions.MoveToEntryFolderID = projects.EntryID;
                actions.MoveToStoreFolderID = projects.StoreID;
                host.Addin.Configuration.SuppressMoveToActionsOnSentMail = movesOff;
            });
            string subject = "R10 filed " + movesOff;
            MailItem reply = host.Ui(() => (MailItem)host.Mails(inbox, "Q3 planning")[0].Reply());
            // The key is taken from the unsent reply, so it matches the entry added just before
            // Send.
            string key = host.Ui(() => DeferredTaggedMessages.GenerateCacheKey(reply));
            try
            {
                Assert.True(host.Ui(() =>
                {
                    reply.Subject = subject;
                    reply.Categories = "R10 Filed";
                    // As the tagger of the message being written records a tag whose action waits for the sent copy.
                    host.Addin.Configuration.TaggedSentMessages.Add(new DeferredTaggedMessage(key, "R10 Filed", DateTime.Now));
                    reply.Send();
                    // Returns whether the reply reports itself as sent.
                    return reply.Sent;
                }));
                MAPIFolder sentItems = host.Folder(OlDefaultFolders.olFolderSentMail);
                // Exactly one copy is awaited in Projects when moves run, or in Sent Items when
                // they are off.
                Assert.True(host.WaitFor(() => host.Mails(movesOff ? sentItems : projects, subject).Length == 1));
                // After a pause the count is checked again, so a late second move or a duplicate
                // still fails the test.
                host.Settle(1500);
                Assert.Single(host.Mails(movesOff ? sentItems : projects, subject));
            }
            finally
            {
                host.Ui(() =>
                {
                    // Reset to true rather than to the value the test found.
                    host.Addin.Configuration.SuppressMoveToActionsOnSentMail = true;
                    host.Addin.Configuration.TaggedSentMessages.Remove(key);
                    host.Addin.PersonalTags.Remove(new Tag("R10 Filed"));
                    reply.Delete();
                });
            }
        }
    }
}
