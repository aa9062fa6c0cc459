using System.Collections.Generic;
using System.Linq;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Search;
using Dorsaren.Forms;
using Dorsaren.Inf;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>TagFolderRunner's options, run over a folder of its own holding one mail tagged "Finance, Both".</summary>
    [Collection("Addin")]
    public class TagFolderRunnerTests
    {
        private readonly AddinHost host;
        private readonly MAPIFolder inbox;

        public TagFolderRunnerTests(AddinHost host)
        {
            this.host = host;
            inbox = host.Folder(OlDefaultFolders.olFolderInbox);
        }

        private MailItem Run(string folderName, TagFolderRunner runner)
        {
            MAPIFolder folder = host.Ui(() => inbox.Folders.Add(folderName));
            MailItem mail = host.Tagged(folder, folderName + " mail", "Finance, Both");
            runner.Folders = new List<SearchLocation>
            {
                new SearchLocation { Code = LocationCode.LocalFolder, FolderInfo = host.Ui(() => new OutlookFolderInfo(folder.StoreID, folder.EntryID, folder.Name)) }
            };
            runner.MasterConfiguration = host.Ui(() => host.Addin.MasterConfiguration);
            using (Answers answers = new Answers(host, "buttonOK"))
            {
                host.Ui(() => runner.Run(new HeadlessProgressCallback()));
                Assert.Equal(new[] { UiSteps.Text("EM_BatchFolderTaggingCompleted") }, answers.Messages);
            }
            return mail;
        }

        [Theory]
        // Assigned tags are added, removed ones taken off; a tag in both lists ends up removed.
        [InlineData("R3a", "R3a-Add; R3a-Gone", "Both; R3a-Gone", false, false, "Finance, R3a-Add")]
        // The folder's name becomes a tag (and a personal tag).
        [InlineData("R3b", "", "", true, false, "Finance, Both, R3b")]
        // With parent names, the folder's and its parents' names up to the store's top folder.
        [InlineData("R3c", "", "", true, true, "Finance, Both, R3c, Inbox")]
        // Nothing asked for: the mail is left as it was.
        [InlineData("R3d", "", "", false, false, "Finance, Both")]
        public void TheChosenOptionsChangeEveryMailOfTheFolder(string folderName, string assign, string remove, bool folderNames, bool parentNames, string after)
        {
            MailItem mail = Run(folderName, new TagFolderRunner
            {
                AssignTags = assign,
                RemoveTags = remove,
                AssignFolderNamesAsTags = folderNames,
                AssignParentFolderNamesAsTags = parentNames
            });
            Assert.Equal(after, host.Ui(() => mail.Categories));
            if (folderNames)
                Assert.True(host.Ui(() => host.Addin.PersonalTags.Contains(new Tag(folderName))));
        }

        [Fact]
        public void MoveToFolderMovesTheTaggedMails()
        {
            MAPIFolder projects = host.Ui(() => inbox.Folders.Cast<MAPIFolder>().Single(f => f.Name == "Projects"));
            Run("R3e", new TagFolderRunner
            {
                AssignTags = "R3e-Moved",
                MoveToFolder = host.Ui(() => new OutlookFolderInfo(projects.StoreID, projects.EntryID, projects.Name))
            });
            MailItem moved = host.Mails(projects, "R3e mail").Single();
            Assert.Equal("Finance, Both, R3e-Moved", host.Ui(() => moved.Categories));
        }
    }
}
