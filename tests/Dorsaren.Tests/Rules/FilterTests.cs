using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Dorsaren.Domain;
using Dorsaren.Forms.Filter;
using Dorsaren.Model.Filter;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>The tag filter written into the current folder's view as DASL, and read back from a view.</summary>
    [Collection("Addin")]
    public class FilterTests
    {
        private const string Keywords = "\"urn:schemas-microsoft-com:office:office#Keywords\"";
        private readonly AddinHost host;

        public FilterTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>The filter's DASL goes into the view's filter element: none is added when a view without one is cleared;
        /// it is inserted where the view has none, replaced when the tags change, emptied when they are cleared; the folder
        /// then shows the mails it names.</summary>
        [Fact]
        public void FilterIsInsertedIntoTheViewReplacedAndCleared()
        {
            MAPIFolder folder = host.Ui(() => host.Folder(OlDefaultFolders.olFolderInbox).Folders.Add("Filter rules"));
            MailItem tagged = host.Deliver(folder, "Finance mail", "Carol", "carol@example.com");
            host.Deliver(folder, "Plain mail", "Carol", "carol@example.com");
            host.Ui(() => { tagged.Categories = "Finance"; tagged.Save(); });
            host.Select(folder);
            FilterModel model = new FilterModel();
            FilterByTagTreeModel tags = new FilterByTagTreeModel(null);
            model.AddCriteriaModel(tags);
            Func<string> shown = () => host.Ui(() => folder.View.Filter + " | " + string.Join(", ", host.Explorer.ShownItems().Select(i => i.Subject).OrderBy(t => t)));

            host.Ui(() => model.RunFilter());
            Assert.DoesNotContain("<filter", host.Ui(() => folder.View.XML));
            tags.ChangeFilter("Finance", TagFilterCondition.all);
            host.Ui(() => model.RunFilter());
            Assert.Equal(Keywords + " = 'Finance' | Finance mail", shown());
            tags.ChangeFilter("Finance", TagFilterCondition.without);
            host.Ui(() => model.RunFilter());
            Assert.Equal(Keywords + " <> 'Finance' | Plain mail", shown());
            tags.Clear();
            host.Ui(() => model.RunFilter());
            Assert.Equal(" | Finance mail, Plain mail", shown());
        }

        /// <summary>A filter found on a view (made elsewhere) shows in the filter pane: the tagged and untagged filters as
        /// their choices, a tag filter as its tags.</summary>
        [Theory]
        [InlineData("NOT(" + Keywords + " IS NULL)", "radioGroupTagged", "")]
        [InlineData("(" + Keywords + " IS NULL)", "radioGroupNotTagged", "")]
        [InlineData(Keywords + " = 'Finance' OR " + Keywords + " = 'Planning'", "radioGroupThese", "Finance, Planning, ")]
        [InlineData(Keywords + " = 'Finance' AND (" + Keywords + " = 'Planning' OR " + Keywords + " = 'Travel')", "radioGroupThese", "Finance, Planning, Travel, ")]
        public void FilterPaneReadsTheFilterOfTheView(string dasl, string choice, string tags)
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            host.Select(inbox);
            Filter filter = host.Ui(() => AddinHost.Find<Filter>(host.Addin.formsManagerHandler.adxExplorerFilter.FormInstances(0), "Filter"));
            try
            {
                host.Ui(() =>
                {
                    SetViewFilter(inbox, dasl);
                    filter.RefreshCriteriaModelWithCurrentFolder();
                });
                Assert.Equal(new[] { choice }, host.Ui(() => new[] { "radioGroupTagged", "radioGroupNotTagged", "radioGroupThese" }
                    .Where(r => AddinHost.Find<DevExpress.XtraEditors.RadioGroup>(filter, r).SelectedIndex == 0).ToArray()));
                Assert.Equal(tags, host.Ui(() => ((Dorsaren.Forms.TagTextBoxSelector)AddinHost.Find<Control>(filter, "tagTextBoxSelector")).TagsString));
            }
            finally
            {
                host.Ui(() => SetViewFilter(inbox, ""));
            }
        }

        private static void SetViewFilter(MAPIFolder folder, string dasl)
        {
            XmlDocument view = new XmlDocument();
            view.LoadXml(folder.View.XML);
            XmlNode filter = view.SelectSingleNode("//filter") ?? view.DocumentElement.AppendChild(view.CreateElement("filter"));
            filter.InnerText = dasl;
            folder.View.XML = view.OuterXml;
        }
    }
}
