/*
 * Runs TagActions.ExecuteActions on real Outlook mail through the AddinHost fixture and checks
 * what each configured action did. Run first makes a personal tag, then sets that tag's TagActions
 * in the master configuration, then creates an inbox mail tagged Finance and, usually, the tag,
 * then sets its read state, and finally runs the actions for that one tag and mail with the given
 * mask. Each test then reads the mail's folder, categories or read state, or the open inspectors,
 * always inside host.Ui, as every Outlook access here is.
 */
using System.Collections.Generic;
using System.Linq;
using Dorsaren.Domain;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>TagActions.ExecuteActions: each kind of tag action, the run's action mask, and the mails it acts on.</summary>
    [Collection("Addin")]
    public class TagActionsTests
    {
        /// <summary>
        /// Comes from the Addin collection, not a class fixture, so every test class in that
        /// collection shares this Outlook session.
        /// </summary>
        private readonly AddinHost host;
        private readonly MAPIFolder inbox;

        public TagActionsTests(AddinHost host)
        {
            this.host = host;
            // Looked up once per test instance.
            inbox = host.Folder(OlDefaultFolders.olFolderInbox);
        }

        /// <summary>Runs the tag's actions (as set up) on a new mail that carries "Finance" and, if given, the tag.</summary>
        private MailItem Run(string tagName, System.Action<TagActions> setUp, TagActions.Actions actions, bool mailHasTag = true, bool unread = true)
        {
            host.PersonalTag(tagName);
            // The settings are looked up by name, so the tag must exist first, as PersonalTag
            // makes sure.
            host.Ui(() => setUp(host.Addin.MasterConfiguration.UserConfiguration.AllTagsSettings[tagName].TagActions));
            // With the tag the categories read "Finance, R2-Move", for example; without it only
            // "Finance".
            MailItem mail = host.Tagged(inbox, tagName + " mail", mailHasTag ? "Finance, " + tagName : "Finance");
            host.Ui(() =>
            {
                mail.UnRead = unread;
                // One tag and one EntryID, so only this mail can be acted on.
                TagActions.ExecuteActions(new List<Tag> { new Tag(tagName) }, new List<string> { mail.EntryID }, actions);
            });
            return mail;
        }

        private MAPIFolder Projects
        {
            // Single throws unless the inbox holds exactly one subfolder named Projects.
            get { return host.Ui(() => inbox.Folders.Cast<MAPIFolder>().Single(f => f.Name == "Projects")); }
        }

        /// <summary>
        /// Sets the folder's name, entry id and store id as the MoveTo target.
        /// </summary>
        private void MoveToProjects(TagActions a)
        {
            MAPIFolder projects = Projects;
            a.MoveToAction = true;
            a.MoveToFolderName = projects.Name;
            a.MoveToEntryFolderID = projects.EntryID;
            a.MoveToStoreFolderID = projects.StoreID;
        }

        [Fact]
        public void MoveToMovesTheMailIntoTheChosenFolder()
        {
            Run("R2-Move", MoveToProjects, TagActions.Actions.All);
            Assert.Empty(host.Mails(inbox, "R2-Move mail"));
            Assert.Single(host.Mails(Projects, "R2-Move mail"));
        }

        [Fact]
        public void MoveToIsLeftOutOfARunWithoutIt()
        {
            // The SmartFolder mask leaves MoveTo out even though it is set, so the mail stays in
            // the inbox.
            Run("R2-Stay", MoveToProjects, TagActions.Actions.SmartFolder);
            Assert.Single(host.Mails(inbox, "R2-Stay mail"));
        }

        [Fact]
        public void AMailWithoutTheTagIsNotActedOn()
        {
            // Every action here would change the mail, so unchanged categories and read state show
            // the mail was skipped.
            MailItem mail = Run("R2-Absent", a => { a.MarkAsRead = true; a.SetTagAction = true; a.SetTagTags = "R2-Absent-Set"; },
                TagActions.Actions.All, false);
            Assert.Equal("Finance", host.Ui(() => mail.Categories));
            Assert.True(host.Ui(() => mail.UnRead));
        }

        /// <summary>
        /// Set appends its tags after the existing ones: "Finance, R2-Set" becomes "Finance,
        /// R2-Set, R2-Extra, R2-More". Unset takes Finance off "Finance, R2-Unset", leaving only
        /// the tag itself.
        /// </summary>
        [Theory]
        [InlineData("R2-Set", "Finance, R2-Set, R2-Extra, R2-More")]
        [InlineData("R2-Unset", "R2-Unset")]
        public void SetAndUnsetChangeTheMailsOtherTags(string tagName, string categoriesAfter)
        {
            MailItem mail = Run(tagName, a =>
            {
                a.SetTagAction = tagName == "R2-Set";
                a.SetTagTags = "R2-Extra, R2-More";
                a.UnsetTagAction = tagName == "R2-Unset";
                a.UnsetTagTags = "Finance";
            }, TagActions.Actions.All);
            Assert.Equal(categoriesAfter, host.Ui(() => mail.Categories));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MarkReadAndMarkUnreadSetTheReadState(bool markUnread)
        {
            // The mail starts in the opposite state: read when it should end unread, unread when
            // it should end read.
            MailItem mail = Run(markUnread ? "R2-Unread" : "R2-Read", a => { a.MarkAsRead = !markUnread; a.MarkAsUnRead = markUnread; },
                TagActions.Actions.All, true, !markUnread);
            Assert.Equal(markUnread, host.Ui(() => mail.UnRead));
        }

        [Theory]
        [InlineData("R2-Task", typeof(TaskItem))]
        [InlineData("R2-Appt", typeof(AppointmentItem))]
        public void CreateTaskAndAppointmentOpenANewItemFromTheMail(string tagName, System.Type kind)
        {
            // The inspector count before the run, to prove exactly one new window opened.
            int before = host.Ui(() => host.Outlook.Inspectors.Count);
            Run(tagName, a => { a.CreateTask = kind == typeof(TaskItem); a.CreateAppointment = kind == typeof(AppointmentItem); },
                TagActions.Actions.All);
            Assert.Equal(before + 1, host.Ui(() => host.Outlook.Inspectors.Count));
            Inspector opened = host.Ui(() => host.Outlook.Inspectors.Last());
            object item = host.Ui(() => opened.CurrentItem);
            Assert.IsType(kind, item);
            // Subject and categories are copied from the mail; they are read by reflection so one
            // check serves both item types.
            Assert.Equal(new[] { tagName + " mail", "Finance, " + tagName },
                host.Ui(() => new[] { (string)item.GetType().GetProperty("Subject").GetValue(item), (string)item.GetType().GetProperty("Categories").GetValue(item) }));
            // Closes the new item, 1 being the discard option, so the next test starts with the
            // same windows open.
            host.Ui(() => opened.Close(1));
        }
    }
}
