using System.Linq;
using Dorsaren.Model.Tagger;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// TaggerModel.ApplyTags on a selection of several mails: the typed tags are diffed against the tags the
    /// selection had, and only the difference is written (TagAssignmentRunner), mail by mail.
    /// </summary>
    [Collection("Addin")]
    public class TaggerModelTests
    {
        private readonly AddinHost host;

        public TaggerModelTests(AddinHost host)
        {
            this.host = host;
        }

        [Theory]
        // A tag only some mails have is taken off the others when it is dropped from the box.
        [InlineData("R1a", "R1a-Both", "R1a-Both", "R1a-Both")]
        // A typed tag goes on every mail; a tag only some have stays where it was.
        [InlineData("R1b", "R1b-Both; R1b-Some; R1b-New", "R1b-Both, R1b-New", "R1b-Both, R1b-Some, R1b-New")]
        // A typed name that is no known tag is not written.
        [InlineData("R1c", "R1c-Both; R1c-Some; R1c-Unknown", "R1c-Both", "R1c-Both, R1c-Some")]
        public void ApplyTagsWritesOnlyTheChangesToEachSelectedMail(string prefix, string typed, string firstAfter, string secondAfter)
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            foreach (string tag in new[] { "-Both", "-Some", "-New" })
                host.PersonalTag(prefix + tag);
            MailItem first = host.Tagged(inbox, prefix + " first", prefix + "-Both");
            MailItem second = host.Tagged(inbox, prefix + " second", prefix + "-Both, " + prefix + "-Some");
            host.SelectAndWait(inbox, first, second);
            TaggerModel model = host.Ui(() => host.Addin.OutlookEventsHandler.GetActiveExplorerTaggerModel());
            Assert.Equal(prefix + "-Both, " + prefix + "-Some", host.Ui(() => model.InitialTags));

            host.Ui(() => model.ApplyTags(typed, false, false));

            Assert.Equal(new[] { firstAfter, secondAfter }, host.Ui(() => new[] { first.Categories, second.Categories }));
            Assert.Equal(typed.Replace(";", ",").Split(',').Select(t => t.Trim()).Where(t => !t.EndsWith("-Unknown")),
                host.Ui(() => model.InitialTags).Split(',').Select(t => t.Trim()));
        }

        /// <summary>More mails than the tagger reads at once: they are read and tagged behind a progress window.</summary>
        [Fact]
        public void ABigSelectionIsTaggedBehindAProgressWindow()
        {
            MAPIFolder folder = host.Ui(() => host.Folder(OlDefaultFolders.olFolderInbox).Folders.Add("R1d Many"));
            host.PersonalTag("R1d-Many");
            MailItem[] mails = Enumerable.Range(0, Forms.Tagger.MaxSelectedItems + 1).Select(i => host.Tagged(folder, "R1d " + i, "Finance")).ToArray();
            host.SelectAndWait(folder, mails);
            TaggerModel model = host.Ui(() => host.Addin.OutlookEventsHandler.GetActiveExplorerTaggerModel());
            Assert.True(host.Ui(() => model.TooManyItemsSelected));
            using (new Answers(host, "buttonOK"))
            {
                host.Ui(() => model.ApplyTags("R1d-Many", false, false));
            }
            Assert.All(host.Ui(() => mails.Select(m => m.Categories).ToArray()), tags => Assert.Equal("Finance, R1d-Many", tags));
        }
    }
}
