/*
 * Runs the add-in end to end on mail being sent and mail arriving: each test makes or delivers
 * mail through the shared AddinHost, lets the add-in's handlers run, then waits for and checks the
 * tags found in categories, the Comment header, the comment property and the body. The constructor
 * adds the tags Itinerary and Diary, with Diary private; Dispose removes them and deletes every
 * mail gathered in made, so each test starts from the same tag set. Dialogs the add-in opens are
 * answered by host.Answer, which a test replaces and must restore in its finally block. Work on
 * add-in and Outlook objects is mostly marshalled through host.Ui.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Dorsaren.Domain;
using Dorsaren.Domain.TagAutoAssignment;
using Dorsaren.Forms;
using Dorsaren.Forms.Config;
using Dorsaren.Forms.TagSuggestions;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Jobs
{
    /// <summary>What the add-in does to mail being sent and mail arriving.</summary>
    [Collection("Addin")]
    public class MailFlowTests : IDisposable
    {
        /// <summary>
        /// The fixture of the Addin collection, one instance shared by its test classes. xUnit runs
        /// the tests of one collection one at a time, so changes to the shared configuration and to
        /// host.Answer do not race another test.
        /// </summary>
        private readonly AddinHost host;
        /// <summary>The mail a test made, deleted after it.</summary>
        private readonly List<MailItem> made = new List<MailItem>();

        /// <summary>
        /// xUnit makes a new instance for every test, so this setup and Dispose run around each
        /// one.
        /// </summary>
        public MailFlowTests(AddinHost host)
        {
            this.host = host;
            host.Ui(() =>
            {
                host.Addin.MasterConfiguration.UserConfiguration.Tags.Add(new Tag("Itinerary"));
                host.Addin.MasterConfiguration.UserConfiguration.Tags.Add(new Tag("Diary"));
                // Diary is private, which SentCopyGetsItsPrivateTagsBack needs: the tag must stay
                // out of the Comment header yet return on the sent copy.
                host.Addin.MasterConfiguration.UserConfiguration.AllTagsSettings["Diary"].IsPrivate = true;
            });
        }

        public void Dispose()
        {
            host.Ui(() =>
            {
                host.Addin.MasterConfiguration.UserConfiguration.Tags.Remove(new List<Tag> { new Tag("Itinerary"), new Tag("Diary") });
                // Dispose runs even when a test fails, so a failed test still leaves no copy with
                // its subject in Sent Items to trip a later SentCopy.
                made.ForEach(m => m.Delete());
            });
        }

        /// <summary>Sends a new mail as Outlook sends it (MailItem.Send); false when the send was cancelled.</summary>
        private bool Send(string subject, string to, string categories, string body = "Hello.")
        {
            return host.Ui(() =>
            {
                MailItem mail = (MailItem)host.Outlook.CreateItem(OlItemType.olMailItem);
                mail.Subject = subject;
                mail.To = to;
                mail.Body = body;
                // An empty string leaves the mail with no categories, which is how
                // UntaggedMailIsTaggedFromTheSuggestionsDialog gets an untagged mail.
                mail.Categories = categories;
                mail.Send();
                // This is read straight after Send, so it reports whether the send went ahead, not
                // whether the Sent Items copy exists yet.
                return mail.Sent;
            });
        }

        /// <summary>
        /// Tag of the MAPI property PR_COMMENT; its low word 0x001F is the Unicode string type.
        /// </summary>
        private const int PrComment = 0x3004001F;

        /// <summary>A MAPI property of the item, as Redemption reads it.</summary>
        private string Property(MailItem item, int tag)
        {
            // Each read wraps the item in a new SafeMailItem; the as cast gives null when the
            // value is not a string.
            return host.Ui(() => new Redemption.SafeMailItem { Item = item }.get_Fields(tag) as string);
        }

        /// <summary>The Comment Internet header set on the item for sending.</summary>
        private string Header(MailItem item)
        {
            // GetIDsFromNames gives the ID of the named property Comment in the property set of
            // that GUID, with no type in its low word. OR-ing 0x1F makes it a Unicode string tag,
            // so an ID of 0x80450000 is read as 0x8045001F.
            return Property(item, host.Ui(() => new Redemption.SafeMailItem { Item = item }.GetIDsFromNames("{00020386-0000-0000-C000-000000000046}", "Comment")) | 0x1F);
        }

        private static IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            // Lists every node depth first, each node before its children: Inbox with child
            // Projects gives Inbox, then Projects. First therefore finds the earliest match in
            // tree order.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));
        }

        private MailItem SentCopy(string subject)
        {
            MAPIFolder sent = host.Folder(OlDefaultFolders.olFolderSentMail);
            // The copy reaches Sent Items after Send returns, so WaitFor polls. Exactly one copy
            // is required, which is why every test uses its own subject.
            Assert.True(host.WaitFor(() => host.Mails(sent, subject).Length == 1));
            // Listed in made so that Dispose deletes it.
            made.Add(host.Mails(sent, subject)[0]);
            return made[made.Count - 1];
        }

        /// <summary>The public tags of a sent mail travel with it as the Comment header, the comment property and a tagline.</summary>
        [Fact]
        public void SentMailCarriesItsPublicTags()
        {
            Assert.True(Send("C1 trip plan", "bob@example.com", "Itinerary"));

            MailItem sent = SentCopy("C1 trip plan");
            // Contains rather than Equal: only the tag list between the two markers is checked,
            // not the rest of the value.
            Assert.Contains("x-dorsaren-tags-start(Itinerary)x-dorsaren-tags-end", Header(sent));
            Assert.Contains("x-dorsaren-tags-start(Itinerary)x-dorsaren-tags-end", Property(sent, PrComment));
            // The tagline is the body's last line; TrimEnd drops any line breaks after it before
            // EndsWith.
            Assert.EndsWith("Tags: Itinerary", host.Ui(() => sent.Body).TrimEnd());
        }

        /// <summary>From the message window: a tag typed into its tagger goes with the mail its Send button sends.</summary>
        [Fact]
        public void TagTypedIntoTheMessageWindowGoesWithTheMail()
        {
            // Made outside the try so that finally can close its window whatever happens.
            MailItem mail = host.Ui(() => (MailItem)host.Outlook.CreateItem(OlItemType.olMailItem));
            host.Ui(() =>
            {
                mail.Subject = "C1 typed tag";
                mail.To = "bob@example.com";
                mail.Display();
            });
            try
            {
                // The message window's region loads after Display returns, so typing waits until
                // its Tagger has a model.
                Assert.True(host.WaitFor(() => host.Windows<ADXInspectorFormRegion>().Any(r => AddinHost.Find<Tagger>(r).Model != null)));
                host.Ui(() =>
                {
                    // Single fails if a window from another test were still open, which the Close
                    // in each finally guards against.
                    ADXInspectorFormRegion region = host.Windows<ADXInspectorFormRegion>().Single();
                    TagTextBoxSelector box = AddinHost.Find<TagTextBoxSelector>(region);
                    box.Focus();
                    box.Text = "Itinerary";
                    UiSteps.Key(box, Keys.Enter);
                    // The Send button is found by its text on the tool strip of the form that
                    // holds the region.
                    AddinHost.Find<ToolStrip>(region.ParentForm).Items.Cast<ToolStripItem>().Single(i => i.Text == "Send").PerformClick();
                });

                MailItem sent = SentCopy("C1 typed tag");
                Assert.Contains("x-dorsaren-tags-start(Itinerary)x-dorsaren-tags-end", Header(sent));
            }
            finally
            {
                // OlInspectorClose 1 discards, so the window shuts without saving the item again,
                // even when an assertion failed.
                host.Ui(() => mail.Close(1));
            }
        }

        /// <summary>An untagged mail is offered for tagging on send; the tags typed there go on the mail and become personal tags.</summary>
        [Fact]
        public void UntaggedMailIsTaggedFromTheSuggestionsDialog()
        {
            // The current answerer is kept and put back in finally.
            Func<Form, DialogResult?> answer = host.Answer;
            bool typed = false;
            host.Answer = form =>
            {
                // Only the first suggestions dialog is filled in; any later one falls through and
                // gets null.
                if (form is TagSuggestionsDialog && !typed)
                {
                    typed = true;
                    // Typed into the tagger as it shows on opening: a key down, the text, a key up.
                    TagTextBoxSelector box = AddinHost.Find<TagTextBoxSelector>(form);
                    AddinHost.Key(box, Keys.V);
                    box.AppendText("Voyage");
                    AddinHost.Raise(box, "OnKeyUp", new KeyEventArgs(Keys.E));
                    AddinHost.Press(form, "Send with Tags");
                }
                else if (!(form is TagSuggestionsDialog))
                {
                    // Any other form is answered by pressing Yes.
                    AddinHost.Press(form, "Yes");
                }
                return null;
            };
            try
            {
                // With empty categories the mail is untagged, so sending brings up the suggestions
                // dialog; true means that Send with Tags let the send go on.
                Assert.True(Send("C2 voyage", "bob@example.com", ""));
                MailItem sent = SentCopy("C2 voyage");
                // Exactly Voyage: the typed tag is the mail's only category.
                Assert.Equal("Voyage", host.Ui(() => sent.Categories));
                Assert.True(host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Contains(new Tag("Voyage"))));
            }
            finally
            {
                host.Answer = answer;
                // The dialog added Voyage as a personal tag, so it is removed here.
                host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Remove(new Tag("Voyage")));
            }
        }

        /// <summary>The missing-attachment reminder is a Pro feature; here the licence check holds, so the mail goes without asking.</summary>
        [Fact]
        public void AttachmentReminderIsLeftOutWithoutAProLicence()
        {
            List<string> asked = new List<string>();
            Func<Form, DialogResult?> answer = host.Answer;
            // Every form shown is recorded and answered Cancel, so asked must stay empty.
            host.Answer = form => { asked.Add(form.Text); return DialogResult.Cancel; };
            try
            {
                // The prompt is switched on and the edition is not Pro, so only the licence check
                // can keep the reminder away.
                Assert.True(host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.ShowCheckAttachmentsPrompt));
                Assert.False(host.Ui(() => host.Addin.MailManager.ProEdition));
                // The body speaks of an attachment while the mail has none, which is the case the
                // reminder is for.
                Assert.True(Send("C3 report", "bob@example.com", "Itinerary", "The report is attached."));
                Assert.Empty(asked);
                MailItem sent = SentCopy("C3 report");
                Assert.Equal(0, host.Ui(() => sent.Attachments.Count));
            }
            finally
            {
                host.Answer = answer;
            }
        }

        /// <summary>A TeamFeed group chosen in the publish box of the message being written goes as a CC recipient.</summary>
        [Fact]
        public void GroupChosenToPublishToIsAddedAsCc()
        {
            using (ServerProcess server = new ServerProcess())
            {
                host.SignIn(server);
                MailItem mail = host.Ui(() => (MailItem)host.Outlook.CreateItem(OlItemType.olMailItem));
                try
                {
                    host.Ui(() =>
                    {
                        mail.Subject = "C4 release notes";
                        mail.To = "bob@example.com";
                        mail.Categories = "Itinerary";
                        mail.Display();
                    });
                    // The publish box appears in the message window's region only after Display,
                    // so WaitFor polls until it is found.
                    Assert.True(host.WaitFor(() => host.Windows<ADXInspectorFormRegion>().Any(r => AddinHost.Find<PublishToGroupComboBox>(r) != null)));
                    PopupContainerEdit publish = host.Ui(() => AddinHost.Find<PopupContainerEdit>(AddinHost.Find<PublishToGroupComboBox>(host.Windows<ADXInspectorFormRegion>()[0])));
                    host.Ui(() =>
                    {
                        // Pressing the first edit button opens the popup, as a click on its
                        // drop-down button does.
                        publish.OnButtonPressed(new ButtonPressedEventArgs(publish.Properties.Buttons[0]));
                        // The group is chosen by checking the CheckEdit whose text is the group's
                        // address.
                        AddinHost.Find<CheckEdit>(publish.Properties.PopupControl, c => c.Text == "team@groups.example").Checked = true;
                        DevExpress.XtraEditors.Popup.PopupHost.Close(publish.Properties.PopupControl);
                        mail.Send();
                    });

                    MailItem sent = SentCopy("C4 release notes");
                    // Single requires exactly one CC recipient, and its address must be the chosen
                    // group; olCC is 2.
                    Assert.Equal("team@groups.example", host.Ui(() => sent.Recipients.Single(r => r.Type == (int)OlMailRecipientType.olCC).Address));
                }
                finally
                {
                    // Discards the window and signs out even when an assertion failed; the using
                    // block then disposes the server.
                    host.Ui(() => mail.Close(1));
                    host.SignOut();
                }
            }
        }

        /// <summary>A private tag is kept off the wire and put back on the sent copy once Sent Items gets it.</summary>
        [Fact]
        public void SentCopyGetsItsPrivateTagsBack()
        {
            Assert.True(Send("C5 notes", "bob@example.com", "Itinerary, Diary"));

            MailItem sent = SentCopy("C5 notes");
            // The private tag comes back only after Sent Items receives the copy, so the test
            // waits for it.
            Assert.True(host.WaitFor(() => Tags.Split(sent.Categories, Tagger.TagSeparators).Contains(new Tag("Diary"))));
            Assert.Contains(new Tag("Itinerary"), host.Ui(() => Tags.Split(sent.Categories, Tagger.TagSeparators)));
            // Diary is on the sent copy but not in its Comment header, so it never travelled with
            // the mail.
            Assert.DoesNotContain("Diary", Header(sent));
        }

        /// <summary>A folder chosen in Options › Settings › Incoming Mail Folders is watched after OK: mail arriving there is processed.</summary>
        [Fact]
        public void FolderChosenInOptionsIsWatched()
        {
            Func<Form, DialogResult?> answer = host.Answer;
            bool adding = false, chosen = false;
            // The dialogs are answered in turn. The first form other than Select Folder gets
            // Add... pressed, and adding becomes true only once Press succeeds. Select Folder gets
            // Projects selected and OK as its result. From then on every form gets OK pressed,
            // which closes the folders form.
            host.Answer = form =>
            {
                if (form.Text == "Select Folder")
                {
                    TreeView folders = AddinHost.Find<TreeView>(form);
                    folders.SelectedNode = Flatten(folders.Nodes).First(n => n.Text == "Projects");
                    chosen = true;
                    return DialogResult.OK;
                }
                if (chosen)
                    AddinHost.Press(form, "OK");
                else if (!adding)
                    adding = AddinHost.Press(form, "Add...");
                return null;
            };
            // The Inbox subfolder named Projects; First throws if the Inbox has none.
            MAPIFolder projects = host.Ui(() => host.Folder(OlDefaultFolders.olFolderInbox).Folders.Cast<MAPIFolder>().First(f => f.Name == "Projects"));
            try
            {
                ConfigForm2 options = TagConfigTests.OpenOptions(host, "Settings");
                host.Ui(() => AddinHost.Press(options, "Incoming Mail Folders..."));
                // Done once the folder was chosen and the folders form has closed.
                Assert.True(host.WaitFor(() => chosen && host.Windows<WatchedFoldersForm>().Length == 0));
                TagConfigTests.PressOk(host, options);
                // Exactly one folder is watched, and it is Projects, compared by EntryID.
                Assert.Equal(new[] { projects.EntryID }, host.Ui(() => host.Addin.Configuration.WatchedFoldersConfig.WatchedFolder.Cast<Dorsaren.Domain.OutlookFolderWatcher.WatchedFolder>().Select(f => f.EntryId).ToArray()));

                // The raw header carries Itinerary as a traveling tag, so the mail counts as
                // processed once Itinerary is its category.
                MailItem mail = host.Deliver(projects, "C7 watched", "Dan", "dan@example.com", "Hi Alice.", "Comment: x-dorsaren-tags-start(Itinerary)x-dorsaren-tags-end\r\n");
                made.Add(mail);
                Assert.True(host.WaitFor(() => mail.Categories == "Itinerary"));
            }
            finally
            {
                host.Answer = answer;
                TagConfigTests.CloseOptions(host);
                host.Ui(() =>
                {
                    // Clearing the list and setting the watcher up again stops it watching
                    // Projects for later tests.
                    host.Addin.Configuration.WatchedFoldersConfig.WatchedFolder.Clear();
                    host.Addin.OutlookFolderWatcher.SetupFoldersToWatch();
                });
            }
        }

        /// <summary>Mail arriving in the Inbox gets its sender's traveling tags and the tags of the rules it matches.</summary>
        [Fact]
        public void IncomingMailIsTaggedFromTravelingTagsAndRules()
        {
            // A rule that tags mail from this sender address with Itinerary.
            host.Ui(() => host.Addin.Configuration.TagAutoAssignments.Datasource.Add(
                new TagAutoAssignment(OutlookItemFieldName.From, ComparisonType.Is, "carol@example.com", new List<Tag> { new Tag("Itinerary") })));
            try
            {
                // The Comment header brings the sender's traveling tags Budget and Q3.
                MailItem mail = host.Deliver(host.Folder(OlDefaultFolders.olFolderInbox), "C6 budget", "Carol", "carol@example.com", "Hi Alice.",
                    "Comment: x-dorsaren-tags-start(Budget, Q3)x-dorsaren-tags-end\r\n");
                made.Add(mail);

                // Three tags means both the header and the rule have been applied.
                Assert.True(host.WaitFor(() => Tags.Split(mail.Categories, Tagger.TagSeparators).Count == 3));
                // The header's tags come first, then the rule's tag.
                Assert.Equal(new[] { "Budget", "Q3", "Itinerary" }, host.Ui(() => Tags.Split(mail.Categories, Tagger.TagSeparators).Select(t => t.Name).ToArray()));
            }
            finally
            {
                TagConfigTests.RemoveRules(host, "carol@example.com");
                // Budget and Q3 are removed from OtherPeoplesTags so the tags this mail brought do
                // not carry into other tests.
                host.Ui(() => host.Addin.Configuration.OtherPeoplesTags.Remove(new List<Tag> { new Tag("Budget"), new Tag("Q3") }));
            }
        }
    }
}
