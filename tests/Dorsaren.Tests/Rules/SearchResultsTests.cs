using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorsaren.Domain.Search;
using Dorsaren.Forms.Search;
using Microsoft.Office.Interop.Outlook;
using Xunit;
using Search = Dorsaren.Forms.Search.Search;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// Acting on a local result of the search window (as the desktop index reports a mail: its entry and store ids):
    /// the mail itself is found in Outlook and acted on.
    /// </summary>
    [Collection("Addin")]
    public class SearchResultsTests
    {
        private readonly AddinHost host;

        public SearchResultsTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>Deleting a local result (confirmed) moves its mail to Deleted Items and drops the row.</summary>
        [Fact]
        public void DeletingALocalResultMovesTheMailToDeletedItems()
        {
            MailItem mail = host.Deliver(host.Folder(OlDefaultFolders.olFolderInbox), "Results delete", "Carol", "carol@example.com");
            host.Answer = form => { AddinHost.Click(AddinHost.Find<Control>(form, "buttonYes")); return null; };
            Search search = ShowResult(mail);
            try
            {
                host.Ui(() => AddinHost.Click(AddinHost.Find<SimpleButton>(search, "dorsarenSimpleButtonDelete")));
                Assert.Equal(host.Folder(OlDefaultFolders.olFolderDeletedItems).EntryID, host.Ui(() => ((MAPIFolder)mail.Parent).EntryID));
                Assert.Empty(host.Ui(() => AddinHost.Find<DataGridView>(search, "searchResultsGrid").Rows.Cast<DataGridViewRow>().ToArray()));
            }
            finally
            {
                // The mail stays in Deleted Items: the add-in's Inbox watcher still looks it up once its delay has passed.
                host.Answer = form => DialogResult.Cancel;
                host.Ui(() => host.Addin.SearchForm.Hide());
            }
        }

        /// <summary>A reply to a local result carries the mail's tags, and the mail stays where it is.</summary>
        [Fact]
        public void ReplyToALocalResultCarriesItsTags()
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            MailItem mail = host.Deliver(inbox, "Results reply", "Carol", "carol@example.com");
            host.Ui(() => { mail.Categories = "Finance, Planning"; mail.Save(); });
            Search search = ShowResult(mail);
            try
            {
                host.Ui(() =>
                {
                    SearchResults results = AddinHost.Find<SearchResults>(search, "searchResults");
                    // As its entry in the results' context menu does.
                    ((DevExpress.XtraBars.BarItem)typeof(SearchResults).GetField("barButtonReply", BindingFlags.Instance | BindingFlags.NonPublic)
                        .GetValue(results)).PerformClick();
                });
                MailItem reply = host.Ui(() => (MailItem)host.Outlook.Inspectors.Single().CurrentItem);
                Assert.Equal(new[] { "RE: Results reply", "Finance, Planning" }, host.Ui(() => new[] { reply.Subject, reply.Categories }));
                Assert.Equal(inbox.EntryID, host.Ui(() => ((MAPIFolder)mail.Parent).EntryID));
                host.Ui(() => reply.Close(1));
            }
            finally
            {
                host.Ui(() => { mail.Delete(); host.Addin.SearchForm.Hide(); });
            }
        }

        /// <summary>Download Pictures (the blocked-pictures bar's menu, which stays shown) with no result selected does
        /// nothing.</summary>
        [Fact]
        public void DownloadPicturesWithNoResultSelectedDoesNothing()
        {
            MailItem mail = host.Deliver(host.Folder(OlDefaultFolders.olFolderInbox), "Results pictures", "Carol", "carol@example.com");
            Search search = ShowResult(mail);
            try
            {
                host.Ui(() =>
                {
                    SearchResults results = AddinHost.Find<SearchResults>(search, "searchResults");
                    AddinHost.Find<DataGridView>(search, "searchResultsGrid").ClearSelection();
                    Assert.Empty(results.SelectedItems);
                    ((DevExpress.XtraBars.BarItem)typeof(SearchResults).GetField("barButtonDownloadBlockedImages", BindingFlags.Instance | BindingFlags.NonPublic)
                        .GetValue(results)).PerformClick();
                });
            }
            finally
            {
                host.Ui(() => { mail.Delete(); host.Addin.SearchForm.Hide(); });
            }
        }

        /// <summary>The search window listing the mail as a local result, selected.</summary>
        private Search ShowResult(MailItem mail)
        {
            return host.Ui(() =>
            {
                Search search = AddinHost.Find<Search>(host.Addin.SearchForm, "search");
                host.Addin.SearchForm.Show();
                search.Model.Clear();
                search.Model.ResultsList.Add(new SearchItem
                {
                    IsLocal = true,
                    Subject = mail.Subject,
                    ItemURL = "dorsaren-oom://" + mail.EntryID + "/" + ((MAPIFolder)mail.Parent).StoreID
                });
                DataGridView grid = AddinHost.Find<DataGridView>(search, "searchResultsGrid");
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                return search;
            });
        }
    }
}
