using System.Linq;
using AddinExpress.MSO;
using Dorsaren.Domain;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// The tag bar's rule (TagBarHandlerBase.ShouldAssignTags): a click takes the tag off when every selected mail
    /// has it, and otherwise puts it on all of them.
    /// </summary>
    [Collection("Addin")]
    public class TagBarTests
    {
        private readonly AddinHost host;

        public TagBarTests(AddinHost host)
        {
            this.host = host;
        }

        [Theory]
        // Two mails, one with the tag: it goes on the other too, beside its own tags.
        [InlineData("R5a", "R5-Bar", "Finance", "R5-Bar", "Finance, R5-Bar")]
        // One mail with the tag: it comes off.
        [InlineData("R5b", "Finance, R5-Bar", null, "Finance", null)]
        // One mail with a longer tag that begins with the same name: the tag is not there yet, so it goes on.
        [InlineData("R5c", "R5-Barrel", null, "R5-Barrel, R5-Bar", null)]
        public void AClickRemovesTheTagOnlyWhenAllSelectedMailsHaveIt(string subject, string first, string second, string firstAfter, string secondAfter)
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            host.Ui(() =>
            {
                Tag tag = new Tag("R5-Bar");
                host.Addin.PersonalTags.Add(tag);
                if (!host.Addin.MasterConfiguration.UserConfiguration.ToolBarTags.Datasource.Any(b => b.Item.Equals(tag)))
                {
                    host.Addin.MasterConfiguration.UserConfiguration.ToolBarTags.AddTag(tag);
                    host.Addin.MasterConfiguration.OnConfigurationChanged();
                }
            });
            MailItem one = host.Tagged(inbox, subject + " one", first);
            MailItem two = second == null ? null : host.Tagged(inbox, subject + " two", second);
            host.SelectAndWait(inbox, two == null ? new[] { one } : new[] { one, two });
            ADXRibbonGallery bar = host.Ui(() => host.Addin.Components<ADXRibbonGallery>().Single());
            host.Ui(() => bar.Choose(Enumerable.Range(0, bar.Items.List.Count).Single(i => bar.Items[i].Caption == "R5-Bar")));
            Assert.Equal(firstAfter, host.Ui(() => one.Categories));
            if (two != null)
                Assert.Equal(secondAfter, host.Ui(() => two.Categories));
        }
    }
}
