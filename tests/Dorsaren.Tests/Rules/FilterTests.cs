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

        /// <summary>Each tag condition of the filter (all, one of, without; first and later) in the view's filter.</summary>
        [Theory]
        [InlineData("Finance=all Planning=all", Keywords + " = 'Finance' AND " + Keywords + " = 'Planning'")]
        [InlineData("Finance=oneOf Planning=oneOf", Keywords + " = 'Finance' OR " + Keywords + " = 'Planning'")]
        [InlineData("Finance=without", Keywords + " <> 'Finance'")]
        [InlineData("Finance=all O'Neil=without", Keywords + " = 'Finance' AND NOT " + Keywords + " = 'O''Neil'")]
        public void TagConditionsAreWrittenIntoTheViewAsDasl(string conditions, string dasl)
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            host.Select(inbox);
            FilterModel model = new FilterModel();
            FilterByTagTreeModel tags = new FilterByTagTreeModel(null);
            model.AddCriteriaModel(tags);
            foreach (string[] condition in conditions.Split(' ').Select(c => c.Split('=')))
                tags.ChangeFilter(condition[0], (TagFilterCondition)System.Enum.Parse(typeof(TagFilterCondition), condition[1]));
            try
            {
                host.Ui(() => model.RunFilter());
                Assert.Equal(dasl, host.Ui(() => inbox.View.Filter));
            }
            finally
            {
                tags.Clear();
                host.Ui(() => model.RunFilter());
            }
            Assert.Equal("", host.Ui(() => inbox.View.Filter));
        }

        /// <summary>A filter found on a view (made elsewhere) shows in the filter pane: the tagged and untagged filters as
        /// their choices, a tag filter as its tags.</summary>
        [Theory]
        [InlineData("NOT(" + Keywords + " IS NULL)", "radioGroupTagged", "")]
        [InlineData("(" + Keywords + " IS NULL)", "radioGroupNotTagged", "")]
        [InlineData(Keywords + " = 'Finance' OR " + Keywords + " = 'Planning'", "radioGroupThese", "Finance, Planning, ")]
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
