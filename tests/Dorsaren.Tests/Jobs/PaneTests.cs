using System;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.OL;
using Dorsaren.Forms.Reader;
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

        /// <summary>E1: the ribbon's Conversation button opens the reader on the selected mail's conversation; its
        /// conversation search needs Windows Search, so the reader shows its message page (the "Windows Search Required"
        /// text, which Mono's engineless WebBrowser drops) with no messages, and nothing to open.</summary>
        [Fact]
        public void ReaderOpensOnTheSelectedConversation()
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            host.Select(inbox, host.Mails(inbox, "Q3 planning").First());
            host.Ui(() => host.Addin.Components<ADXRibbonButton>().First(b => b.Id == "adxRibbonButton_08DD8FC8-5F02-4625-AF0A-AFE7F088D710").Press());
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

        /// <summary>E2: the ribbon's Filter button shows the filter pane; "Tagged" there filters the current folder's view
        /// to the items with categories (a DASL filter in the view's XML), and Clear removes it.</summary>
        [Fact]
        public void FilterPaneFiltersTheFolderViewByTags()
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            host.Select(inbox);
            ADXOlFormsCollectionItem pane = host.Addin.formsManagerHandler.adxExplorerFilter;
            ADXRibbonButton button = host.Ui(() => host.Addin.Components<ADXRibbonButton>().First(b => b.Id == "adxRibbonButton_6E6103D5-E1FF-4cec-8C8B-62F47EAA01C4"));
            bool shown = host.Ui(() => pane.Enabled);
            if (shown)
                host.Ui(() => button.Press());
            host.Ui(() => button.Press());
            try
            {
                Control filter = host.Ui(() => AddinHost.Find<Control>(pane.GetCurrentForm(), "Filter"));
                host.Ui(() => AddinHost.Click(AddinHost.Find<Control>(filter, "radioGroupTagged")));
                Assert.Equal("NOT(\"urn:schemas-microsoft-com:office:office#Keywords\" IS NULL)", host.Ui(() => inbox.View.Filter));
                host.Ui(() => AddinHost.Click(AddinHost.Find<Control>(filter, "dorsarenSimpleButtonClear")));
                Assert.Equal("", host.Ui(() => inbox.View.Filter));
            }
            finally
            {
                if (!shown)
                    host.Ui(() => button.Press());
            }
        }
    }
}