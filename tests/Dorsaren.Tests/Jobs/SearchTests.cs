using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using DevExpress.XtraEditors;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.Search;
using Dorsaren.Forms.Search;
using Microsoft.Office.Interop.Outlook;
using Xunit;
using Search = Dorsaren.Forms.Search.Search;

namespace Dorsaren.Tests.Jobs
{
    [Collection("Addin")]
    public class SearchTests
    {
        private readonly AddinHost host;

        public SearchTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>The ribbon's Search opens the search window, whose locations drop-down shows its tree of places; a
        /// keyword search everywhere lists the TeamFeed messages found on the server, and its local part answers that
        /// Windows Search is required.</summary>
        [Fact]
        public void SearchWindowListsGroupMessagesAndAsksForWindowsSearch()
        {
            using (ServerProcess server = new ServerProcess())
            {
                host.SignIn(server);
                string asked = null;
                host.Answer = form => { asked = AddinHost.Find<Control>(form, "labelMessage").Text; return DialogResult.No; };
                Search search = host.Ui(() => AddinHost.Find<Search>(host.Addin.SearchForm, "search"));
                SavedSearchLocations places = host.Ui(() => search.Model.UserConfiguration.SearchLocations);
                bool treeShown = false;
                try
                {
                    host.PressRibbon("adxRibbonButton_D55238E4-2C25-470f-982F-4BEC4C0FBC74");
                    Assert.True(host.Ui(() => host.Addin.SearchForm.Visible));
                    host.Ui(() =>
                    {
                        PopupContainerEdit locations = AddinHost.Find<PopupContainerEdit>(search, "popupContainerEditLocations");
                        locations.OnButtonPressed(new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(locations.Properties.Buttons[0]));
                        treeShown = locations.Properties.PopupControl.Parent.ClientRectangle.Contains(locations.Properties.PopupControl.Bounds);
                        AddinHost.Find<TreeView>(locations.Properties.PopupControl, "treeLocations").Nodes[0].Checked = true;
                        DevExpress.XtraEditors.Popup.PopupHost.Close(locations.Properties.PopupControl);
                        AddinHost.Find<TextEdit>(search, "textEditKeywords").Text = "redesign";
                        AddinHost.Click(AddinHost.Find<SimpleButton>(search, "simpleButtonSearch"));
                    });
                    Assert.True(treeShown, "The locations drop-down shows its tree");
                    Assert.True(host.WaitFor(() => !search.Model.SearchInProgress && search.Model.ResultsCount > 0));
                    Assert.Equal(new[] { "Website redesign kick-off in Projects" },
                        host.Ui(() => search.Model.ResultsList.Select(i => i.Subject + " in " + i.Location).ToArray()));
                    Assert.Equal(string.Format(UiSteps.Text("EM_SearchWDSRequired"), SearchHandler.PreferredVersion), asked);
                }
                finally
                {
                    host.Answer = form => DialogResult.Cancel;
                    host.Ui(() => { search.Model.UserConfiguration.SearchLocations = places; host.Addin.SearchForm.Hide(); });
                    host.SignOut();
                }
            }
        }

        /// <summary>Opening a TeamFeed message found by a search brings it from the server into Outlook (as a
        /// received message in Drafts) and shows it.</summary>
        [Fact]
        public void OpeningAGroupResultShowsTheServerMessage()
        {
            using (ServerProcess server = new ServerProcess())
            {
                host.SignIn(server);
                try
                {
                    Search search = SearchEverywhere("redesign");
                    host.Ui(() => AddinHost.Click(AddinHost.Find<SimpleButton>(search, "dorsarenSimpleButtonOpen")));
                    MailItem opened = host.Ui(() => (MailItem)host.Outlook.Inspectors.Single().CurrentItem);
                    Assert.Equal("Website redesign kick-off", host.Ui(() => opened.Subject));
                    Assert.True(host.Ui(() => opened.Sent));
                    Assert.Equal("Drafts", host.Ui(() => ((MAPIFolder)opened.Parent).Name));
                    host.Ui(() => opened.Close(OlInspectorClose.olSave));
                }
                finally
                {
                    host.Ui(() => host.Addin.SearchForm.Hide());
                    host.SignOut();
                }
            }
        }

        /// <summary>Keywords entered in the quick-search box open the Dorsaren Search folder, whose search view takes
        /// them and searches; its local search answers that Windows Search is required.</summary>
        [Fact]
        public void QuickSearchSearchesInTheDorsarenSearchFolder()
        {
            string asked = null;
            host.Answer = form => { asked = AddinHost.Find<Control>(form, "labelMessage").Text; return DialogResult.No; };
            MAPIFolder before = host.Ui(() => host.Explorer.CurrentFolder);
            try
            {
                host.Ui(() =>
                {
                    RichTextBox box = AddinHost.Find<RichTextBox>(host.Addin.QuickSearchToolBar, "textEdit");
                    box.Text = "budget";
                    AddinHost.Key(box, Keys.Return);
                });
                Assert.Equal("Dorsaren Search", host.Ui(() => host.Explorer.CurrentFolder.Name));
                SearchView view = (SearchView)host.Ui(() => host.Addin.formsManagerHandler.adxExplorerSearch.GetCurrentForm());
                Assert.True(host.Ui(() => view.Visible));
                Assert.Equal("budget", host.Ui(() => AddinHost.Find<TextEdit>(view, "textEditKeywords").Text));
                Assert.Equal(string.Format(UiSteps.Text("EM_SearchWDSRequired"), SearchHandler.PreferredVersion), asked);
            }
            finally
            {
                host.Answer = form => DialogResult.Cancel;
                host.Ui(() => host.Explorer.CurrentFolder = before);
            }
        }

        /// <summary>Search in Outlook 2007: Ctrl+Q puts the keyboard in the quick-search box shown on the Dorsaren command bar;
        /// keywords typed there and Return open the search window with them, whose local search asks for Windows Search.</summary>
        [Fact]
        public void CtrlQTypesIntoTheCommandBarQuickSearchBox()
        {
            AddinHost.InOutlookOfItsOwn("12.0.0.0", QuickSearchFromTheCommandBar);
        }

        private static void QuickSearchFromTheCommandBar(AddinHost host)
        {
            string asked = null;
            host.Answer = form => { asked = AddinHost.Find<Control>(form, "labelMessage").Text; return DialogResult.No; };
            ExplorerWindow window = host.Windows<ExplorerWindow>().Single();
            host.Ui(() => AddinHost.Find<ListView>(window).Focus());
            host.Type(window, null, "ctrl+q");
            RichTextBox box = host.Ui(() => AddinHost.Find<RichTextBox>(host.Addin.QuickSearchToolBar, "textEdit"));
            Assert.True(host.Ui(() => box.Focused));
            // The box shows on the bar: the window's control at its middle is the box.
            Assert.Same(box, host.Ui(() => UiSteps.ControlAt(window, box.PointToScreen(new Point(box.Width / 2, box.Height / 2)))));
            host.Type(window, "budget");
            host.Type(window, null, "Return");
            Assert.True(host.WaitFor(() => asked != null));
            Assert.Equal(string.Format(UiSteps.Text("EM_SearchWDSRequired"), SearchHandler.PreferredVersion), asked);
            Assert.Equal("budget", host.Ui(() => AddinHost.Find<TextEdit>(host.Addin.SearchForm, "textEditKeywords").Text));
            // Closed here: the window of an application domain unloaded would stay on the display over the next tests'.
            host.Ui(() => host.Addin.SearchForm.Close());
        }

        /// <summary>A TeamFeed alert made from the search window is stored on the server, listed on the Alerts page of
        /// the TeamFeed settings, and removed from the server when removed there and saved.</summary>
        [Fact]
        public void AlertIsCreatedListedAndDeleted()
        {
            SignedInWithNewAlert("Releases", () =>
            {
                Search search = SearchEverywhere("release");
                host.Ui(() => AddinHost.Click(AddinHost.Find<SimpleButton>(search, "simpleButtonCreateAlert")));
                Assert.True(host.WaitFor(() => Alerts().SequenceEqual(new[] { "Releases team@groups.example q=%28release%29&tags=&optionalTags=&excludeTags=" })));

                host.PressRibbon("adxRibbonButton_F7EA37E5-D531-4240-A3B7-DC6A0B1C1E12");
                Form settings = host.Ui(() => host.Addin.TeamFeedConfigForm);
                DataGridView list = host.Ui(() => AddinHost.Find<DataGridView>(settings, "gridSubscriptions"));
                host.Ui(() => AddinHost.Click(AddinHost.Find<Control>(settings, "labelNavSubs")));
                Assert.True(host.WaitFor(() => list.Rows.Count == 1 && (string)list.Rows[0].Cells[0].Value == "Releases"));
                host.Ui(() =>
                {
                    AddinHost.Click(AddinHost.Find<Control>(settings, "subscriptionsPage1").Controls["simpleButtonRemove"]);
                    AddinHost.Click(AddinHost.Find<Control>(settings, "TeamFeedConfig").Controls["simpleButtonOK"]);
                });
                Assert.True(host.WaitFor(() => Alerts().Length == 0));
            });
        }

        /// <summary>New Alert takes the keywords typed in the box, though no search of them was run.</summary>
        [Fact]
        public void AlertTakesTheKeywordsTypedButNotSearched()
        {
            SignedInWithNewAlert("Budget", () =>
            {
                host.PressRibbon("adxRibbonButton_D55238E4-2C25-470f-982F-4BEC4C0FBC74");
                Search search = host.Ui(() => AddinHost.Find<Search>(host.Addin.SearchForm, "search"));
                host.Ui(() =>
                {
                    AddinHost.Find<TextEdit>(search, "textEditKeywords").Text = "budget";
                    AddinHost.Click(AddinHost.Find<SimpleButton>(search, "simpleButtonCreateAlert"));
                });
                Assert.True(host.WaitFor(() => Alerts().SequenceEqual(new[] { "Budget team@groups.example q=%28budget%29&tags=&optionalTags=&excludeTags=" })));
            });
        }

        /// <summary>Runs the steps signed in to a server of its own, with the New Alert window answered (the alert named so,
        /// for the Team group, OK; other windows cancelled); then hides the search window and signs out.</summary>
        private void SignedInWithNewAlert(string name, Action steps)
        {
            using (ServerProcess server = new ServerProcess())
            {
                host.SignIn(server);
                host.Answer = form =>
                {
                    if (!(form is CreateSubscriptionForm))
                        return DialogResult.Cancel;
                    ComboBoxEdit groups = AddinHost.Find<ComboBoxEdit>(form, "comboBoxEditGroup");
                    groups.SelectedIndex = groups.Properties.Items.Cast<Group>().ToList().FindIndex(g => g.Name == "Team");
                    AddinHost.Find<TextEdit>(form, "textEditName").Text = name;
                    AddinHost.Click(AddinHost.Find<SimpleButton>(form, "simpleButtonOK"));
                    return form.DialogResult == DialogResult.None ? DialogResult.Cancel : (DialogResult?)null;
                };
                try
                {
                    steps();
                }
                finally
                {
                    host.Answer = form => DialogResult.Cancel;
                    host.Ui(() => host.Addin.SearchForm.Hide());
                    host.SignOut();
                }
            }
        }

        /// <summary>The alerts the server keeps for the signed-in user: name, group and query.</summary>
        private string[] Alerts()
        {
            return host.Addin.WebServices.LoadSubscriptions().subscriptions.SubscriptionsList
                .Select(a => a.Name + " " + a.GroupEmail.Address + " " + a.Query).ToArray();
        }

        /// <summary>Runs a keyword search over every folder and group, as a search about a person does (its local part
        /// asks for Windows Search, which the test's Answer declines), and waits for its results.</summary>
        internal Search SearchEverywhere(string keywords)
        {
            Search search = host.Ui(() => AddinHost.Find<Search>(host.Addin.SearchForm, "search"));
            host.Ui(() => host.Addin.SearchForm.ExecuteKeywordsQuery(keywords, true, true));
            Assert.True(host.WaitFor(() => !search.Model.SearchInProgress && search.Model.ResultsCount > 0));
            return search;
        }
    }
}
