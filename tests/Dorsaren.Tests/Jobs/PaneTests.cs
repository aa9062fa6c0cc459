using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.OL;
using Dorsaren.Forms.Filter;
using Dorsaren.Forms.Info;
using Dorsaren.Forms.Reader;
using Dorsaren.Model.Config.Groups;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Jobs
{
    [Collection("Addin")]
    public class PaneTests
    {
        private readonly AddinHost host;

        public PaneTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>The ribbon's Conversation button opens the reader on the selected mail's conversation; its
        /// conversation search needs Windows Search, so the reader shows its message page (the "Windows Search Required"
        /// text, which Mono's engineless WebBrowser drops) with no messages, and nothing to open.</summary>
        [Fact]
        public void ReaderOpensOnTheSelectedConversation()
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            host.Select(inbox, host.Mails(inbox, "Q3 planning").First());
            host.PressRibbon("adxRibbonButton_08DD8FC8-5F02-4625-AF0A-AFE7F088D710");
            ReaderForm reader = host.Windows<ReaderForm>().Single();
            try
            {
                Assert.Equal("Q3 planning", host.Ui(() => AddinHost.Find<Control>(reader, "labelControlSummary").Text));
                Assert.Equal("0 messages", host.Ui(() => AddinHost.Find<Control>(reader, "labelControlTotal").Text));
                Assert.False(host.Ui(() => AddinHost.Find<Control>(reader, "dorsarenSimpleButtonOpen").Enabled));
            }
            finally
            {
                host.Ui(() => reader.Close());
            }
        }

        /// <summary>The ribbon's Filter button shows the filter pane; a click on "Tagged" there filters the current
        /// folder's view to the items with categories (a DASL filter in the view's XML), on "Not Tagged" to those without,
        /// and Clear removes it.</summary>
        [Fact]
        public void FilterPaneFiltersTheFolderViewByTags()
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            host.Select(inbox);
            Filter filter = ShowFilterPane();
            host.Ui(() => AddinHost.Click(AddinHost.Find<RadioButton>(AddinHost.Find<Control>(filter, "radioGroupTagged"))));
            Assert.Equal("NOT(\"urn:schemas-microsoft-com:office:office#Keywords\" IS NULL)", host.Ui(() => inbox.View.Filter));
            host.Ui(() => AddinHost.Click(AddinHost.Find<RadioButton>(AddinHost.Find<Control>(filter, "radioGroupNotTagged"))));
            Assert.Equal("(\"urn:schemas-microsoft-com:office:office#Keywords\" IS NULL)", host.Ui(() => inbox.View.Filter));
            host.Ui(() => AddinHost.Click(AddinHost.Find<Control>(filter, "dorsarenSimpleButtonClear")));
            Assert.Equal("", host.Ui(() => inbox.View.Filter));
        }

        /// <summary>The filter hotkey, pressed in the mail list: the filter pane shows with the keyboard in its tag box.</summary>
        [Fact]
        public void FilterHotkeyShowsTheFilterPaneWithTheKeyboardInItsTagBox()
        {
            host.Select(host.Folder(OlDefaultFolders.olFolderInbox));
            if (host.Ui(() => host.Addin.formsManagerHandler.adxExplorerFilter.Enabled))
                host.PressRibbon("adxRibbonButton_6E6103D5-E1FF-4cec-8C8B-62F47EAA01C4");
            host.Ui(() => UiSteps.KeyInMailList(host.Addin.KeyboardShortcuts.AdxKeyFilter.Keys));
            Assert.True(host.Ui(() => AddinHost.Find<Forms.TagTextBoxSelector>(host.Addin.formsManagerHandler.adxExplorerFilter.GetCurrentForm()).ContainsFocus));
        }

        /// <summary>The filter pane's Search Folder button saves its "Tagged" filter as an Outlook search folder over
        /// the mailbox's folders, which holds the tagged mails and not the others.</summary>
        [Fact]
        public void FilterIsSavedAsASearchFolder()
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            MailItem tagged = host.Deliver(inbox, "E3 tagged", "Carol", "carol@example.com");
            MailItem plain = host.Deliver(inbox, "E3 plain", "Carol", "carol@example.com");
            host.Ui(() => { tagged.Categories = "Finance"; tagged.Save(); });
            string told = null;
            host.Answer = form => { told = AddinHost.Find<Control>(form, "labelMessage").Text; return DialogResult.OK; };
            Filter filter = ShowFilterPane();
            try
            {
                host.Ui(() =>
                {
                    AddinHost.Click(AddinHost.Find<Control>(filter, "radioGroupTagged"));
                    AddinHost.Click(AddinHost.Find<Control>(filter, "dorsarenSimpleButtonSearchFolder"));
                });
                string name = UiSteps.Text("Filter_AnyTagsToggle");
                Assert.Equal(string.Format(UiSteps.Text("EM_Filter_SearchFolderCreated"), name), told);
                string[] found = host.Ui(() => host.Outlook.Mailbox.DefaultStore.SearchFolders.Single(f => f.Name == name)
                    .Items.Cast<object>().OfType<MailItem>().Select(m => m.Subject).ToArray());
                Assert.Contains("E3 tagged", found);
                Assert.DoesNotContain("E3 plain", found);
            }
            finally
            {
                host.Answer = form => DialogResult.Cancel;
                host.Ui(() =>
                {
                    AddinHost.Click(AddinHost.Find<Control>(filter, "dorsarenSimpleButtonClear"));
                    tagged.Delete();
                    plain.Delete();
                });
            }
        }

        /// <summary>The info pane shows a card for the selected mail's sender, whose menu button opens the card's menu;
        /// a sender not in Contacts is offered "Add to Contacts", which opens a new contact filled from the mail.</summary>
        [Fact]
        public void ContactPaneShowsTheSenderAndAddsThemToContacts()
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            MailItem mail = host.Deliver(inbox, "E4 hello", "Dana Pike", "dana@example.com");
            Control card = host.Ui(() => AddinHost.Find<Control>(host.Addin.formsManagerHandler.adxExplorerInfo.GetCurrentForm(), "contactInfo"));
            // The pane reads the Contacts folder (and starts following the selection) once it has been shown a while.
            Assert.True(host.WaitFor(() => AddinHost.Find<DevExpress.XtraEditors.LookUpEdit>(card, "lookUpEditContacts").Properties.DataSource != null));
            host.Select(inbox, mail);
            LinkLabel add = host.Ui(() => AddinHost.Find<LinkLabel>(card, "linkLabelPhone1"));
            string addText = UiSteps.Text("EM_ContactInfo_AddToContacts");
            Assert.True(host.WaitFor(() => AddinHost.Find<Control>(card, "lookUpEditContacts").Text == "Dana Pike" && add.Text == addText));
            bool menuOpened = false;
            DevExpress.XtraBars.PopupMenu menu = (DevExpress.XtraBars.PopupMenu)card.GetType().GetField("PopupMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(card);
            menu.BeforePopup += (s, e) => e.Cancel = menuOpened = true;
            host.Ui(() => AddinHost.Click(AddinHost.Find<Button>(AddinHost.Find<Control>(card, "lookUpEditContacts"))));
            Assert.True(menuOpened, "The contact list's menu button opens its menu");
            host.Ui(() => AddinHost.Raise(add, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(add.Links[0])));
            Inspector opened = host.Ui(() => host.Outlook.Inspectors.Single());
            try
            {
                ContactItem contact = (ContactItem)opened.CurrentItem;
                Assert.Equal(new[] { "Dana Pike", "dana@example.com", "Pike, Dana" },
                    host.Ui(() => new[] { contact.Get<string>("FullName"), contact.Get<string>("Email1Address"), contact.Get<string>("FileAs") }));
            }
            finally
            {
                host.Ui(() => { opened.Close(1); mail.Delete(); });
            }
        }

        /// <summary>"Add to Contacts" fills the new contact's phones from the mail's quoted part only when that part
        /// is from the sender; a one-word sender name that is not in its From line takes none of that writer's numbers.</summary>
        [Fact]
        public void ContactPaneAddsNoPhoneOfAnotherWriter()
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            MailItem mail = host.Deliver(inbox, "E4 numbers", "Dana", "dana@example.com",
                "Fine by me.\r\n\r\nFrom: Carol Smith\r\nSent: Monday\r\n\r\nCall me.\r\nMobile 555-123-4567\r\n");
            Control card = host.Ui(() => AddinHost.Find<Control>(host.Addin.formsManagerHandler.adxExplorerInfo.GetCurrentForm(), "contactInfo"));
            Assert.True(host.WaitFor(() => AddinHost.Find<DevExpress.XtraEditors.LookUpEdit>(card, "lookUpEditContacts").Properties.DataSource != null));
            host.Select(inbox, mail);
            LinkLabel add = host.Ui(() => AddinHost.Find<LinkLabel>(card, "linkLabelPhone1"));
            string addText = UiSteps.Text("EM_ContactInfo_AddToContacts");
            Assert.True(host.WaitFor(() => AddinHost.Find<Control>(card, "lookUpEditContacts").Text == "Dana" && add.Text == addText));
            host.Ui(() => AddinHost.Raise(add, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(add.Links[0])));
            Inspector opened = host.Ui(() => host.Outlook.Inspectors.Single());
            try
            {
                ContactItem contact = (ContactItem)opened.CurrentItem;
                Assert.Equal("Dana", host.Ui(() => contact.Get<string>("FullName")));
                Assert.True(string.IsNullOrEmpty(host.Ui(() => contact.Get<string>("MobileTelephoneNumber"))));
            }
            finally
            {
                host.Ui(() => { opened.Close(1); mail.Delete(); });
            }
        }

        /// <summary>Words typed into the contact pane's search box (Enter) start that person's conversation search with
        /// them at once; without Windows Search that search ends with an error, and the list then stops showing
        /// "Searching...".</summary>
        [Fact]
        public void ContactPaneSearchBoxSearchesThePersonsConversations()
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            MailItem mail = host.Deliver(inbox, "E4 search", "Dana Pike", "dana@example.com");
            Control pane = host.Ui(() => host.Addin.formsManagerHandler.adxExplorerInfo.GetCurrentForm());
            Control card = host.Ui(() => AddinHost.Find<Control>(pane, "contactInfo"));
            ConversationInfo conversations = host.Ui(() => AddinHost.Find<ConversationInfo>(pane, "conversationInfo"));
            Assert.True(host.WaitFor(() => AddinHost.Find<DevExpress.XtraEditors.LookUpEdit>(card, "lookUpEditContacts").Properties.DataSource != null));
            host.Select(inbox, mail);
            TextBox box = host.Ui(() => AddinHost.Find<TextBox>(AddinHost.Find<Control>(card, "buttonEditSearch")));
            try
            {
                Assert.True(host.WaitFor(() => box.Text == "Search Dana Pike"));
                Control fetching = host.Ui(() => AddinHost.Find<Control>(conversations, "labelFetching"));
                Assert.True(host.Ui(() =>
                {
                    UiSteps.Key(box, Keys.B);
                    box.Text = "budget";
                    UiSteps.Key(box, Keys.Enter);
                    return fetching.Visible;
                }));
                Assert.Equal("budget", host.Ui(() => conversations.Keywords));
                Assert.True(host.WaitFor(() => !fetching.Visible));
            }
            finally
            {
                // The box emptied and Enter: the conversation search is without words again.
                host.Ui(() =>
                {
                    box.Text = "";
                    UiSteps.Key(box, Keys.Back);
                    UiSteps.Key(box, Keys.Enter);
                    mail.Delete();
                });
            }
        }

        /// <summary>For the sender of the selected mail who shares a TeamFeed group, the people pane's tag cloud lists
        /// the tags of their messages in that group, as the server counts them.</summary>
        [Fact]
        public void PeoplePaneShowsTheSendersTeamFeedTags()
        {
            using (ServerProcess server = new ServerProcess())
            {
                host.SignIn(server);
                MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
                MailItem mail = host.Deliver(inbox, "E5 hello", "Bob", "bob@example.com");
                try
                {
                    Control people = host.Ui(() => AddinHost.Find<Control>(host.Addin.formsManagerHandler.adxExplorerInfo.GetCurrentForm(), "inviteOrTagCloudInfo"));
                    // As the add-in does once a sign-in is verified: the pane loads the groups' members (on a worker
                    // that fills the list the pane reads, so the pane is used once the load has completed).
                    bool loaded = false;
                    host.Ui(() =>
                    {
                        host.Addin.InviteOrTagCloudInfo.RefreshModel();
                        GroupMembersModel model = (GroupMembersModel)typeof(InviteOrTagCloudInfo)
                            .GetField("groupsModel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host.Addin.InviteOrTagCloudInfo);
                        model.LoadIfNeededAsyncCompleted += (s, e) => loaded = true;
                    });
                    Assert.True(host.WaitFor(() => loaded));
                    host.SelectAndWait(inbox, mail);
                    bool refused = false;
                    host.Answer = form => { refused = true; return DialogResult.Cancel; };
                    host.Ui(() => AddinHost.Click(AddinHost.Find<Control>(people, "dorsarenSimpleButtonCloud")));
                    Assert.False(refused);
                    Control cloud = host.Ui(() => AddinHost.Find<Control>(people, "flowLayoutCloud"));
                    Assert.True(host.WaitFor(() => cloud.Controls.Count > 1));
                    string[] shown = host.Ui(() => cloud.Controls.Cast<Control>().Select(c => c.Text).ToArray());
                    Assert.Equal("Tags used by Bob in Team: ", shown[0]);
                    Assert.Equal(new[] { "planning", "release" }, shown.Skip(1).OrderBy(t => t));
                }
                finally
                {
                    host.Answer = form => DialogResult.Cancel;
                    host.Ui(() => mail.Delete());
                    host.SignOut();
                }
            }
        }

        /// <summary>Choosing "right of the mail list" in the ribbon's contact pane menu re-docks the info pane there,
        /// keeps the choice in the settings and checks only that menu entry.</summary>
        [Fact]
        public void ContactPaneMenuRedocksThePaneAndKeepsTheChoice()
        {
            ADXOlFormsCollectionItem pane = host.Addin.formsManagerHandler.adxExplorerInfo;
            ADXOlExplorerLayout before = host.Ui(() => pane.ExplorerLayout);
            ADXRibbonCheckBox[] menu = host.Ui(() => host.Addin.Components<ADXRibbonMenu>().First(m => m.Id == "adxRibbonMenu_6d04b2675a384d22a3d638c1ee559934")
                .Controls.OfType<ADXRibbonCheckBox>().ToArray());
            ADXRibbonCheckBox right = menu.Single(b => b.Id == "adxRibbonCheckBox_2929f1f1400f4e7d9c25f6498d0f686d");
            try
            {
                host.PressRibbon(right.Id);
                Form form = host.Ui(() => (Form)pane.GetCurrentForm());
                Assert.True(host.Ui(() => form.Visible && form.Parent.Dock == DockStyle.Right && form.Parent.Parent.Controls.OfType<ListView>().Any()));
                Assert.Equal(ADXOlExplorerLayout.RightSubpane, host.Ui(() => ApplicationConfiguration.GetInstance().InfoPanePosition));
                Assert.Equal(new[] { right }, host.Ui(() => menu.Where(b => b.Pressed).ToArray()));
            }
            finally
            {
                host.Ui(() => host.Addin.formsManagerHandler.ShowExplorerContactInfo(before, true));
            }
        }

        /// <summary>The filter pane as the ribbon's Filter button shows it (pressed twice when it was already shown).</summary>
        private Filter ShowFilterPane()
        {
            if (host.Ui(() => host.Addin.formsManagerHandler.adxExplorerFilter.Enabled))
                host.PressRibbon("adxRibbonButton_6E6103D5-E1FF-4cec-8C8B-62F47EAA01C4");
            host.PressRibbon("adxRibbonButton_6E6103D5-E1FF-4cec-8C8B-62F47EAA01C4");
            return host.Ui(() => AddinHost.Find<Filter>(host.Addin.formsManagerHandler.adxExplorerFilter.GetCurrentForm(), "Filter"));
        }
    }
}