/*
 * Drives the Tags page of the Options window through the AddinHost fixture, using TagConfigTests
 * to open it and to find the tag tree and its nodes. Every test starts with the three personal
 * tags in Names, made in the constructor. Dispose closes the window and removes those tags along
 * with R11 D and R11 E, which the tests create. Buttons are pressed by control name, text goes
 * into the tree's active editor, and Answers clicks the named button on the confirmation dialogs
 * while it is in scope.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Dorsaren.Domain;
using Dorsaren.Forms;
using Dorsaren.Tests.Jobs;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// TagBundler, the tag tree of the Options window: a tag moves among its siblings and a new one is put at the
    /// chosen tag's place; deleting asks first and, once agreed, takes the tag off the mail too; renaming renames it on
    /// the mail when agreed.
    /// </summary>
    [Collection("Addin")]
    public class TagBundlerTests : IDisposable
    {
        private readonly AddinHost host;
        /// <summary>
        /// Kept in sort order so the check on the tree's contents can compare sorted names.
        /// </summary>
        private static readonly string[] Names = { "R11 A", "R11 B", "R11 C" };

        public TagBundlerTests(AddinHost host)
        {
            this.host = host;
            foreach (string name in Names)
                host.PersonalTag(name);
        }

        public void Dispose()
        {
            TagConfigTests.CloseOptions(host);
            TagConfigTests.RemoveTags(host, Names.Concat(new[] { "R11 D", "R11 E" }).ToArray());
        }

        private TreeList Open(out ConfigForm2 form)
        {
            form = TagConfigTests.OpenOptions(host, "Tags");
            return TagConfigTests.TagTree(host, form);
        }

        private void Focus(TreeList tree, string name)
        {
            host.Ui(() => tree.FocusedNode = TagConfigTests.Node(tree, i => i.Name == name));
        }

        private string[] Order(TreeList tree)
        {
            // Reads names in tree order, keeping only the R11 ones so the user's other tags do not
            // shift the positions.
            return host.Ui(() => TagConfigTests.Nodes(tree.Nodes).Select(n => ((TagBundleListItem)tree.GetDataRecordByNode(n)).Name)
                .Where(n => n.StartsWith("R11")).ToArray());
        }

        private void Type(TreeList tree, string name)
        {
            // Waits for the editor the add or rename button opens; Return then commits the text.
            Assert.True(host.WaitFor(() => tree.ActiveEditor != null));
            host.Ui(() =>
            {
                tree.ActiveEditor.Text = name;
                AddinHost.Key(tree.ActiveEditor, Keys.Return);
            });
        }

        [Fact]
        public void TagsMoveAmongTheirSiblingsAndANewOneTakesTheChosenPlace()
        {
            ConfigForm2 form;
            TreeList tree = Open(out form);
            string[] x = Order(tree);
            // The starting order is not assumed, only that the three tags are there; x records it
            // as shown.
            Assert.Equal(Names, x.OrderBy(n => n));

            // Down on x[0] gives x[1], x[0], x[2]; Up on x[2] then gives x[1], x[2], x[0].
            Focus(tree, x[0]);
            host.Ui(() => AddinHost.Press(form, "dorsarenSimpleButtonDown"));
            Assert.True(host.WaitFor(() => Order(tree).SequenceEqual(new[] { x[1], x[0], x[2] })));
            Focus(tree, x[2]);
            host.Ui(() => AddinHost.Press(form, "dorsarenSimpleButtonUp"));
            Assert.True(host.WaitFor(() => Order(tree).SequenceEqual(new[] { x[1], x[2], x[0] })));

            // x[2] is still focused, so the new tag takes its place: x[1], R11 D, x[2], x[0].
            host.Ui(() => AddinHost.Press(form, "dorsarenSimpleButtonAddTag"));
            Type(tree, "R11 D");
            Assert.Equal(new[] { x[1], "R11 D", x[2], x[0] }, Order(tree));
            // The new tag must reach the user configuration as well, not only the tree.
            Assert.True(host.Ui(() => AddinHost.Find<TagBundler>(form).MasterConfiguration.UserConfiguration.Tags.Contains(new Tag("R11 D"))));
        }

        [Fact]
        public void DeletingAndRenamingAskAndThenChangeTheMailToo()
        {
            MailItem mail = host.Tagged(host.Folder(OlDefaultFolders.olFolderInbox), "R11 tagged", "R11 A, R11 B");
            try
            {
                ConfigForm2 form;
                TreeList tree = Open(out form);
                Focus(tree, "R11 A");
                // Refusing leaves the tag; Settle gives the dialog 500 ms to close, as there is no
                // change to wait for.
                using (new Answers(host, "buttonNo"))
                {
                    host.Ui(() => AddinHost.Press(form, "dorsarenSimpleButtonDeleteTag"));
                    host.Settle(500);
                }
                Assert.Contains("R11 A", Order(tree));

                using (Answers answers = new Answers(host, "buttonYes"))
                {
                    host.Ui(() => AddinHost.Press(form, "dorsarenSimpleButtonDeleteTag"));
                    // Agreeing removes the tag from the tree and from the mail, whose categories
                    // go from "R11 A, R11 B" to "R11 B".
                    Assert.True(host.WaitFor(() => !Order(tree).Contains("R11 A") && mail.Categories == "R11 B"));

                    Focus(tree, "R11 B");
                    host.Ui(() => AddinHost.Press(form, "dorsarenSimpleButtonRenameTag"));
                    // Renaming R11 B to R11 E renames it on the mail too once the question is
                    // answered yes.
                    Type(tree, "R11 E");
                    Assert.True(host.WaitFor(() => mail.Categories == "R11 E"));
                    // The question does not give the old name as the new one.
                    Assert.DoesNotContain("'R11 B'", answers.Messages.Last());
                }
                // Only R11 C and R11 E remain of the R11 tags.
                Assert.Equal(new[] { "R11 C", "R11 E" }, Order(tree).OrderBy(n => n));
            }
            finally
            {
                // The mail is deleted even when an assertion fails, so later tests never find it.
                host.Ui(() => mail.Delete());
            }
        }
    }
}
