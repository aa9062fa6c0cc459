using System.Collections.Generic;
using System.Linq;
using Dorsaren.Domain;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// Categories, the tags' side of Outlook's master category list: tags without a category get one in their
    /// colour (a name differing only in case is the same category); Outlook's colours go to the tags' settings.
    /// </summary>
    [Collection("Addin")]
    public class CategoriesTests
    {
        private readonly AddinHost host;

        public CategoriesTests(AddinHost host)
        {
            this.host = host;
        }

        private Category Category(string name)
        {
            return host.Ui(() => host.Outlook.Session.Categories.Item(name));
        }

        [Fact]
        public void TagsWithoutACategoryGetOneInTheirColour()
        {
            int categories = host.Ui(() => host.Outlook.Session.Categories.Count);
            try
            {
                host.Ui(() =>
                {
                    host.Addin.Configuration.AllTagsSettings["R8 Teal"].TagColor = TagColor.Teal;
                    new Categories().ReconcileTagsToCategories(new List<Tag> { new Tag("R8 Teal"), new Tag("finance") });
                });
                Assert.Equal((int)TagColor.Teal, Category("R8 Teal").Color);
                Assert.Equal("Finance", Category("finance").Name);
                Assert.Equal(categories + 1, host.Ui(() => host.Outlook.Session.Categories.Count));
            }
            finally
            {
                host.Ui(() =>
                {
                    host.Outlook.Session.Categories.Remove("R8 Teal");
                    host.Addin.Configuration.AllTagsSettings.Remove("R8 Teal");
                });
            }
        }

        [Fact]
        public void OutlookColoursGoToTheTagsOfTheirCategories()
        {
            host.PersonalTag("R8 Hue");
            Categories categories = new Categories();
            try
            {
                host.Ui(() =>
                {
                    host.Outlook.Session.Categories.Item("r8 hue").Color = (int)TagColor.DarkBlue;
                    categories.SyncTagColorsToOutlookIfNeeded();
                });
                Assert.Equal(TagColor.DarkBlue, host.Ui(() => host.Addin.Configuration.AllTagsSettings["R8 Hue"].TagColor));

                // A colour changed again leaves the count of categories as it was: it still reaches the tag.
                host.Ui(() =>
                {
                    host.Outlook.Session.Categories.Item("r8 hue").Color = (int)TagColor.Teal;
                    categories.SyncTagColorsToOutlookIfNeeded();
                });
                Assert.Equal(TagColor.Teal, host.Ui(() => host.Addin.Configuration.AllTagsSettings["R8 Hue"].TagColor));
            }
            finally
            {
                host.Ui(() => host.Addin.PersonalTags.Remove(new Tag("R8 Hue")));
            }
        }
    }
}
