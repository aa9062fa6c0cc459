/*
 * Presses the ribbon's layout check boxes on the shared host and reads back where the reader and
 * tagger forms end up and what ApplicationConfiguration stores. Each test selects folders through
 * host.Select and presses ribbon controls by their ids with host.PressRibbon. It then inspects the
 * form the Add-in Express forms item currently shows, through GetCurrentForm and the dock of that
 * form's parent. Because the layout, the folder list and the tagger position are shared settings,
 * every test restores them in finally so that later tests start from the same state.
 */
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.OL;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>Where the ribbon's layout menus put the add-in's panes, and what the settings keep of it.</summary>
    [Collection("Addin")]
    public class PanePositionTests
    {
        private readonly AddinHost host;

        public PanePositionTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>The docked reader is shown in the folders it was chosen for; Off takes it from the current folder
        /// only, and the settings keep its place and folders.</summary>
        [Fact]
        public void ReaderDocksInTheFoldersItWasChosenFor()
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            MAPIFolder sent = host.Folder(OlDefaultFolders.olFolderSentMail);
            // The reader's forms item is read once; its layout and its current form are what every
            // assert checks.
            ADXOlFormsCollectionItem reader = host.Addin.formsManagerHandler.adxExplorerReader;
            // Kept so finally can put back both the item's layout and the saved position.
            ADXOlExplorerLayout before = host.Ui(() => reader.ExplorerLayout);
            try
            {
                host.Select(inbox);
                // Pressed with the Inbox selected, this entry docks the reader for the Inbox only,
                // so selecting Sent below shows no reader form.
                host.PressRibbon("adxRibbonCheckBox_0CD5F5FA70EF4e8cB69BE90022A895B4");
                host.Select(sent);
                Assert.Null(host.Ui(() => reader.GetCurrentForm()));
                // Pressed again while in Sent, it adds Sent as a second folder, and the reader
                // appears docked on the right.
                host.PressRibbon("adxRibbonCheckBox_0CD5F5FA70EF4e8cB69BE90022A895B4");
                Assert.Equal(DockStyle.Right, host.Ui(() => reader.GetCurrentForm().Parent.Dock));
                // This entry takes the reader out of the current folder only: Sent loses it while
                // the Inbox still shows it when reselected.
                host.PressRibbon("adxRibbonCheckBox_d428b935cf36482393dc2abc8143ab7e");
                Assert.Null(host.Ui(() => reader.GetCurrentForm()));
                host.Select(inbox);
                Assert.Equal(DockStyle.Right, host.Ui(() => reader.GetCurrentForm().Parent.Dock));
                // After the removal the settings hold the right-subpane position and a folder list
                // containing the Inbox path alone.
                Assert.Equal(ADXOlExplorerLayout.RightSubpane, host.Ui(() => ApplicationConfiguration.GetInstance().ReaderPanePosition));
                Assert.Equal(new[] { host.Ui(() => inbox.FolderPath) }, host.Ui(() => ApplicationConfiguration.GetInstance().ReaderPaneFolders.Cast<string>().ToArray()));
            }
            finally
            {
                // Presses the removing entry in the Inbox so that no folder keeps the reader, then
                // restores layout and saved position.
                host.Select(inbox);
                host.PressRibbon("adxRibbonCheckBox_d428b935cf36482393dc2abc8143ab7e");
                host.Ui(() => { reader.ExplorerLayout = before; ApplicationConfiguration.GetInstance().ReaderPanePosition = before; });
            }
        }

        /// <summary>The docked reader chosen twice in one folder is taken from it by one Off; the settings keep that folder
        /// once, then not at all.</summary>
        [Fact]
        public void ReaderChosenTwiceInAFolderGoesWithOneOff()
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            MAPIFolder sent = host.Folder(OlDefaultFolders.olFolderSentMail);
            ADXOlFormsCollectionItem reader = host.Addin.formsManagerHandler.adxExplorerReader;
            ADXOlExplorerLayout before = host.Ui(() => reader.ExplorerLayout);
            try
            {
                host.Select(sent);
                // Sent is chosen first and the Inbox second, which is the order expected in the
                // saved list.
                host.PressRibbon("adxRibbonCheckBox_0CD5F5FA70EF4e8cB69BE90022A895B4");
                host.Select(inbox);
                host.PressRibbon("adxRibbonCheckBox_0CD5F5FA70EF4e8cB69BE90022A895B4");
                // A second press in the same folder does not add the Inbox a second time.
                host.PressRibbon("adxRibbonCheckBox_0CD5F5FA70EF4e8cB69BE90022A895B4");
                Assert.Equal(new[] { host.Ui(() => sent.FolderPath), host.Ui(() => inbox.FolderPath) }, host.Ui(() => ApplicationConfiguration.GetInstance().ReaderPaneFolders.Cast<string>().ToArray()));
                // One removal in the Inbox clears it entirely despite the double press, leaving
                // only Sent in the settings.
                host.PressRibbon("adxRibbonCheckBox_d428b935cf36482393dc2abc8143ab7e");
                Assert.Null(host.Ui(() => reader.GetCurrentForm()));
                Assert.Equal(new[] { host.Ui(() => sent.FolderPath) }, host.Ui(() => ApplicationConfiguration.GetInstance().ReaderPaneFolders.Cast<string>().ToArray()));
            }
            finally
            {
                // Both folders get the removing entry so that neither keeps the reader after the
                // test.
                host.Select(inbox);
                host.PressRibbon("adxRibbonCheckBox_d428b935cf36482393dc2abc8143ab7e");
                host.Select(sent);
                host.PressRibbon("adxRibbonCheckBox_d428b935cf36482393dc2abc8143ab7e");
                host.Select(inbox);
                host.Ui(() => { reader.ExplorerLayout = before; ApplicationConfiguration.GetInstance().ReaderPanePosition = before; });
            }
        }

        /// <summary>The tagger menu docks the tagger above or below the mail list, or takes it away.</summary>
        [Theory]
        [InlineData("adxRibbonCheckBox_0BDA9D5D72E84d3fB1C00C4899296489", DockStyle.Top)]
        [InlineData("adxRibbonCheckBox_83EB9D174B7D4c26AF867203DD056D15", DockStyle.Bottom)]
        [InlineData("adxRibbonCheckBox_4781C4C329CB4e48B1A0B32B0AD0D242", DockStyle.None)]
        public void TaggerMenuDocksTheTagger(string entry, DockStyle dock)
        {
            host.Select(host.Folder(OlDefaultFolders.olFolderInbox));
            ADXOlFormsCollectionItem tagger = host.Addin.formsManagerHandler.adxExplorerTagger;
            // The saved tagger position is a byte, and only this setting is put back afterwards.
            byte before = host.Ui(() => ApplicationConfiguration.GetInstance().TaggerPosition);
            try
            {
                host.PressRibbon(entry);
                // A null current form maps to None, so the removing entry is checked the same way
                // as the docking ones.
                Assert.Equal(dock, host.Ui(() => tagger.GetCurrentForm() == null ? DockStyle.None : tagger.GetCurrentForm().Parent.Dock));
            }
            finally
            {
                host.Ui(() => ApplicationConfiguration.GetInstance().TaggerPosition = before);
            }
        }

    }
}
