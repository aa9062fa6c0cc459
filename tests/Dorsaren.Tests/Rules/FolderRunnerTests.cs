/*
 * Runs a tag auto-assignment rule over one Outlook subfolder and checks which items it tags. The
 * test delivers three mails into the Projects folder under the Inbox and moves a contact there
 * too. It then builds a rule that matches one sender and, in some cases, points the runner at that
 * folder. It runs the rule with a stub progress callback and reads back the runner's count, each
 * mail's Categories and whether the callback was told the run finished. Every created item is
 * deleted in finally, so the shared add-in store is left as it was found.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dorsaren.Domain;
using Dorsaren.Domain.Search;
using Dorsaren.Domain.TagAutoAssignment;
using Dorsaren.Forms;
using Dorsaren.Inf;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// TagAutoAssignmentFolderRunner (a rule's "run now"): every item of the chosen folders is checked, other kinds of items
    /// among the mail included, only the matching ones are tagged and counted; a stopped run tags nothing more, and the
    /// progress window is told the run is over in every case.
    /// </summary>
    [Collection("Addin")]
    public class FolderRunnerTests
    {
        /// <summary>
        /// Shared add-in fixture of the "Addin" collection; every Outlook object here is touched
        /// only inside host.Ui calls.
        /// </summary>
        private readonly AddinHost host;

        public FolderRunnerTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Cases as (stopped, withFolder, tagged): a normal run over the folder tags the two mails
        /// from the matching sender; a run whose progress is already cancelled tags none; a runner
        /// with no folder set tags none.
        /// </summary>
        [Theory]
        [InlineData(false, true, 2)]
        [InlineData(true, true, 0)]
        [InlineData(false, false, 0)]
        public void MatchingItemsOfTheFoldersAreTaggedAndCounted(bool stopped, bool withFolder, int tagged)
        {
            // Projects must already exist directly under the Inbox; Single throws if it is missing
            // or appears twice.
            MAPIFolder projects = host.Ui(() => host.Folder(OlDefaultFolders.olFolderInbox).Folders.Cast<MAPIFolder>().Single(f => f.Name == "Projects"));
            // Two mails come from the address the rule matches and the third from another sender,
            // so a correct run tags exactly mails[0] and mails[1].
            MailItem[] mails =
            {
                host.Deliver(projects, "R12 one", "Hank", "hank@example.com"), host.Deliver(projects, "R12 two", "Hank", "hank@example.com"),
                host.Deliver(projects, "R12 other", "Ivy", "ivy@example.com")
            };
            // A contact in the same folder makes the run step over a non-mail item; the expected
            // counts hold only if that item neither fails the run nor is tagged.
            ContactItem contact = host.Ui(() => (ContactItem)((ContactItem)host.Outlook.CreateItem(OlItemType.olContactItem)).Move(projects));
            // The flag is set before Run, so the stopped case is cancelled from its very first
            // item.
            Progress progress = new Progress { IsCancelled = stopped };
            try
            {
                // The rule matches items whose From is exactly the one address and adds the single
                // tag that the asserts below look for in Categories.
                TagAutoAssignmentFolderRunner runner = new TagAutoAssignmentFolderRunner(
                    new TagAutoAssignment(OutlookItemFieldName.From, ComparisonType.Is, "hank@example.com", new List<Tag> { new Tag("R12 Hank") }));
                // Without this branch the runner keeps its own default folder list, and that case
                // expects nothing to be tagged.
                if (withFolder)
                    runner.Folders = new List<SearchLocation> { new SearchLocation { Code = LocationCode.LocalFolder, FolderInfo = new OutlookFolderInfo(projects.StoreID, projects.EntryID) } };
                host.Ui(() => runner.Run(progress));

                // The runner's counter and the mails' actual Categories must both equal the
                // expected count, so a count without tagging (or the reverse) fails.
                Assert.Equal(tagged, runner.ItemsTagged);
                Assert.Equal(tagged, host.Ui(() => mails.Count(m => m.Categories == "R12 Hank")));
                // The mail from the other sender must keep an empty Categories in every case.
                Assert.Equal("", host.Ui(() => mails[2].Categories));
                // Finished must be reported in all three cases, including the cancelled run and
                // the run with no folder.
                Assert.True(progress.Finished);
            }
            finally
            {
                // Deletes all four created items even when an assert above has failed.
                host.Ui(() =>
                {
                    foreach (MailItem mail in mails)
                        mail.Delete();
                    contact.Delete();
                });
            }
        }

        /// <summary>
        /// Minimal progress callback: it only records whether Finished was called and holds the
        /// cancel flag; ProgressControl is null, so no window is shown.
        /// </summary>
        private sealed class Progress : IProgressCallback
        {
            public bool Finished { get; private set; }
            public bool IsCancelled { get; set; }
            public string Title { get; set; }
            public string Message { get; set; }
            public int Maximum { get; set; }
            public Form ProgressControl { get { return null; } }

            /// <summary>
            /// Implemented explicitly because the class also has a property named Finished; the
            /// runner calls this through the interface, and it sets the property the test reads.
            /// </summary>
            void IProgressCallback.Finished(bool activateOwner)
            {
                Finished = true;
            }

            public void Increment()
            {
            }

            public void Reset()
            {
            }

            /// <summary>
            /// Sets the same flag that the stopped case seeds before the run.
            /// </summary>
            public void Cancel()
            {
                IsCancelled = true;
            }

            public void RefreshUI()
            {
            }
        }
    }
}
