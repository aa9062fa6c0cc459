/*
 * Checks that deleting or renaming a tag on content reaches mail in several folders, changes only
 * that exact tag, and copes with a quote in its name. Each test tags new mail through the host,
 * runs the change on the UI thread inside an Answers scope set to "buttonOK", then reads the
 * categories back on the UI thread.
 */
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

        /// <summary>
        /// The change runs while the Answers scope is open, and the scope ends once the change
        /// returns.
        /// </summary>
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
            // "R6a-Delay" begins with "R6a-Del", yet it must stay: the delete matches whole tags,
            // not prefixes.
            MailItem longer = host.Tagged(host.Folder(OlDefaultFolders.olFolderSentMail), "R6a sent", "R6a-Delay, Finance");
            Run(() => Tags.DeleteTagOnContent(new Tag("R6a-Del")));
            // The Projects mail carried only the deleted tag, so its categories end as an empty
            // string.
            Assert.Equal(new[] { "Finance", "", "R6a-Delay, Finance" },
                host.Ui(() => new[] { inInbox.Categories, inProjects.Categories, longer.Categories }));
        }

        /// <summary>A quote in the name does not end the search's condition early.</summary>
        [Fact]
        public void RenameFindsATagWithAQuoteInItsName()
        {
            MailItem mail = host.Tagged(inbox, "R6b mail", "Finance, R6b-O'Neil");
            // "Finance" keeps its place in front of the renamed tag.
            Run(() => Tags.RenameTagOnContent(new Tag("R6b-O'Neil"), new Tag("R6b-Neil")));
            Assert.Equal("Finance, R6b-Neil", host.Ui(() => mail.Categories));
        }
    }
}
