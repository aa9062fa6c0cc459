using System.Linq;
using Dorsaren.Domain;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// Tags.DeleteTagOnContent and RenameTagOnContent: an Outlook search per store (AdvancedSearchRunner) finds the
    /// mail carrying the tag, wherever it lies, and changes the tag there.
    /// </summary>
    [Collection("Addin")]
    public class TagOnContentTests
    {
        private readonly AddinHost host;
        private readonly MAPIFolder inbox;

        public TagOnContentTests(AddinHost host)
        {
            this.host = host;
            inbox = host.Folder(OlDefaultFolders.olFolderInbox);
        }

        private void Run(System.Action change)
        {
            using (new Answers(host, "buttonOK"))
            {
                host.Ui(change);
            }
        }

        [Fact]
        public void DeleteTakesTheTagOffMailInEveryFolderAndLeavesOtherTags()
        {
            MAPIFolder projects = host.Ui(() => inbox.Folders.Cast<MAPIFolder>().Single(f => f.Name == "Projects"));
            MailItem inInbox = host.Tagged(inbox, "R6a inbox", "Finance, R6a-Del");
            MailItem inProjects = host.Tagged(projects, "R6a projects", "R6a-Del");
            MailItem longer = host.Tagged(host.Folder(OlDefaultFolders.olFolderSentMail), "R6a sent", "R6a-Delay, Finance");
            Run(() => Tags.DeleteTagOnContent(new Tag("R6a-Del")));
            Assert.Equal(new[] { "Finance", "", "R6a-Delay, Finance" },
                host.Ui(() => new[] { inInbox.Categories, inProjects.Categories, longer.Categories }));
        }

        [Theory]
        // The new name takes the old one's place.
        [InlineData("R6b-Old", "R6b-New", "Finance, R6b-Old, Planning", "Finance, R6b-New, Planning")]
        // A mail that has both names keeps the new one once.
        [InlineData("R6c-Old", "R6c-New", "R6c-Old, R6c-New", "R6c-New")]
        // A quote in the name does not end the search's condition early.
        [InlineData("R6d-O'Neil", "R6d-Neil", "R6d-O'Neil", "R6d-Neil")]
        public void RenameReplacesTheTagOnEachMail(string oldName, string newName, string before, string after)
        {
            MailItem mail = host.Tagged(inbox, oldName + " mail", before);
            Run(() => Tags.RenameTagOnContent(new Tag(oldName), new Tag(newName)));
            Assert.Equal(after, host.Ui(() => mail.Categories));
        }
    }
}
