/*
 * Tests that drive the add-in's Options window, its tag bar and auto-assigned tags windows, and
 * its ribbon, and check that what is done there reaches the add-in's configuration and Outlook's
 * categories. Every read or change of a control, the add-in or Outlook is wrapped in host.Ui, and
 * every wait for a window or an editor goes through host.WaitFor, whose result is asserted. The
 * static helpers open and close windows, find tag tree nodes and grid cell editors, and remove
 * tags and rules; other test classes can reach them because they are internal. Each test sets up
 * its own tags, rules or mail, acts on the window, presses OK and checks the result. Its finally
 * block then closes what is still open, puts back any host.Answer it replaced, and removes what it
 * made, so the tests that share the host start from the same state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Dorsaren.Domain;
using Dorsaren.Domain.TagAutoAssignment;
using Dorsaren.Forms;
using Dorsaren.Forms.Config.Tags;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Jobs
{
    /// <summary>The tag configuration of the Options window and the tools around it.</summary>
    [Collection("Addin")]
    public class TagConfigTests
    {
        /// <summary>
        /// Host shared by every test of the "Addin" collection and given to the constructor; the
        /// tests change its state and must undo those changes themselves.
        /// </summary>
        private readonly AddinHost host;

        public TagConfigTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>Opens the Options window from its ribbon button and shows one of its pages.</summary>
        internal static ConfigForm2 OpenOptions(AddinHost host, string page)
        {
            host.Press(UiSteps.Text("DorsarenToolbar_Config"));
            // The ribbon press only starts the window opening, so the test waits until the add-in
            // exposes a visible ConfigForm before it touches it.
            Assert.True(host.WaitFor(() => host.Addin.ConfigForm != null && host.Addin.ConfigForm.Visible));
            ConfigForm2 form = host.Ui(() => host.Addin.ConfigForm);
            // A navigation entry is matched by its text and by having a grandparent named
            // panelControlNav, so a control elsewhere with the same text, such as a page heading,
            // is not clicked. OnMouseClick is raised directly with a left click at (1, 1).
            host.Ui(() => AddinHost.Raise(AddinHost.Find<Control>(form, c => c.Text == page && c.Parent.Parent.Name == "panelControlNav"),
                "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
            return form;
        }

        /// <summary>Presses the Options window's OK and waits for it to close.</summary>
        internal static void PressOk(AddinHost host, ConfigForm2 form)
        {
            host.Ui(() => AddinHost.Press(form, "simpleButtonOK"));
            // The add-in clears ConfigForm once the window has closed, so a null reference here
            // shows that OK was accepted.
            Assert.True(host.WaitFor(() => host.Addin.ConfigForm == null));
        }

        /// <summary>Closes the Options window left open (with Cancel, or OK once the window has ruled Cancel out).</summary>
        internal static void CloseOptions(AddinHost host)
        {
            // Does nothing when no window is open, so every finally block can call it. OK is
            // pressed only if pressing Cancel returns false, because || stops after the first
            // press that succeeds.
            host.Ui(() => host.Addin.ConfigForm != null && (AddinHost.Press(host.Addin.ConfigForm, "simpleButtonCancel") || AddinHost.Press(host.Addin.ConfigForm, "simpleButtonOK")));
            // The wait's result is not asserted, so cleanup never fails a test of its own.
            host.WaitFor(() => host.Addin.ConfigForm == null);
        }

        internal static TreeList TagTree(AddinHost host, ConfigForm2 form)
        {
            // The tag tree is the TreeList found inside the form's TagBundler.
            return host.Ui(() => AddinHost.Find<TreeList>(AddinHost.Find<TagBundler>(form)));
        }

        internal static TreeListNode Node(TreeList tree, Func<TagBundleListItem, bool> match)
        {
            // Matches against the data record behind each node. First throws when no node matches,
            // which fails the test at the step that expected the tag. Nodes are searched in the
            // order Nodes yields them.
            return Nodes(tree.Nodes).First(n => match((TagBundleListItem)tree.GetDataRecordByNode(n)));
        }

        internal static IEnumerable<TreeListNode> Nodes(TreeListNodes nodes)
        {
            // Flattens the tree recursively in pre-order, each node before its children: a root A
            // with children B (holding D) and C gives A, B, D, C.
            return nodes.SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        /// <summary>Every control of the Dorsaren ribbon tab can be clicked in the explorer window, and Configure... opens Options.</summary>
        [Fact]
        public void EveryRibbonControlCanBeClickedAndConfigureOpensOptions()
        {
            // Single fails the test unless exactly one explorer window is open.
            ExplorerWindow window = host.Windows<ExplorerWindow>().Single();
            try
            {
                host.Ui(() =>
                {
                    TabControl ribbon = AddinHost.Find<TabControl>(window);
                    // The add-in's ribbon tab is picked by its caption, which is the text of the
                    // EM_MessageBox_DefaultCaption entry.
                    ribbon.SelectedTab = ribbon.TabPages.Cast<TabPage>().Single(p => p.Text == UiSteps.Text("EM_MessageBox_DefaultCaption"));
                    // Declared as null first so that the lambda assigned on the next line can call
                    // itself to walk all descendant controls.
                    Func<Control, IEnumerable<Control>> all = null;
                    all = c => c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
                    ButtonBase[] buttons = all(ribbon.SelectedTab).OfType<ButtonBase>().Where(b => b.Visible).ToArray();
                    foreach (ButtonBase button in buttons)
                        Assert.Same(button, UiSteps.ControlAt(window, button.PointToScreen(new Point(button.Width / 2, button.Height / 2))));
                    AddinHost.Click(buttons.Single(b => b.Text == UiSteps.Text("DorsarenToolbar_Config")));
                });
                // The click happens inside the UI block, so the Options window is awaited only
                // after the block has returned.
                Assert.True(host.WaitFor(() => host.Addin.ConfigForm != null && host.Addin.ConfigForm.Visible));
            }
            finally
            {
                CloseOptions(host);
                // Puts the first ribbon tab back so that later tests start from it.
                host.Ui(() => AddinHost.Find<TabControl>(window).SelectedIndex = 0);
            }
        }

        /// <summary>A child tag added under the personal tags (with the tag tree's add-child button, seen by its face and
        /// border) and made private in the Options window is the add-in's after OK.</summary>
        [Fact]
        public void TagAddedInOptionsIsKeptOnOk()
        {
            try
            {
                ConfigForm2 form = OpenOptions(host, "Tags");
                TreeList tree = TagTree(host, form);
                // Focusing the personal tags root makes the add-child button put the new tag under
                // it.
                host.Ui(() => tree.FocusedNode = Node(tree, i => i.IsBundleRoot && i.BundleRoot.IsPersonalRoot));
                // The add-child button is drawn to a bitmap. Its bottom-right pixel, which lies on
                // its border, must be ControlDarkDark.
                Assert.Equal(SystemColors.ControlDarkDark.ToArgb(), host.Ui(() =>
                {
                    Button add = AddinHost.Find<Button>(form, "dorsarenSimpleButtonAddChildTag");
                    using (Bitmap drawn = new Bitmap(add.Width, add.Height))
                    {
                        add.DrawToBitmap(drawn, new Rectangle(Point.Empty, add.Size));
                        return drawn.GetPixel(add.Width - 1, add.Height - 1).ToArgb();
                    }
                }));
                host.Ui(() => AddinHost.Press(form, "dorsarenSimpleButtonAddChildTag"));
                // The add-child press opens an in-place editor for the new node's name; it is
                // typed into only once it exists.
                Assert.True(host.WaitFor(() => tree.ActiveEditor != null));
                host.Ui(() =>
                {
                    tree.ActiveEditor.Text = "Expedition";
                    // Return commits the typed name to the new node, after which the node can be
                    // found by that name.
                    AddinHost.Key(tree.ActiveEditor, Keys.Return);
                });
                host.Ui(() => tree.FocusedNode = Node(tree, i => i.Name == "Expedition"));
                host.Ui(() => AddinHost.Find<CheckEdit>(form, c => c.Name == "checkEditPrivate").Checked = true);
                PressOk(host, form);

                // The tag is checked in three places: the user configuration's tag list, the
                // private flag in the tag settings, and Outlook's categories.
                Assert.True(host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Contains(new Tag("Expedition"))));
                Assert.True(host.Ui(() => host.Addin.Configuration.AllTagsSettings["Expedition"].IsPrivate));
                Assert.Contains("Expedition", host.Ui(() => host.Outlook.Session.Categories.Cast<Category>().Select(c => c.Name).ToArray()));
            }
            finally
            {
                CloseOptions(host);
                // Only the tag itself is removed here. RemoveTags is not used, so no categories
                // are put back.
                host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Remove(new Tag("Expedition")));
            }
        }

        /// <summary>A colour chosen for a tag in the Options window is its Outlook category's after OK.</summary>
        [Fact]
        public void TagColourChosenInOptionsReachesItsCategoryOnOk()
        {
            host.PersonalTag("Violet");
            try
            {
                ConfigForm2 form = OpenOptions(host, "Tags");
                TreeList tree = TagTree(host, form);
                host.Ui(() => tree.FocusedNode = Node(tree, i => i.Name == "Violet"));
                host.Ui(() => AddinHost.Find<Forms.ColorCombobox.ColorCombobox>(form, c => c.Name == "colorCombobox").SelectedColor = TagColor.Purple);
                PressOk(host, form);
                // Both colours are compared as int because TagColor and the Outlook category
                // colour are different types.
                Assert.Equal((int)TagColor.Purple, host.Ui(() => (int)host.Outlook.Session.Categories.Item("Violet").Color));
            }
            finally
            {
                CloseOptions(host);
                RemoveTags(host, "Violet");
            }
        }

        /// <summary>A tag renamed in the Options window (F2) keeps its colour in its Outlook category after OK.</summary>
        [Fact]
        public void TagRenamedInOptionsKeepsItsCategorysColour()
        {
            host.PersonalTag("Plum");
            try
            {
                // The colour is set before the window opens, so the category can only keep it if
                // the rename carries it over.
                host.Ui(() => host.Addin.Configuration.AllTagsSettings["Plum"].TagColor = TagColor.Purple);
                ConfigForm2 form = OpenOptions(host, "Tags");
                TreeList tree = TagTree(host, form);
                host.Ui(() => tree.FocusedNode = Node(tree, i => i.Name == "Plum"));
                // F2 opens the focused node's name editor, the same as the user's rename key.
                host.Ui(() => AddinHost.Key(tree, Keys.F2));
                Assert.True(host.WaitFor(() => tree.ActiveEditor != null));
                // Any prompt raised by the rename or by OK inside this block is answered through
                // Answers with buttonNo.
                using (new Answers(host, "buttonNo"))
                {
                    host.Ui(() =>
                    {
                        tree.ActiveEditor.Text = "Plum2";
                        AddinHost.Key(tree.ActiveEditor, Keys.Return);
                    });
                    PressOk(host, form);
                }
                Assert.Equal((int)TagColor.Purple, host.Ui(() => (int)host.Outlook.Session.Categories.Item("Plum2").Color));
            }
            finally
            {
                CloseOptions(host);
                // Both names are removed because which one exists depends on how far the test got.
                RemoveTags(host, "Plum", "Plum2");
            }
        }

        /// <summary>A tag moved up in the Options window's tag tree (its Up button) stays the highlighted node, as it
        /// stays the node the window works on.</summary>
        [Fact]
        public void TagMovedInOptionsStaysHighlighted()
        {
            host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Add(new List<Tag> { new Tag("B1-One"), new Tag("B1-Two") }, true));
            try
            {
                ConfigForm2 form = OpenOptions(host, "Tags");
                TreeList tree = TagTree(host, form);
                host.Ui(() => tree.FocusedNode = Node(tree, i => i.Name == "B1-Two"));
                // The node's position among its siblings before the move. The Up button must lower
                // it by exactly one, for example from 1 to 0.
                int before = host.Ui(() => tree.FocusedNode.ParentNode.Nodes.IndexOf(tree.FocusedNode));
                host.Ui(() => AddinHost.Press(form, "dorsarenSimpleButtonUp"));
                Assert.True(host.WaitFor(() => tree.FocusedNode.ParentNode.Nodes.IndexOf(tree.FocusedNode) == before - 1));
                // The focused node must still hold the moved tag and not the one that took its old
                // place.
                Assert.Equal("B1-Two", host.Ui(() => ((TagBundleListItem)tree.GetDataRecordByNode(tree.FocusedNode)).Name));
                // The tree is also read as a TreeView, and the Tag of its selected node must be
                // the same focused node, so the highlight follows the move.
                Assert.Same(host.Ui(() => tree.FocusedNode), host.Ui(() => ((TreeView)tree).SelectedNode.Tag));
            }
            finally
            {
                CloseOptions(host);
                RemoveTags(host, "B1-One", "B1-Two");
            }
        }

        /// <summary>The Options window's status panel, shared by the Tools &amp; Support and Settings pages, stays shown as
        /// the one goes to the other.</summary>
        [Fact]
        public void StatusPanelSharedByTwoOptionsPagesStaysShown()
        {
            try
            {
                ConfigForm2 form = OpenOptions(host, "Tools & Support");
                // Switches to Settings with the same navigation click that OpenOptions uses.
                host.Ui(() => AddinHost.Raise(AddinHost.Find<Control>(form, c => c.Text == "Settings" && c.Parent.Parent.Name == "panelControlNav"),
                    "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
                Assert.True(host.Ui(() => AddinHost.Find<Control>(form, "settingsPage1").Visible));
                // The status panel must stay visible once the second page is shown.
                Assert.True(host.Ui(() => AddinHost.Find<Control>(form, "subscriptionsStatusPanel1").Visible));
            }
            finally
            {
                CloseOptions(host);
            }
        }

        /// <summary>Tags put on the tag bar in the Options window, reordered in its Tag Bar window, are the bar's tags in that order after OK.</summary>
        [Fact]
        public void TagBarTagsChosenAndOrderedInOptions()
        {
            host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Add(new List<Tag> { new Tag("Alpha"), new Tag("Beta") }, true));
            // Keeps the previous answer callback so that the finally block can restore it for
            // later tests.
            Func<Form, DialogResult?> answer = host.Answer;
            bool barWindowSeen = false, movedUp = false;
            host.Answer = form =>
            {
                // |= keeps barWindowSeen true once any tag bar window has been offered to the
                // callback.
                barWindowSeen |= form is TagBarConfigForm;
                ListBoxControl list = AddinHost.Find<ListBoxControl>(form);
                // The first window that has a list box gets Beta selected and moved up once;
                // movedUp records whether the Up press succeeded. Every later window is closed
                // with its OK button, named Ok in the list window and OK elsewhere. The callback
                // presses the buttons itself and returns null.
                if (list != null && !movedUp)
                {
                    list.SelectedIndex = list.Items.Cast<BarTag>().ToList().FindIndex(t => t.Item.Name == "Beta");
                    movedUp = AddinHost.Press(form, "simpleButtonUp");
                }
                else
                {
                    AddinHost.Press(form, list != null ? "Ok" : "OK");
                }
                return null;
            };
            try
            {
                ConfigForm2 form = OpenOptions(host, "Tags");
                TreeList tree = TagTree(host, form);
                foreach (string name in new[] { "Alpha", "Beta" })
                {
                    host.Ui(() => tree.FocusedNode = Node(tree, i => i.Name == name));
                    // Alpha is ticked before Beta, so Beta comes after Alpha on the bar until the
                    // Up press moves it in front.
                    host.Ui(() => AddinHost.Find<CheckEdit>(form, c => c.Name == "checkEditShowOnTagBar").Checked = true);
                }
                host.Ui(() => AddinHost.Press(form, "simpleButtonConfigureTagBar"));
                // Waits both for the tag bar window to have been seen and for it to be gone, so OK
                // in Options is not pressed while it is still open.
                Assert.True(host.WaitFor(() => barWindowSeen && host.Windows<TagBarConfigForm>().Length == 0));
                PressOk(host, form);
                // Only Alpha and Beta are compared, because other tags may already be on the bar.
                // A single Up on Beta turns Alpha, Beta into Beta, Alpha.
                Assert.Equal(new[] { "Beta", "Alpha" }, host.Ui(() => host.Addin.Configuration.ToolBarTags.Datasource.Select(t => t.Item.Name).Where(n => n == "Alpha" || n == "Beta").ToArray()));
            }
            finally
            {
                host.Answer = answer;
                CloseOptions(host);
                host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Remove(new List<Tag> { new Tag("Alpha"), new Tag("Beta") }));
            }
        }

        /// <summary>In Outlook 2007, where the tag bar is a command bar: with a tag on it, another one put on it in Options is kept on OK.</summary>
        [Fact]
        public void TagPutOnTheCommandBarTagBarInOptionsIsKeptOnOk()
        {
            // The scenario runs against its own Outlook host, started with the given version
            // string instead of the shared one.
            AddinHost.InOutlookOfItsOwn("12.0.0.0", PutATagOnTheCommandBarTagBar);
        }

        private static void PutATagOnTheCommandBarTagBar(AddinHost host)
        {
            try
            {
                host.Ui(() =>
                {
                    host.Addin.MasterConfiguration.UserConfiguration.Tags.Add(new List<Tag> { new Tag("B2-One"), new Tag("B2-Two") }, true);
                    // B2-One is put on the bar before Options opens; OnConfigurationChanged then
                    // lets the add-in act on the change.
                    host.Addin.MasterConfiguration.UserConfiguration.ToolBarTags.AddTag(new Tag("B2-One"));
                    host.Addin.MasterConfiguration.OnConfigurationChanged();
                    // Configure... in the Dorsaren menu of the explorer window's command bar.
                    Func<IEnumerable<ToolStripItem>, IEnumerable<ToolStripItem>> all = null;
                    // Recursively flattens the tool strip items through their drop-down items.
                    // Items that have no drop-down contribute an empty array, so the walk ends at
                    // them.
                    all = items => items.SelectMany(item => new[] { item }.Concat(all((item as ToolStripDropDownItem)?.DropDownItems.Cast<ToolStripItem>() ?? new ToolStripItem[0])));
                    // The first item found anywhere in the command bar menus whose text is the
                    // Configure entry is clicked with PerformClick.
                    all(host.Windows<ExplorerWindow>().Single().AddinArea.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()))
                        .First(item => item.Text == UiSteps.Text("DorsarenToolbar_Config")).PerformClick();
                });
                Assert.True(host.WaitFor(() => host.Addin.ConfigForm != null && host.Addin.ConfigForm.Visible));
                ConfigForm2 form = host.Ui(() => host.Addin.ConfigForm);
                TreeList tree = TagTree(host, form);
                host.Ui(() => tree.FocusedNode = Node(tree, i => i.Name == "B2-Two"));
                host.Ui(() => AddinHost.Find<CheckEdit>(form, c => c.Name == "checkEditShowOnTagBar").Checked = true);
                PressOk(host, form);
                // Both B2 tags must be on the bar, with B2-One kept in front of the newly added
                // B2-Two.
                Assert.Equal(new[] { "B2-One", "B2-Two" }, host.Ui(() => host.Addin.Configuration.ToolBarTags.Datasource.Select(t => t.Item.Name).Where(n => n.StartsWith("B2-")).ToArray()));
            }
            finally
            {
                CloseOptions(host);
                // Only the tags are removed here, so no categories are put back.
                host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Remove(new List<Tag> { new Tag("B2-One"), new Tag("B2-Two") }));
            }
        }

        /// <summary>
        /// Runs what follows the add-in's next sync: the configuration asks for one, and Outlook's window is activated
        /// again (as when the user comes back to it).
        /// </summary>
        internal static void SyncOnActivation(AddinHost host)
        {
            host.Ui(() =>
            {
                // Marking a sync as needed and then deactivating and reactivating the active
                // explorer is what leads the add-in to run its next sync.
                host.Addin.MasterConfiguration.SyncRequired = true;
                host.Outlook.Deactivate(host.Outlook.ActiveExplorer());
                host.Outlook.Activate(host.Outlook.ActiveExplorer());
            });
        }

        /// <summary>Removes tags a test made, and puts back the Outlook categories that removing them takes away.</summary>
        internal static void RemoveTags(AddinHost host, params string[] names)
        {
            host.Ui(() =>
            {
                // Takes a snapshot of the categories, with their colours, before the tags are
                // removed, because removing a tag can delete its category.
                Category[] categories = host.Outlook.Session.Categories.Cast<Category>().ToArray();
                host.Addin.MasterConfiguration.UserConfiguration.Tags.Remove(names.Select(n => new Tag(n)).ToList());
                // Each category that has gone since the snapshot is added again with its earlier
                // name and colour.
                foreach (Category category in categories.Where(c => host.Outlook.Session.Categories.Item(c.Name) == null))
                    host.Outlook.Session.Categories.Add(category.Name, category.Color);
            });
        }

        /// <summary>Removes the auto-assignment rules a test made (by the value they look for).</summary>
        internal static void RemoveRules(AddinHost host, string value)
        {
            host.Ui(() =>
            {
                System.ComponentModel.BindingList<TagAutoAssignment> rules = host.Addin.Configuration.TagAutoAssignments.Datasource;
                // ToList copies the matching rules first, because removing from the BindingList
                // while the Where query still enumerates it would throw.
                foreach (TagAutoAssignment rule in rules.Where(r => r.FieldValue == value).ToList())
                    rules.Remove(rule);
            });
        }

        /// <summary>Opens the editor of a rule grid's cell (by its column caption), as a click on the cell does.</summary>
        internal static Control EditCell(AddinHost host, GridControl grid, int row, string column)
        {
            host.Ui(() =>
            {
                // The column is found by its header text, and the cell by that column's index in
                // the given row.
                DataGridViewColumn gridColumn = grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == column);
                grid.CurrentCell = grid.Rows[row].Cells[gridColumn.Index];
                grid.BeginEdit(true);
            });
            // BeginEdit only asks for an editor, so the test waits until the grid view reports an
            // active editor and then returns it.
            Assert.True(host.WaitFor(() => ((GridView)grid.MainView).ActiveEditor != null));
            return host.Ui(() => ((GridView)grid.MainView).ActiveEditor);
        }

        /// <summary>Types a rule's value (Enter) and its tags (leaving the tag editor).</summary>
        internal static void FillRule(AddinHost host, GridControl grid, int row, string fieldValue, string tagsText)
        {
            Control value = EditCell(host, grid, row, "Value");
            host.Ui(() =>
            {
                value.Text = fieldValue;
                // Return commits the value, which ends this cell's edit so the tags cell can be
                // opened next.
                AddinHost.Key(value, Keys.Return);
            });
            // The tag selector is looked up inside the editor control returned for the "Assign
            // Tags" cell.
            TagTextBoxSelector tags = AddinHost.Find<TagTextBoxSelector>(EditCell(host, grid, row, "Assign Tags"));
            host.Ui(() =>
            {
                tags.Text = tagsText;
                // Raising OnLostFocus stands for leaving the tag editor, which is when the typed
                // tags are taken.
                AddinHost.Raise(tags, "OnLostFocus", EventArgs.Empty);
            });
        }

        /// <summary>Chooses the item of a rule cell's drop-down shown with this caption (a resource's text), and posts it.</summary>
        internal static void ChooseInCell(AddinHost host, GridControl grid, int row, string column, string caption)
        {
            ComboBoxEdit combo = (ComboBoxEdit)EditCell(host, grid, row, column);
            host.Ui(() =>
            {
                // Items are matched by comparing their ToString to the text UiSteps.Text gives for
                // the caption, so a caption with no matching item makes First throw.
                combo.SelectedItem = combo.Properties.Items.First(i => i.ToString() == UiSteps.Text(caption));
                AddinHost.Key(combo, Keys.Return);
            });
        }

        /// <summary>Opens the auto-assigned tags window from the ribbon (with a new rule focused).</summary>
        internal static TagAutoAssignmentConfigForm OpenAutoAssign(AddinHost host)
        {
            host.Press(UiSteps.Text("DorsarenToolbar_AutoAssignTags"));
            Assert.True(host.WaitFor(() => host.Windows<TagAutoAssignmentConfigForm>().Any(f => f.Visible)));
            // Returns the first such window even though the wait only required that some window be
            // visible.
            return host.Windows<TagAutoAssignmentConfigForm>()[0];
        }

        /// <summary>Closes the auto-assigned tags windows left open.</summary>
        internal static void CloseAutoAssign(AddinHost host)
        {
            host.Ui(() =>
            {
                foreach (TagAutoAssignmentConfigForm form in host.Windows<TagAutoAssignmentConfigForm>())
                    form.Close();
            });
        }

        /// <summary>A rule made in the auto-assigned tags window (from the ribbon) is the add-in's after OK.</summary>
        [Fact]
        public void RuleMadeInTheAutoAssignWindowIsKept()
        {
            Func<Form, DialogResult?> answer = host.Answer;
            // Every prompt raised during the test is answered by pressing its Yes button.
            host.Answer = form => { AddinHost.Press(form, "Yes"); return null; };
            try
            {
                TagAutoAssignmentConfigForm form = OpenAutoAssign(host);
                GridControl grid = host.Ui(() => AddinHost.Find<GridControl>(form));
                int row = host.Ui(() => ((GridView)grid.MainView).FocusedRowHandle);

                FillRule(host, grid, row, "erin@example.com", "Client");
                host.Ui(() => AddinHost.Press(form, "simpleButtonOK"));
                Assert.True(host.WaitFor(() => host.Windows<TagAutoAssignmentConfigForm>().Length == 0));

                TagAutoAssignment rule = host.Ui(() => host.Addin.Configuration.TagAutoAssignments.Datasource.Single(r => r.FieldValue == "erin@example.com"));
                // FieldName From and Comparison Is are never chosen by the test, so they are the
                // values a new rule has without any choice.
                Assert.Equal(OutlookItemFieldName.From, rule.FieldName);
                Assert.Equal(ComparisonType.Is, rule.Comparison);
                // The rule's tags must be exactly one tag, Client, as typed.
                Assert.Equal(new[] { new Tag("Client") }, rule.AssignTags);
            }
            finally
            {
                host.Answer = answer;
                CloseAutoAssign(host);
                RemoveRules(host, "erin@example.com");
                RemoveTags(host, "Client");
            }
        }

        /// <summary>The field name and comparison chosen for a new rule on the Options page are the rule's after OK.</summary>
        [Fact]
        public void RuleFieldAndComparisonChosenInOptionsAreKept()
        {
            Func<Form, DialogResult?> answer = host.Answer;
            host.Answer = form => { AddinHost.Press(form, "Yes"); return null; };
            try
            {
                ConfigForm2 form = OpenOptions(host, "Auto Assigned Tags");
                GridControl grid = host.Ui(() => AddinHost.Find<GridControl>(form));
                // Rows are counted before the Add press, and the test waits for the count to grow,
                // so that the focused row is the new one.
                int rows = host.Ui(() => grid.Rows.Count);
                host.Ui(() => AddinHost.Press(form, "button_Add"));
                Assert.True(host.WaitFor(() => grid.Rows.Count > rows));
                int row = host.Ui(() => ((GridView)grid.MainView).FocusedRowHandle);
                // Both drop-downs are set before the value and tags, and OK follows only after all
                // four cells are filled.
                ChooseInCell(host, grid, row, "Field Name", "OutlookItemFieldName_Subject_Caption");
                ChooseInCell(host, grid, row, "Comparison", "ComparisonType_Has_Caption");
                FillRule(host, grid, row, "Seed", "Garden");
                PressOk(host, form);

                TagAutoAssignment rule = host.Ui(() => host.Addin.Configuration.TagAutoAssignments.Datasource.Single(r => r.FieldValue == "Seed"));
                Assert.Equal(OutlookItemFieldName.Subject, rule.FieldName);
                Assert.Equal(ComparisonType.Has, rule.Comparison);
            }
            finally
            {
                host.Answer = answer;
                CloseOptions(host);
                RemoveRules(host, "Seed");
                RemoveTags(host, "Garden");
            }
        }

        /// <summary>The auto-assigned tags window opened from a mail's context menu opens the new rule with that mail's sender, and a field chosen takes its value from the mail.</summary>
        [Fact]
        public void RuleMadeFromAMailTakesItsValueFromTheMail()
        {
            MAPIFolder inbox = host.Folder(OlDefaultFolders.olFolderInbox);
            MailItem mail = host.Deliver(inbox, "B5 seed packets", "Hana", "hana@example.com");
            host.Select(inbox, mail);
            try
            {
                host.Ui(() => host.Addin.Components<AddinExpress.MSO.ADXCommandBarButton>().Single(b => b.Caption == UiSteps.Text("DorsarenToolbar_AutoAssignTags")).Press());
                Assert.True(host.WaitFor(() => host.Windows<TagAutoAssignmentConfigForm>().Any(f => f.Visible)));
                GridControl grid = host.Ui(() => AddinHost.Find<GridControl>(host.Windows<TagAutoAssignmentConfigForm>()[0]));
                int row = host.Ui(() => ((GridView)grid.MainView).FocusedRowHandle);
                // A function rather than a value, so that each call reads the row's current
                // FieldValue after a change.
                Func<string> value = () => host.Ui(() => ((TagAutoAssignment)((GridView)grid.MainView).GetRow(row)).FieldValue);
                // Opened from the selected mail, the new rule already holds the mail's sender
                // address.
                Assert.Equal("hana@example.com", value());
                ChooseInCell(host, grid, row, "Field Name", "OutlookItemFieldName_Subject_Caption");
                // Choosing Subject as the field replaces the value with the mail's subject.
                Assert.Equal("B5 seed packets", value());
            }
            finally
            {
                CloseAutoAssign(host);
                host.Ui(() => mail.Delete());
            }
        }

        /// <summary>A rule left without tags in the auto-assigned tags window is not kept on OK.</summary>
        [Fact]
        public void RuleWithoutTagsIsNotKeptOnOk()
        {
            try
            {
                TagAutoAssignmentConfigForm form = OpenAutoAssign(host);
                host.Ui(() => AddinHost.Press(form, "simpleButtonOK"));
                Assert.True(host.WaitFor(() => host.Windows<TagAutoAssignmentConfigForm>().Length == 0));
                // OK is pressed on the new rule with no tags filled in, so no rule without tags
                // may remain.
                Assert.DoesNotContain(host.Ui(() => host.Addin.Configuration.TagAutoAssignments.Datasource.ToList()), r => r.AssignTags.Count == 0);
            }
            finally
            {
                CloseAutoAssign(host);
                // Removes any rule left behind whose value is empty, as the untouched new rule's
                // would be.
                RemoveRules(host, "");
            }
        }

        /// <summary>"Run now" on a rule in the Options window tags the matching mail of the current folder and reports how many.</summary>
        [Fact]
        public void RuleRunNowTagsTheMatchingMailOfTheFolder()
        {
            // The Projects folder under the Inbox is found by name; First fails the test if it is
            // missing.
            MAPIFolder projects = host.Ui(() => host.Folder(OlDefaultFolders.olFolderInbox).Folders.Cast<MAPIFolder>().First(f => f.Name == "Projects"));
            MailItem[] mails = { host.Deliver(projects, "B6 first", "Frank", "frank@example.com"), host.Deliver(projects, "B6 second", "Frank", "frank@example.com") };
            host.Select(projects);
            host.Ui(() => host.Addin.Configuration.TagAutoAssignments.Datasource.Add(
                new TagAutoAssignment(OutlookItemFieldName.From, ComparisonType.Is, "frank@example.com", new List<Tag> { new Tag("Archive") })));
            string report = null;
            Func<Form, DialogResult?> answer = host.Answer;
            host.Answer = form =>
            {
                // The run-now window is closed with Ok. Any other window first gets a Yes press,
                // and only when that fails and an OK press succeeds is its labelMessage text kept
                // as the report.
                if (form is TagAutoAssignmentRunNowForm)
                    AddinHost.Press(form, "Ok");
                else if (!AddinHost.Press(form, "Yes") && AddinHost.Press(form, "OK"))
                    report = AddinHost.Find<LabelControl>(form, l => l.Name == "labelMessage").Text;
                return null;
            };
            try
            {
                ConfigForm2 form = OpenOptions(host, "Auto Assigned Tags");
                GridControl grid = host.Ui(() => AddinHost.Find<GridControl>(form));
                host.Ui(() =>
                {
                    int column = grid.Columns["colRunNow"].Index;
                    grid.CurrentCell = grid.Rows[0].Cells[column];
                    // Puts the first row's Run now cell current and raises the grid's cell click
                    // on it, as a mouse click on that cell would.
                    AddinHost.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(column, 0));
                });

                // Two, because both delivered mails match the rule.
                Assert.Contains("2 items were tagged.", report);
                // Each mail's Categories must be exactly Archive, with no other category beside
                // it.
                Assert.All(mails, m => Assert.Equal("Archive", host.Ui(() => m.Categories)));
            }
            finally
            {
                host.Answer = answer;
                CloseOptions(host);
                RemoveRules(host, "frank@example.com");
                host.Ui(() => Array.ForEach(mails, m => m.Delete()));
            }
        }

        /// <summary>
        /// On the Tools page, adding brackets to the tag names on the mail needs Windows Search, which is absent
        /// here: the add-in says so and leaves the mail as it was; importing the Outlook categories (no Windows Search
        /// needed) makes them tags, kept on OK.
        /// </summary>
        [Fact]
        public void ToolsPageImportsCategoriesAndSaysBracketsNeedWindowsSearch()
        {
            MailItem mail = host.Deliver(host.Folder(OlDefaultFolders.olFolderInbox), "B7 tagged", "Gail", "gail@example.com");
            // The mail carries the Finance category, so any bracket change made to it would show
            // in its Categories.
            host.Ui(() => { mail.Categories = "Finance"; mail.Save(); });
            try
            {
                ConfigForm2 form = OpenOptions(host, "Tools & Support");
                SimpleButton addBrackets = host.Ui(() => AddinHost.Find<SimpleButton>(form, b => b.Name == "simpleButtonAddBrackets"));
                using (Answers answers = new Answers(host, "buttonNo"))
                {
                    host.Ui(() => AddinHost.Click(addBrackets));
                    // Exactly one message must have been shown while the block ran, and its text
                    // must be the one saying Windows Search is required.
                    Assert.Equal(new[] { UiSteps.Text("EM_SearchWDSRequired") }, answers.Messages);
                }
                // The mail's categories are unchanged after the declined bracket tool.
                Assert.Equal("Finance", host.Ui(() => mail.Categories));

                host.Ui(() => AddinHost.Press(form, "simpleButtonImportCategories"));
                // The import runs after the press, so the test waits for the status label to show
                // the finished message.
                Assert.True(host.WaitFor(() => AddinHost.Find<LabelControl>(form, l => l.Name == "labelControlImportStatus").Text == "Outlook categories imported."));
                PressOk(host, form);
                // Finance, Planning and Projects must all be tags after OK.
                Assert.True(host.Ui(() => new[] { "Finance", "Planning", "Projects" }.All(n => host.Addin.MasterConfiguration.UserConfiguration.Tags.Contains(new Tag(n)))));
            }
            finally
            {
                CloseOptions(host);
                RemoveTags(host, "Finance", "Planning", "Projects");
                host.Ui(() => mail.Delete());
            }
        }

        /// <summary>After a sync with the server, the Outlook category of a tag takes the tag's colour.</summary>
        [Fact]
        public void CategoryTakesItsTagsColourAfterASync()
        {
            host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Add(new Tag("Scarlet")));
            try
            {
                host.Ui(() => host.Addin.Configuration.AllTagsSettings["Scarlet"].TagColor = TagColor.Red);
                Func<int> colour = () => (int)host.Outlook.Session.Categories.Item("Scarlet").Color;
                // The category must not start out red; otherwise the wait after sign-in would
                // prove nothing about the sync.
                Assert.NotEqual((int)TagColor.Red, host.Ui(colour));
                using (ServerProcess server = new ServerProcess())
                {
                    host.SignIn(server);
                    try
                    {
                        // Only a sync started by signing in to the server can turn the category
                        // red, so the test waits for that.
                        Assert.True(host.WaitFor(() => colour() == (int)TagColor.Red));
                    }
                    finally
                    {
                        // Sign-out happens in an inner finally, before the using block disposes
                        // the server process.
                        host.SignOut();
                    }
                }
            }
            finally
            {
                RemoveTags(host, "Scarlet");
            }
        }

        /// <summary>Once the installer asks for it, the next sync makes the Outlook categories tags, and marks the import done.</summary>
        [Fact]
        public void CategoriesBecomeTagsAfterTheInstallerAsks()
        {
            string folder = ApplicationConfiguration.GetInstance().UserDataLocation;
            // An empty request file in the user data folder is all the add-in is asked to act on.
            File.WriteAllText(Path.Combine(folder, "CategoriesImportRequest"), "");
            try
            {
                // The import request is acted on during the next sync, which this step sets off.
                SyncOnActivation(host);

                Assert.True(host.WaitFor(() => new[] { "Finance", "Planning", "Projects" }.All(n => host.Addin.MasterConfiguration.UserConfiguration.Tags.Contains(new Tag(n)))));
                // After the import, the request file must be gone and a CategoriesImported file
                // present, so the import is not run again.
                Assert.False(File.Exists(Path.Combine(folder, "CategoriesImportRequest")));
                Assert.True(File.Exists(Path.Combine(folder, "CategoriesImported")));
            }
            finally
            {
                // File.Delete does not throw when the file is already absent, so both marker files
                // can be deleted however far the test got.
                File.Delete(Path.Combine(folder, "CategoriesImportRequest"));
                File.Delete(Path.Combine(folder, "CategoriesImported"));
                RemoveTags(host, "Finance", "Planning", "Projects");
            }
        }
    }
}
