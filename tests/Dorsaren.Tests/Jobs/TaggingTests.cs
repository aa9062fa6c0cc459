/*
 * Drives the add-in's tagging features end to end through one shared AddinHost. Each test makes
 * mails with host.Tagged and selects them with SelectAndWait. It then works the embedded tagger
 * above the mail list, the tagger in an opened mail's window, the ribbon's tag bar, context menus
 * or dialogs, and asserts on the mails' Categories strings and the add-in's PersonalTags. Work on
 * controls and Outlook objects is wrapped in host.Ui, and delayed results are polled with
 * host.WaitFor. Answers scopes reply to the add-in's dialogs and record their texts, and tests
 * that open extra windows close them in finally blocks because the helpers look windows up with
 * Single().
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.MSO;
using Dorsaren.Domain;
using Dorsaren.Forms;
using Dorsaren.Forms.Config.Tools;
using Dorsaren.Forms.TagSuggestions;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Microsoft.Office.Interop.Outlook;
using Xunit;
using static Dorsaren.Tests.AddinHost;
using static Dorsaren.Tests.UiSteps;

namespace Dorsaren.Tests.Jobs
{
    /// <summary>Tagging Outlook items.</summary>
    [Collection("Addin")]
    public class TaggingTests
    {
        /// <summary>
        /// Shared by the whole "Addin" collection, so mails, tags and rules from earlier tests stay
        /// around; subjects and tag names carry per-test prefixes such as A2 or A5 so that lookups
        /// by name with Single() find exactly one match.
        /// </summary>
        private readonly AddinHost host;
        /// <summary>
        /// The default Inbox, fetched in the constructor; most tests create their mails here and
        /// select them here.
        /// </summary>
        private readonly MAPIFolder inbox;

        public TaggingTests(AddinHost host)
        {
            this.host = host;
            // xUnit builds a new TaggingTests for every test, so this lookup runs once per test
            // against the shared host.
            inbox = host.Folder(OlDefaultFolders.olFolderInbox);
        }

        /// <summary>The tagger embedded above the mail list, showing the tags of the selection.</summary>
        private Tagger EmbeddedTagger
        {
            // Looked up anew on each read rather than cached; Single() throws unless exactly one
            // ADXExplorerTaggerForm is open at that moment.
            get { return host.Ui(() => Find<Tagger>(host.Windows<ADXExplorerTaggerForm>().Single())); }
        }

        /// <summary>Opens the mail in an inspector (double-click) and gives the tagger region at its bottom.</summary>
        private ADXInspectorFormRegion Open(MailItem mail)
        {
            // Display returns before the add-in has built its region, so the next line polls the
            // open forms for an ADXInspectorFormRegion whose Tagger already has a non-null Model.
            host.Ui(() => mail.Display());
            Assert.True(host.WaitFor(() => System.Windows.Forms.Application.OpenForms.OfType<ADXInspectorFormRegion>().Any(r => Find<Tagger>(r).Model != null)));
            // Single() assumes this is the only inspector region open, which is why tests that
            // call Open close the window before they end.
            return host.Windows<ADXInspectorFormRegion>().Single();
        }

        /// <summary>Types the tags into the inspector's tagger and closes the window, agreeing to make new tags.</summary>
        private void TypeAndClose(ADXInspectorFormRegion region, string tags)
        {
            // The scope stays open until after the close, so the New Tags question raised for
            // unknown tags is answered with buttonYes; without it the question would be left
            // waiting.
            using (new Answers(host, "buttonYes"))
            {
                host.Ui(() =>
                {
                    // Setting Text writes the tags straight into the box with no key events;
                    // closing the parent form is the step that saves them to the item.
                    Find<TagTextBoxSelector>(region).Text = tags;
                    region.ParentForm.Close();
                });
            }
        }

        /// <summary>Types the tags into the tagger's box and presses Enter.</summary>
        private void TypeAndEnter(Tagger tagger, string tags)
        {
            // The box is found once and reused inside the next host.Ui call; Focus comes before
            // setting Text so that the Enter key is handled by a focused box.
            TagTextBoxSelector box = host.Ui(() => Find<TagTextBoxSelector>(tagger));
            host.Ui(() =>
            {
                box.Focus();
                box.Text = tags;
                UiSteps.Key(box, Keys.Enter);
            });
        }

        /// <summary>Right-clicks a tag in the tagger and chooses a menu item (given by its text's resource name).</summary>
        private void TagMenu(Tagger tagger, string tag, string itemResource)
        {
            // contextMenu is a non-public instance field of Tagger read through reflection; if no
            // field by that name exists, GetField returns null and GetValue throws a
            // NullReferenceException.
            ContextMenu menu = (ContextMenu)typeof(Tagger).GetField("contextMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tagger);
            // The item is picked by its displayed text, looked up from the resource name; an empty
            // tag string means the start of the box, before any tag (see the rule test).
            host.Ui(() => ChooseFromContextMenu(Find<TagTextBoxSelector>(tagger), tag, menu, Text(itemResource)));
        }

        [Fact]
        public void TaggerButtonPopupTagsTheSelectedMailAndAddsTheNewTagToPersonalTags()
        {
            MailItem mail = host.Tagged(inbox, "A1 tag me");
            host.SelectAndWait(inbox, mail);
            using (Answers answers = new Answers(host, "buttonYes"))
            {
                // The next line finds the popup with Single and no WaitFor, so the press must
                // already have the TagSuggestionsPopup open when host.Ui returns.
                host.Ui(() => RibbonButton(host.Addin, "DorsarenToolbar_TaggerButtonCaption").Press());
                TagSuggestionsPopup popup = host.Windows<TagSuggestionsPopup>().Single();
                // Suggestions are a Professional feature (and need Windows Search): the panel says so instead.
                Assert.True(host.Ui(() => Find<TagSuggestionsPanel>(popup).EnableProEditionRestriction));
                host.Ui(() =>
                {
                    Find<TagTextBoxSelector>(popup).Text = "A1-Fresh";
                    // button2 commits the typed tag; A1-Fresh is not yet a personal tag, so
                    // exactly one question is raised and answered through the Answers scope.
                    Find<Button>(popup, "button2").PerformClick();
                });
                Assert.Single(answers.Messages);
            }
            // After the popup commits, Categories holds only the new tag, because the mail was
            // made without tags.
            Assert.Equal("A1-Fresh", host.Ui(() => mail.Categories));
            Assert.True(host.Ui(() => host.Addin.PersonalTags.Contains(new Tag("A1-Fresh"))));
            // Committing also closes the popup, so no TagSuggestionsPopup is left for the later
            // tests.
            Assert.Empty(host.Windows<TagSuggestionsPopup>());
        }

        [Fact]
        public void TaggerButtonPopupTakesTheKeysAfterTheNewTagsQuestion()
        {
            MailItem mail = host.Tagged(inbox, "A1 keys back");
            host.SelectAndWait(inbox, mail);
            using (new Answers(host, "buttonYes"))
            {
                host.Ui(() => RibbonButton(host.Addin, "DorsarenToolbar_TaggerButtonCaption").Press());
                TagSuggestionsPopup popup = host.Windows<TagSuggestionsPopup>().Single();
                TagTextBoxSelector box = host.Ui(() => Find<TagTextBoxSelector>(popup));
                // Two tags separated by a comma, both unknown, so a single New Tags question
                // covers them.
                host.Type(box, "Kx-Asked, Kx-Also");
                // A null text with a key name presses that key without typing characters; Return
                // commits both tags.
                host.Type(box, null, "Return");
                // Two new tags: the New Tags question answered Yes, with no tag editor after it (names no tag suggests, so no
                // suggestions window outlives the pop-up).
                Assert.True(host.WaitFor(() => host.Addin.PersonalTags.Contains(new Tag("Kx-Also"))));
                // The box must have the keyboard back once the question's window has gone, or the
                // next keys would land elsewhere.
                Assert.True(host.WaitFor(() => box.ContainsFocus));
                host.Type(box, "Zzq");
                // Read before button2 is clicked, because the click commits the popup and closes
                // it along with the box.
                string typed = host.Ui(() => box.Text);
                host.Ui(() => Find<Button>(popup, "button2").PerformClick());
                Assert.Contains("Zzq", typed);
            }
        }

        [Fact]
        public void EmbeddedTaggerShowsTheSelectionsTagsAndSavesTheEditedOnes()
        {
            // The third argument gives the mail's starting categories, here a single existing tag.
            MailItem mail = host.Tagged(inbox, "A2 follow me", "A2-Old");
            host.SelectAndWait(inbox, mail);
            Tagger tagger = EmbeddedTagger;
            // Before any edit the tagger mirrors the selection's tags, in the same form as
            // Categories.
            Assert.Equal("A2-Old", host.Ui(() => tagger.TagsString));
            using (new Answers(host, "buttonYes"))
            {
                // Tags typed with ";" are stored in Categories joined by ", ": "A2-Old; A2-Fresh"
                // becomes "A2-Old, A2-Fresh".
                TypeAndEnter(tagger, "A2-Old; A2-Fresh");
            }
            Assert.Equal("A2-Old, A2-Fresh", host.Ui(() => mail.Categories));
        }

        [Fact]
        public void EmbeddedTaggerSavesOneNewTagWhenTheFocusGoesToTheMailList()
        {
            MailItem mail = host.Tagged(inbox, "A2 leave me");
            host.SelectAndWait(inbox, mail);
            using (new Answers(host, "buttonYes"))
            {
                TypeAndEnter(EmbeddedTagger, "A2-Left");
            }
            // Enter alone does not save a new tag yet; Categories is still empty while the new
            // tag's settings window is open.
            Assert.Equal("", host.Ui(() => mail.Categories));
            // Its settings window shows for the one new tag; its OK, then a click in the mail list.
            host.Ui(() => Press(host.Windows<InPlaceTagEditorForm>().Single(), "OK"));
            // Polled until the InPlaceTagEditorForm is gone, because Single() on the next window
            // lookups needs a settled set of windows.
            Assert.True(host.WaitFor(() => host.Windows<InPlaceTagEditorForm>().Length == 0));
            // Moving the keyboard to the explorer's ListView is what makes the tagger save; the
            // next line polls until Categories shows the tag.
            host.Ui(() => Find<ListView>(host.Windows<ExplorerWindow>().Single()).Focus());
            Assert.True(host.WaitFor(() => mail.Categories == "A2-Left"));
        }

        /// <summary>
        /// The embedded tagger as Outlook closes: one new tag typed into the tagger with Return, the New Tags question
        /// answered Yes, its settings window closed with OK, then Outlook's window closed with no other click: the tagger
        /// loses the focus as the window goes, and the mail has the tag.
        /// </summary>
        [Fact]
        public void EmbeddedTaggerSavesOneNewTagWhenOutlookClosesRightAfter()
        {
            // Runs the scenario in an Outlook of its own with its own AddinHost, so closing the
            // explorer window there leaves the shared host's window for the collection's other
            // tests.
            InOutlookOfItsOwn("14.0.0.0", SaveOneNewTagAsOutlookCloses);
        }

        /// <summary>
        /// Static so that it uses only the host passed in, never the shared host field or the
        /// shared inbox.
        /// </summary>
        private static void SaveOneNewTagAsOutlookCloses(AddinHost host)
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            MailItem mail = host.Tagged(inbox, "A2 close after me");
            host.SelectAndWait(inbox, mail);
            TagTextBoxSelector box = host.Ui(() => Find<TagTextBoxSelector>(host.Windows<ADXExplorerTaggerForm>().Single()));
            // A real click at the box's centre, in the box's client coordinates, puts the keyboard
            // into the embedded tagger before typing.
            host.ClickAt(box, host.Ui(() => Center(box.ClientRectangle)));
            host.Type(box, "A2-Closing");
            using (new Answers(host, "buttonYes"))
            {
                // Return commits the unknown tag, and its New Tags question is answered inside the
                // scope.
                host.Type(box, null, "Return");
            }
            // Still empty at this point: the tag is written only when the tagger loses the focus.
            Assert.Equal("", mail.Categories);
            host.Ui(() => Press(host.Windows<InPlaceTagEditorForm>().Single(), "OK"));
            Assert.True(host.WaitFor(() => host.Windows<InPlaceTagEditorForm>().Length == 0));
            // As a hand comes to the close a moment later: the Outlook window is active again once no add-in window is up.
            host.Settle();
            ExplorerWindow explorer = host.Windows<ExplorerWindow>().Single();
            host.Ui(() => explorer.Close());
            // The tag must be on the mail after the window has closed, which shows it was saved as
            // the focus left.
            Assert.Equal("A2-Closing", mail.Categories);
        }

        /// <summary>
        /// The embedded tagger after Options: Configure... clicked on the Dorsaren tab and Options closed with Cancel; a click on
        /// the mail and on the tagger above the list puts the keys typed next there, and Return tags the mail.
        /// </summary>
        [Fact]
        public void TaggerTakesTheKeysAfterOptionsIsCancelled()
        {
            // The full tag must already exist so that typing its first letters later brings it up
            // as a suggestion to take with Return.
            host.PersonalTag("A2-Later");
            MailItem mail = host.Tagged(inbox, "A2 after options");
            host.SelectAndWait(inbox, mail);
            // The display's keyboard focus is on the explorer window from the start, as after typing there before.
            host.Type(EmbeddedTagger, "");
            ExplorerWindow explorer = host.Windows<ExplorerWindow>().Single();
            TabControl tabs = host.Ui(() => Find<TabControl>(explorer));
            // FindIndex gives the index of the page titled "Dorsaren", or -1 if no page has that
            // text; the click lands at the centre of that tab's header.
            host.ClickAt(tabs, host.Ui(() => Center(tabs.GetTabRect(tabs.TabPages.Cast<TabPage>().ToList().FindIndex(p => p.Text == "Dorsaren")))));
            // Matched by localised text and visibility, since the explorer may hold more than one
            // button with that caption.
            Button configure = host.Ui(() => Find<Button>(explorer, b => b.Text == Text("DorsarenToolbar_Config") && b.Visible));
            host.ClickAt(configure, host.Ui(() => Center(configure.ClientRectangle)));
            // Polled because Configure opens the options form after the click has been handled;
            // ConfigForm is null whenever no options window is open.
            Assert.True(host.WaitFor(() => host.Addin.ConfigForm != null && host.Addin.ConfigForm.Visible));
            Button cancel = host.Ui(() => Find<Button>(host.Addin.ConfigForm, b => b.Name == "simpleButtonCancel"));
            host.ClickAt(cancel, host.Ui(() => Center(cancel.ClientRectangle)));
            // Cancel must clear ConfigForm back to null before the tagger is clicked again.
            Assert.True(host.WaitFor(() => host.Addin.ConfigForm == null));
            // Typing "A2-Late" must suggest "A2-Later", which Return then completes and commits.
            ClickTheMailAndTypeATagAboveTheList(mail, "A2-Late", "A2-Later");
        }

        /// <summary>
        /// The embedded tagger after an open mail: the mail opened, its tagger clicked and given the keyboard, its window
        /// closed; a click on the mail and on the tagger above the list puts the keys typed next there, and Return tags it.
        /// </summary>
        [Fact]
        public void TaggerTakesTheKeysAfterAnOpenMailClosesFromItsTagger()
        {
            host.PersonalTag("A2-Reopened");
            MailItem mail = host.Tagged(inbox, "A2 after the open mail");
            host.SelectAndWait(inbox, mail);
            ADXInspectorFormRegion region = Open(mail);
            // The inspector's own tagger, separate from the embedded one above the list.
            TagTextBoxSelector inspectorBox = host.Ui(() => Find<TagTextBoxSelector>(region));
            host.ClickAt(inspectorBox, host.Ui(() => Center(inspectorBox.ClientRectangle)));
            // An empty Type gives the keyboard to the inspector's tagger without changing its
            // text.
            host.Type(inspectorBox, "");
            // The window closes with the inspector's tagger still holding the focus, which is the
            // case the following clicks must recover from.
            host.Ui(() => region.ParentForm.Close());
            ClickTheMailAndTypeATagAboveTheList(mail, "A2-Reopene", "A2-Reopened");
        }

        /// <summary>
        /// Real clicks on the mail in the list and on the tagger above it, then the start of a tag's name typed, its suggestion
        /// taken with Return and the next Return tagging the mail: the mail gets the tag.
        /// </summary>
        private void ClickTheMailAndTypeATagAboveTheList(MailItem mail, string start, string tag)
        {
            ListView list = host.Ui(() => Find<ListView>(host.Windows<ExplorerWindow>().Single()));
            // i.Tag == mail compares object references, since Tag is typed object, so the list
            // must hold this same MailItem object; Single throws if it is missing or shown twice.
            host.ClickAt(list, host.Ui(() => Center(list.Items.Cast<ListViewItem>().Single(i => i.Tag == mail).Bounds)));
            TagTextBoxSelector box = host.Ui(() => Find<TagTextBoxSelector>(EmbeddedTagger));
            host.ClickAt(box, host.Ui(() => Center(box.ClientRectangle)));
            host.Type(box, start);
            // The first Return takes the suggestion that completes start into tag, and the second
            // commits it to the mail.
            host.Type(box, null, "Return Return");
            Assert.True(host.WaitFor(() => mail.Categories == tag));
        }

        /// <summary>
        /// Centre of a rectangle in that rectangle's own coordinate space: client coordinates for
        /// ClientRectangle and list coordinates for an item's Bounds.
        /// </summary>
        private static Point Center(Rectangle bounds)
        {
            // Integer division rounds down: Rectangle(10, 20, 31, 9) gives (10 + 15, 20 + 4) =
            // (25, 24).
            return new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }

        [Fact]
        public void KeysTypedIntoTheTaggerStayThereWhileItsSuggestionsShow()
        {
            // Two tags sharing the prefix "A2-Tr"; only A2-Travel matches the typed "A2-Trav".
            host.PersonalTag("A2-Travel");
            host.PersonalTag("A2-Trip");
            MailItem mail = host.Tagged(inbox, "A2 type me");
            host.SelectAndWait(inbox, mail);
            TagTextBoxSelector box = host.Ui(() => Find<TagTextBoxSelector>(EmbeddedTagger));
            host.Ui(() => box.Focus());
            host.Type(box, "A2-Trav");
            // The typed text must stay exactly as typed, with no suggestion text put into the box
            // while the list shows.
            Assert.Equal("A2-Trav", host.Ui(() => box.Text));
            // The suggestion window belonging to this box is the one whose carrierControl is the
            // box, and it must be visible while the typed text stays.
            Assert.True(host.Ui(() => host.Windows<TagTextBoxSelectorPopupForm>().Single(p => p.carrierControl == box).Visible));
            // Return takes the suggestion, the next one tags the mail.
            host.Type(box, null, "Return Return");
            Assert.Equal("A2-Travel", host.Ui(() => mail.Categories));
        }

        /// <summary>Of the tags that match what is typed, the tagger's suggestions show the first twelve.</summary>
        [Fact]
        public void TaggerSuggestsAtMostTwelveTags()
        {
            // Thirteen matching tags, A2-Many01 to A2-Many13 (format "00" pads with zeros), one
            // more than the limit.
            for (int i = 1; i <= 13; i++)
                host.PersonalTag("A2-Many" + i.ToString("00"));
            MailItem mail = host.Tagged(inbox, "A2 many suggestions");
            host.SelectAndWait(inbox, mail);
            TagTextBoxSelector box = host.Ui(() => Find<TagTextBoxSelector>(EmbeddedTagger));
            host.ClickAt(box, host.Ui(() => Center(box.ClientRectangle)));
            host.Type(box, "A2-Many");
            TagTextBoxSelectorPopupForm popup = host.Windows<TagTextBoxSelectorPopupForm>().Single(p => p.carrierControl == box);
            // Twelve items in the list, so the thirteenth matching tag is not shown.
            Assert.Equal(12, host.Ui(() => Find<ListBoxControl>(popup).Items.Count));
            // Return takes the first suggestion, the next one tags the mail.
            host.Type(box, null, "Return Return");
            // A2-Many01 is the first item in the list, so it is the one the first Return takes.
            Assert.Equal("A2-Many01", host.Ui(() => mail.Categories));
        }

        [Fact]
        public void KeysTypedWhileATagsHintShowsReachTheTagger()
        {
            host.PersonalTag("A2-Hover");
            MailItem mail = host.Tagged(inbox, "A2 hover me", "A2-Hover");
            host.SelectAndWait(inbox, mail);
            TagTextBoxSelector box = host.Ui(() => Find<TagTextBoxSelector>(EmbeddedTagger));
            host.Ui(() =>
            {
                box.Focus();
                // The position of the character at index 2, inside the mail's first tag, so the
                // hover lands on the tag itself.
                Point at = box.GetPositionFromCharIndex(2);
                // One pixel right of that character and half a font height down, which puts the
                // pointer over the tag and makes its hint show.
                Hover(box, new Point(at.X + 1, at.Y + box.Font.Height / 2));
            });
            host.Type(box, "A2");
            // EndsWith rather than Equal, because the keys are added after the tag text already in
            // the box.
            Assert.EndsWith("A2", host.Ui(() => box.Text));
        }

        [Fact]
        public void TagChosenInTheTaggersTreeIsAddedAsTheTreeCloses()
        {
            host.PersonalTag("A2-Leaf");
            host.PersonalTag("A2-Branch");
            MailItem mail = host.Tagged(inbox, "A2 tree me", "A2-Leaf");
            host.SelectAndWait(inbox, mail);
            Tagger tagger = EmbeddedTagger;
            TagTextBoxSelector box = host.Ui(() => Find<TagTextBoxSelector>(tagger));
            TreeList tree = host.Ui(() => Find<TreeList>(tagger));
            // The visible button of the PopupContainerEdit is the drop-down that opens the tag
            // tree.
            Button dropDown = host.Ui(() => Find<Button>(Find<PopupContainerEdit>(tagger), b => b.Visible));
            // The point is in the button's own coordinates: its centre.
            host.ClickAt(dropDown, new Point(dropDown.Width / 2, dropDown.Height / 2));
            TreeNode node = host.Ui(() =>
            {
                tree.ExpandAll();
                // Only the second level of the tree is searched, so A2-Branch must be a child of a
                // top-level node; Single throws if it is missing or shown twice.
                return ((TreeView)tree).Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == "A2-Branch");
            });
            host.Ui(() => node.EnsureVisible());
            // Waits until the tree has scrolled to the node, because node.Bounds read on the next
            // line must be the final position.
            host.Settle();
            Rectangle branch = host.Ui(() => node.Bounds);
            // Five pixels in from the node's left edge and halfway down its height, so the click
            // hits the node's text.
            host.ClickAt(tree, new Point(branch.X + 5, branch.Y + branch.Height / 2));
            // Back in the box, over its tag (whose hint shows), a click closes the tree.
            Point tag = host.Ui(() => new Point(box.GetPositionFromCharIndex(2).X + 1, box.Height / 2));
            host.Ui(() => Hover(box, tag));
            host.ClickAt(box, tag);
            // Contains, because the chosen tag is added beside the mail's existing A2-Leaf.
            Assert.Contains("A2-Branch", host.Ui(() => box.Text));
        }

        [Fact]
        public void KeysTypedAfterTheNewTagsQuestionReachTheTagger()
        {
            MailItem mail = host.Tagged(inbox, "A2 ask me");
            host.SelectAndWait(inbox, mail);
            TagTextBoxSelector box = host.Ui(() => Find<TagTextBoxSelector>(EmbeddedTagger));
            host.ClickAt(box, host.Ui(() => Center(box.ClientRectangle)));
            // A2-Alpha is not a personal tag, so the following Return raises the New Tags
            // question.
            host.Type(box, "A2-Alpha");
            using (new Answers(host, "buttonYes"))
            {
                host.Type(box, null, "Return");
            }
            // The new tag's editor opens after the question; Return takes it.
            Assert.Single(host.Windows<InPlaceTagEditorForm>());
            // Typed at the box, this Return reaches the editor and closes it, as the existing
            // comment above says.
            host.Type(box, null, "Return");
            host.Type(box, "A2");
            // The keys after the editor must land at the end of the box's text.
            Assert.EndsWith("A2", host.Ui(() => box.Text));
        }

        [Fact]
        public void InspectorTaggerSavesTheTagsWhenTheMessageCloses()
        {
            MailItem mail = host.Tagged(inbox, "A3 open me");
            // Open waits until the inspector's tagger is ready, and TypeAndClose then saves by
            // closing the window.
            TypeAndClose(Open(mail), "A3-Fresh");
            Assert.Equal("A3-Fresh", host.Ui(() => mail.Categories));
            // Closing the window must also remove its region, or later calls to Open would find
            // two and Single would throw.
            Assert.Empty(host.Windows<ADXInspectorFormRegion>());
        }

        [Fact]
        public void InspectorTaggerTakesTheKeysAfterTheNewTagsQuestion()
        {
            ADXInspectorFormRegion region = Open(host.Tagged(inbox, "A3 keys back"));
            TagTextBoxSelector box = host.Ui(() => Find<TagTextBoxSelector>(region));
            using (new Answers(host, "buttonYes"))
            {
                try
                {
                    host.ClickAt(box, host.Ui(() => Center(box.ClientRectangle)));
                    host.Type(box, "Kz-Asked, Kz-Also");
                    host.Type(box, null, "Return");
                    // Polled, because the two new tags are made only after the question; Kz-Also
                    // is the second one.
                    Assert.True(host.WaitFor(() => host.Addin.PersonalTags.Contains(new Tag("Kz-Also"))));
                    Assert.True(host.WaitFor(() => box.ContainsFocus));
                    host.Type(box, "Zzq");
                    Assert.Contains("Zzq", host.Ui(() => box.Text));
                }
                finally
                {
                    // Closed even if an assertion fails, and inside the Answers scope so any
                    // question raised while closing is answered.
                    host.Ui(() => region.ParentForm.Close());
                }
            }
        }

        [Fact]
        public void TaggerHotkeyInTheMailListPutsTheKeyboardIntoTheEmbeddedTagger()
        {
            host.SelectAndWait(inbox, host.Tagged(inbox, "A2 hotkey"));
            Tagger tagger = EmbeddedTagger;
            // Sends whatever keys are configured for AdxKeyTagger, so the test follows the current
            // shortcut setting.
            host.Ui(() => KeyInMailList(host.Addin.KeyboardShortcuts.AdxKeyTagger.Keys));
            Assert.True(host.Ui(() => Find<TagTextBoxSelector>(tagger).ContainsFocus));
        }

        [Fact]
        public void TaggerHotkeyInAnOpenMailPutsTheKeyboardIntoItsTagger()
        {
            ADXInspectorFormRegion region = Open(host.Tagged(inbox, "A3 hotkey"));
            try
            {
                // The shortcut pressed in the message's body, its window the one with the keyboard.
                TextBox body = host.Ui(() => Find<TextBox>(region.ParentForm, t => t.Multiline));
                host.Ui(() => body.Focus());
                // Here the shortcut is typed as ctrl+t into the message body, the control that has
                // the keyboard.
                host.Type(body, null, "ctrl+t");
                // The focus must move from the body into the region's tagger.
                Assert.True(host.Ui(() => Find<TagTextBoxSelector>(region).ContainsFocus));
            }
            finally
            {
                host.Ui(() => region.ParentForm.Close());
            }
        }

        /// <summary>Puts a new tag on the ribbon's tag bar and gives a click on its button.</summary>
        private Action TagBarButton(string name)
        {
            // Registers the tag as a personal tag and a toolbar tag, then raises
            // OnConfigurationChanged; the gallery lookup below expects an item with this caption
            // after that notice.
            host.Ui(() =>
            {
                Tag tag = new Tag(name);
                host.Addin.PersonalTags.Add(tag);
                host.Addin.MasterConfiguration.UserConfiguration.ToolBarTags.AddTag(tag);
                host.Addin.MasterConfiguration.OnConfigurationChanged();
            });
            ADXRibbonGallery bar = host.Ui(() => host.Addin.Components<ADXRibbonGallery>().Single());
            // The item's index among the gallery's items is found once here and reused by every
            // call of the returned Action; Single throws if no caption or more than one matches.
            int button = host.Ui(() => Enumerable.Range(0, bar.Items.List.Count).Single(i => bar.Items[i].Caption == name));
            // Returned unrun, so the caller chooses when the click happens and can click the same
            // item again.
            return () => host.Ui(() => bar.Choose(button));
        }

        [Fact]
        public void TagBarTogglesItsTagOnAllSelectedMails()
        {
            MailItem one = host.Tagged(inbox, "A4 bar one", "Finance");
            MailItem two = host.Tagged(inbox, "A4 bar two");
            Action click = TagBarButton("A4-Bar");

            host.SelectAndWait(inbox, one, two);
            // With none of the selection holding the tag, the click adds it to every selected
            // mail, after any tags already there.
            click();
            Assert.Equal(new[] { "Finance, A4-Bar", "A4-Bar" }, host.Ui(() => new[] { one.Categories, two.Categories }));

            // Selecting one mail and then both again makes a fresh selection before the second
            // click.
            host.SelectAndWait(inbox, one);
            host.SelectAndWait(inbox, one, two);
            click();
            // When every selected mail has the tag, the click takes it off all of them: "Finance,
            // A4-Bar" becomes "Finance" and "A4-Bar" becomes "".
            Assert.Equal(new[] { "Finance", "" }, host.Ui(() => new[] { one.Categories, two.Categories }));
        }

        /// <summary>The Home tab, clicked in the explorer, shows the add-in's Tag Bar group once (the add-in adds it to the tab twice).</summary>
        [Fact]
        public void HomeTabShowsTheTagBarGroupOnce()
        {
            // The window builds its ribbon anew as the add-in changes it (keeping the chosen tab): it is looked up each time.
            Func<TabControl> tabs = () => Find<TabControl>(host.Windows<ExplorerWindow>().Single().AddinArea);
            // Lets pending ribbon updates finish before the click, since the window rebuilds its
            // tabs when the add-in changes them.
            host.Settle();
            // Tab 0 is the Home tab, clicked 5 pixels in from its header's top-left corner.
            host.ClickAt(host.Ui(tabs), host.Ui(() => tabs().GetTabRect(0).Location + new Size(5, 5)));
            // Declared as null first so that the lambda on the next line can call itself through
            // the variable.
            Func<Control, Control[]> all = null;
            // Returns every descendant of c, depth first, with each child's own descendants listed
            // before the child.
            all = c => c.Controls.Cast<Control>().SelectMany(child => all(child).Concat(new[] { child })).ToArray();
            // Exactly one visible GroupBox titled with the TagBar group's text may be found
            // anywhere under the selected tab.
            Assert.Single(host.Ui(() => all(tabs().SelectedTab).OfType<GroupBox>().Where(g => g.Visible && g.Text == Text("Ribbon_Group_TagBar")).ToArray()));
        }

        [Fact]
        public void TagBarsSecondClickOnTheSameMailTakesItsTagOff()
        {
            MailItem mail = host.Tagged(inbox, "A4 bar twice", "Finance");
            Action click = TagBarButton("A4-Twice");
            host.SelectAndWait(inbox, mail);
            click();
            // The bar adds its tag after the mail's existing Finance tag.
            Assert.Equal("Finance, A4-Twice", host.Ui(() => mail.Categories));
            click();
            // The second click takes off only its own tag and keeps Finance.
            Assert.Equal("Finance", host.Ui(() => mail.Categories));
        }

        [Fact]
        public void TagMenuAssignsATagOfOneMailToTheWholeSelection()
        {
            host.PersonalTag("A5-Part");
            MailItem one = host.Tagged(inbox, "A5 one", "A5-Part");
            MailItem two = host.Tagged(inbox, "A5 two", "Finance");
            host.SelectAndWait(inbox, one, two);
            // The menu opens over A5-Part in the tagger, which shows the tags of both selected
            // mails.
            TagMenu(EmbeddedTagger, "A5-Part", "Tagger_menuAssignTagToEntireSelection");
            // A mail that already has the tag is left unchanged, and the other mail gets it after
            // its own tags.
            Assert.Equal(new[] { "A5-Part", "Finance, A5-Part" }, host.Ui(() => new[] { one.Categories, two.Categories }));
        }

        [Fact]
        public void RuleMadeFromTheTaggersMenuKeepsItsTagsWhenAnotherMailIsClicked()
        {
            host.PersonalTag("A5-Salad");
            MailItem one = host.Tagged(inbox, "A5 salad", "A5-Salad");
            MailItem two = host.Tagged(inbox, "A5 other", "Finance");
            // The inbox shown (tagging a folder's contents leaves another folder shown), with the mail's tags in the tagger.
            host.Ui(() => host.Explorer.CurrentFolder = inbox);
            host.SelectAndWait(inbox, one);
            // Polled because the tagger updates after the selection changes; the host.Ui call
            // inside the poll reads TagsString on each try.
            Assert.True(host.WaitFor(() => host.Ui(() => EmbeddedTagger.TagsString) == "A5-Salad"));
            // At the very start of the box, before the first tag's first letter: the tagger's empty-space menu.
            TagMenu(EmbeddedTagger, "", "DorsarenToolbar_AutoAssignTags");
            try
            {
                // Another mail is selected while the rule window is still open, which must not
                // change the tags the rule was made with.
                host.SelectAndWait(inbox, two);
                host.Ui(() => Press(host.Windows<TagAutoAssignmentConfigForm>().Single(), "simpleButtonOK"));
                // The rules whose FieldValue matches that address must together assign just
                // A5-Salad, not Finance from the mail clicked later.
                Assert.Equal(new[] { new Tag("A5-Salad") }, host.Ui(() => host.Addin.Configuration.TagAutoAssignments.Datasource.Where(r => r.FieldValue == "tess@example.com").SelectMany(r => r.AssignTags).ToArray()));
            }
            finally
            {
                // Cleanup runs even after a failure: it closes the rule window and removes the
                // rules so later tests start without them.
                TagConfigTests.CloseAutoAssign(host);
                TagConfigTests.RemoveRules(host, "tess@example.com");
            }
        }

        [Fact]
        public void TagMenuTagsEveryMessageOfTheConversation()
        {
            host.PersonalTag("A6-Thread");
            // The first message carries the tag, the reply has none, and the third shares words of
            // the subject but not the "RE:" form.
            MailItem first = host.Tagged(inbox, "A6 thread", "A6-Thread");
            MailItem reply = host.Tagged(inbox, "RE: A6 thread");
            MailItem other = host.Tagged(inbox, "A6 thread elsewhere");
            host.SelectAndWait(inbox, first);
            TagMenu(EmbeddedTagger, "A6-Thread", "Tagger_menuTagConversation");
            // Polled because the conversation is tagged after the menu action returns.
            Assert.True(host.WaitFor(() => reply.Categories == "A6-Thread"));
            // The tagged message keeps its tag and the unrelated mail stays untagged.
            Assert.Equal(new[] { "A6-Thread", "" }, host.Ui(() => new[] { first.Categories, other.Categories }));
        }

        [Fact]
        public void ActionsButtonRunsTheTagsActions()
        {
            // The store's top folder ("Personal Folders") as the tag's folder.
            MAPIFolder top = host.Ui(() => (MAPIFolder)inbox.Parent);
            host.Ui(() =>
            {
                host.Addin.PersonalTags.Add(new Tag("A7-File"));
                // The tag's settings entry is read by the tag's name right after the tag has been
                // added to PersonalTags.
                TagActions actions = host.Addin.MasterConfiguration.UserConfiguration.AllTagsSettings["A7-File"].TagActions;
                actions.MoveToAction = true;
                // The folder is recorded by its name, its EntryID and its store's StoreID.
                actions.MoveToFolderName = top.Name;
                actions.MoveToEntryFolderID = top.EntryID;
                actions.MoveToStoreFolderID = top.StoreID;
                actions.MarkAsRead = true;
            });
            MailItem mail = host.Tagged(inbox, "A7 file me");
            host.SelectAndWait(inbox, mail);
            Tagger tagger = EmbeddedTagger;
            host.Ui(() =>
            {
                TagTextBoxSelector box = Find<TagTextBoxSelector>(tagger);
                box.Focus();
                box.Text = "A7-File";
                // The tagger's Actions button (TaggerButtons.Actions), shown once a tag with actions is typed.
                DevExpress.XtraEditors.PopupContainerEdit edit = Find<DevExpress.XtraEditors.PopupContainerEdit>(tagger);
                // Buttons[1] of the PopupContainerEdit is the Actions button; it must be visible
                // once a tag with actions is in the box.
                Assert.True(edit.Properties.Buttons[1].Visible);
                // OnButtonPressed is called directly with that button, as a press of it would.
                edit.OnButtonPressed(new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(edit.Properties.Buttons[1]));
            });
            // The actions popup is looked up among the open forms and must be the only visible
            // one.
            TagActionsPopUpForm actionsForm = host.Ui(() => System.Windows.Forms.Application.OpenForms.OfType<TagActionsPopUpForm>().Single(f => f.Visible));
            host.Ui(() => Find<Button>(actionsForm, "cmdRunActions").PerformClick());
            // After the actions run, the mail is found exactly once in the top folder, still
            // tagged and marked read, and no longer in the Inbox.
            MailItem filed = host.Mails(top, "A7 file me").Single();
            Assert.Equal("A7-File", host.Ui(() => filed.Categories));
            Assert.False(host.Ui(() => filed.UnRead));
            Assert.Empty(host.Mails(inbox, "A7 file me"));
            // Written to the mailbox file on close, and there on the next start.
            host.Ui(() => host.Outlook.SaveMailbox());
            Assert.Contains("A7 file me", Mailbox.Load(host.MailboxFile, null).DefaultStore.Root.Items.Stored.Select(i => i.Subject));
        }

        [Fact]
        public void TagFolderContentsTagsEveryItemOfTheFolder()
        {
            // A new subfolder of the Inbox whose name, "A8 Bulk", later becomes a tag of its own.
            MAPIFolder folder = host.Ui(() => inbox.Folders.Add("A8 Bulk"));
            MailItem one = host.Tagged(folder, "A8 one");
            MailItem two = host.Tagged(folder, "A8 two", "Finance");
            host.Ui(() => host.Explorer.CurrentFolder = folder);
            // The command bar button is matched by its exact caption; Single throws if there is
            // none or more than one.
            ADXCommandBarButton menuItem = host.Ui(() => host.Addin.Components<ADXCommandBarButton>().Single(b => b.Caption == "Tag Folder Contents..."));
            host.Ui(() => menuItem.Press());
            TagFolderForm form = host.Windows<TagFolderForm>().Single();
            using (Answers answers = new Answers(host, "buttonOK"))
            {
                host.Ui(() =>
                {
                    Find<TagTextBoxSelector>(form, "tagTextBoxSelectorAssign").Text = "A8-Bulk";
                    // With folder names checked, each item also gets its folder's name as a tag,
                    // which gives "A8-Bulk, A8 Bulk".
                    Find<DevExpress.XtraEditors.CheckEdit>(form, "checkEditFolderNames").Checked = true;
                    Find<Button>(form, "simpleButtonProceed").PerformClick();
                });
                // The single dialog raised must be the completion message, answered with buttonOK.
                Assert.Equal(new[] { Text("EM_BatchFolderTaggingCompleted") }, answers.Messages);
            }
            host.Ui(() => form.Close());
            // Existing tags stay first, then the typed tag, then the folder name.
            Assert.Equal(new[] { "A8-Bulk, A8 Bulk", "Finance, A8-Bulk, A8 Bulk" }, host.Ui(() => new[] { one.Categories, two.Categories }));
        }

        /// <summary>Watching a conversation needs the Professional edition (and Windows Search): its check runs first and refuses.</summary>
        [Fact]
        public void WatchingAConversationIsRefusedOutsideTheProfessionalEdition()
        {
            ADXInspectorFormRegion region = Open(host.Tagged(inbox, "A9 watch me"));
            DevExpress.XtraEditors.CheckEdit watch = host.Ui(() => Find<DevExpress.XtraEditors.CheckEdit>(region, "chkTagConversation"));
            // buttonNo declines the offer in the Professional feature message.
            using (Answers answers = new Answers(host, "buttonNo"))
            {
                // Checking the box alone runs the edition check before anything is saved.
                host.Ui(() => watch.Checked = true);
                Assert.Equal(new[] { Text("EM_ProfessionalFeature_Text") }, answers.Messages);
            }
            // The refusal unchecks the box again.
            Assert.False(host.Ui(() => watch.Checked));
            host.Ui(() => region.ParentForm.Close());
            // After the window closes, the configuration must list no watched conversations.
            Assert.Equal(0, host.Ui(() => host.Addin.Configuration.WatchedConversations.Count));
        }

        /// <summary>Muting a conversation needs Windows Search, which is not here: the add-in says so and leaves the mail alone.</summary>
        [Fact]
        public void MuteSaysWindowsSearchIsRequired()
        {
            MailItem mail = host.Tagged(inbox, "A10 mute me");
            host.SelectAndWait(inbox, mail);
            using (Answers answers = new Answers(host, "buttonNo"))
            {
                // The Mute button's press shows the Windows Search message, answered with
                // buttonNo.
                host.Ui(() => RibbonButton(host.Addin, "DorsarenToolbar_MuteButtonUpCaption").Press());
                // The expected text is the resource string with SearchHandler.PreferredVersion put
                // in its placeholder.
                Assert.Equal(new[] { string.Format(Text("EM_MuteWDSRequired"), Domain.Search.SearchHandler.PreferredVersion) }, answers.Messages);
            }
            // The mail stays in the Inbox, once, and has no tags.
            Assert.Single(host.Mails(inbox, "A10 mute me"));
            Assert.Equal("", host.Ui(() => mail.Categories));
        }

        [Fact]
        public void RenamingATagInItsEditorRenamesItOnEveryTaggedItem()
        {
            host.PersonalTag("A11-Old");
            MailItem mail = host.Tagged(inbox, "A11 rename", "A11-Old");
            // A mail in Sent Items tagged "Finance, A11-Old" checks that the rename reaches
            // folders other than the selected one.
            MailItem sent = host.Tagged(host.Folder(OlDefaultFolders.olFolderSentMail), "A11 sent", "Finance, A11-Old");
            host.SelectAndWait(inbox, mail);
            TagMenu(EmbeddedTagger, "A11-Old", "Tagger_menuEditTag");
            InPlaceTagEditorForm editor = host.Windows<InPlaceTagEditorForm>().Single();
            using (Answers answers = new Answers(host, "buttonYes"))
            {
                host.Ui(() =>
                {
                    Find<DevExpress.XtraEditors.TextEdit>(editor, "textEdit_TagName").Text = "A11-New";
                    // Ok raises one question, answered Yes, before the rename is done.
                    Find<Button>(editor, "Ok").PerformClick();
                });
                Assert.Single(answers.Messages);
            }
            // Only the renamed tag changes; Finance keeps its place before it.
            Assert.Equal(new[] { "A11-New", "Finance, A11-New" }, host.Ui(() => new[] { mail.Categories, sent.Categories }));
            // The personal tags must gain the new name and lose the old one.
            Assert.True(host.Ui(() => host.Addin.PersonalTags.Contains(new Tag("A11-New")) && !host.Addin.PersonalTags.Contains(new Tag("A11-Old"))));
        }

        [Fact]
        public void TaggingAGroupMessageSendsItsNewTagsToTheServer()
        {
            // The test server process lives only for this test and is disposed at the end of the
            // using block.
            using (ServerProcess server = new ServerProcess())
            {
                host.Ui(() =>
                {
                    ServerConnection connection = host.Addin.ServerConnection;
                    // Login state is cleared before the server configuration is loaded, so the
                    // connection works from the new settings only.
                    connection.ClearLoginState();
                    connection.LoadServerConfiguration(new Uri(server.Root), "alice@example.com", "a12-secret", false, false,
                        ProxyConfigurationOption.NoProxy, null, 0, null, null);
                    // The connection is verified against the test server before the state is set
                    // to signed in.
                    Assert.True(host.Addin.WebServices.VerifyConnection());
                    connection.SignInStatus = ServerConnection.SignedInFlag.SignedIn;
                });
                try
                {
                    // The local copy of the group message that opening it from a group search makes.
                    MailItem message = host.Ui(() => (MailItem)host.Addin.DefaultSearchHandler.LoadServerItemFromUrl(
                        server.Root + "groups/team@groups.example/messages/0003"));
                    // The local categories are read before tagging, to compare after the server
                    // update.
                    string localTags = host.Ui(() => message.Categories);
                    // Tags typed with ";" reach the server joined by ", ".
                    TypeAndClose(Open(message), "budget; A12-Group");
                    string tagsFile = System.IO.Path.Combine(server.DataFolder, "messages", "team@groups.example", "tags.txt");
                    // The server's tags file must gain a line with the message id, a tab, and the
                    // tags; the failure message shows the file's contents.
                    Assert.True(host.WaitFor(() => System.IO.File.ReadAllText(tagsFile).Contains("0003\tbudget, A12-Group")), System.IO.File.ReadAllText(tagsFile));
                    // The local copy's categories are unchanged: the new tags go to the server
                    // only.
                    Assert.Equal(localTags, host.Ui(() => message.Categories));
                }
                finally
                {
                    // Signing out in finally leaves the shared add-in disconnected for later tests
                    // even if this one fails.
                    host.Ui(() => host.Addin.ServerConnection.SignOut());
                }
            }
        }
    }
}
