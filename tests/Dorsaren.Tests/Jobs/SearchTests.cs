using System;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using AddinExpress.MSO;
using DevExpress.XtraEditors;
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
        internal static readonly ResourceManager Text = new ResourceManager("Dorsaren.Properties.Resources", typeof(AddinModule).Assembly);
        private readonly AddinHost host;

        public SearchTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>D1: the ribbon's Search opens the search window; a keyword search everywhere lists the TeamFeed
        /// messages found on the server, and its local part answers that Windows Search is required.</summary>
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
                try
                {
                    host.Ui(() => host.Addin.Components<ADXRibbonButton>().First(b => b.Id == "adxRibbonButton_D55238E4-2C25-470f-982F-4BEC4C0FBC74").Press());
                    Assert.True(host.Ui(() => host.Addin.SearchForm.Visible));
                    host.Ui(() =>
                    {
                        PopupContainerEdit locations = AddinHost.Find<PopupContainerEdit>(search, "popupContainerEditLocations");
                        locations.OnButtonPressed(new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(locations.Properties.Buttons[0]));
                        AddinHost.Find<TreeView>(locations.Properties.PopupControl, "treeLocations").Nodes[0].Checked = true;
                        DevExpress.XtraEditors.Popup.PopupHost.Close(locations.Properties.PopupControl);
                        AddinHost.Find<TextEdit>(search, "textEditKeywords").Text = "redesign";
                        AddinHost.Find<SimpleButton>(search, "simpleButtonSearch").PerformClick();
                    });
                    Assert.True(host.WaitFor(() => !search.Model.SearchInProgress && search.Model.ResultsCount > 0));
                    Assert.Equal(new[] { "Website redesign kick-off in Projects" },
                        host.Ui(() => search.Model.ResultsList.Select(i => i.Subject + " in " + i.Location).ToArray()));
                    Assert.Equal(string.Format(Text.GetString("EM_SearchWDSRequired"), SearchHandler.PreferredVersion), asked);
                }
                finally
                {
                    host.Answer = form => DialogResult.Cancel;
                    host.Ui(() => { search.Model.UserConfiguration.SearchLocations = places; host.Addin.SearchForm.Hide(); });
                    host.SignOut();
                }
            }
        }

        /// <summary>D2: opening a TeamFeed message found by a search brings it from the server into Outlook (as a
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

        /// <summary>Runs a keyword search over every folder and group, as a search about a person does (its local part
        /// asks for Windows Search and is answered No), and waits for its results.</summary>
        internal Search SearchEverywhere(string keywords)
        {
            Search search = host.Ui(() => AddinHost.Find<Search>(host.Addin.SearchForm, "search"));
            host.Ui(() => host.Addin.SearchForm.ExecuteKeywordsQuery(keywords, true, true));
            Assert.True(host.WaitFor(() => !search.Model.SearchInProgress && search.Model.ResultsCount > 0));
            return search;
        }
    }
}
