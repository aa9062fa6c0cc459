using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Dorsaren.Domain;
using Dorsaren.Forms;
using Dorsaren.Forms.Config.Tags;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Jobs
{
    /// <summary>B1–B7: the tag configuration of the Options window and the tools around it.</summary>
    [Collection("Addin")]
    public class TagConfigTests
    {
        private readonly AddinHost host;

        public TagConfigTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>Presses a ribbon button of the add-in, as the host's window does.</summary>
        internal static void PressRibbon(AddinHost host, string id)
        {
            host.Ui(() => host.Addin.Components<ADXRibbonButton>().First(b => b.Id == id).Press());
        }

        /// <summary>Opens the Options window from its ribbon button and shows one of its pages.</summary>
        internal static ConfigForm2 OpenOptions(AddinHost host, string page)
        {
            PressRibbon(host, "adxRibbonButton_E6EB8189-C1CA-4532-A4CF-C87B170BA064");
            Assert.True(host.WaitFor(() => host.Addin.ConfigForm != null && host.Addin.ConfigForm.Visible));
            ConfigForm2 form = host.Ui(() => host.Addin.ConfigForm);
            host.Ui(() => AddinHost.Click(AddinHost.Find<Control>(form, c => c.Text == page && c.Parent.Parent.Name == "panelControlNav")));
            return form;
        }

        /// <summary>Presses the Options window's OK and waits for it to close.</summary>
        internal static void PressOk(AddinHost host, ConfigForm2 form)
        {
            host.Ui(() => AddinHost.Press(form, "simpleButtonOK"));
            Assert.True(host.WaitFor(() => host.Addin.ConfigForm == null));
        }

        /// <summary>Closes the Options window with Cancel where a failed test left it open.</summary>
        internal static void CloseOptions(AddinHost host)
        {
            host.Ui(() => host.Addin.ConfigForm != null && AddinHost.Press(host.Addin.ConfigForm, "simpleButtonCancel"));
            host.WaitFor(() => host.Addin.ConfigForm == null);
        }

        private TreeList TagTree(ConfigForm2 form)
        {
            return host.Ui(() => AddinHost.Find<TreeList>(AddinHost.Find<TagBundler>(form)));
        }

        private static TreeListNode Node(TreeList tree, Func<TagBundleListItem, bool> match)
        {
            return Nodes(tree.Nodes).First(n => match((TagBundleListItem)tree.GetDataRecordByNode(n)));
        }

        private static IEnumerable<TreeListNode> Nodes(TreeListNodes nodes)
        {
            return nodes.SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        /// <summary>B1: a child tag added under the personal tags and made private in the Options window is the add-in's after OK.</summary>
        [Fact]
        public void TagAddedInOptionsIsKeptOnOk()
        {
            try
            {
                ConfigForm2 form = OpenOptions(host, "Tags");
                TreeList tree = TagTree(form);
                host.Ui(() => tree.FocusedNode = Node(tree, i => i.IsBundleRoot && i.BundleRoot.IsPersonalRoot));
                host.Ui(() => AddinHost.Press(form, "dorsarenSimpleButtonAddChildTag"));
                Assert.True(host.WaitFor(() => tree.ActiveEditor != null));
                host.Ui(() =>
                {
                    tree.ActiveEditor.Text = "Expedition";
                    AddinHost.Key(tree.ActiveEditor, Keys.Return);
                });
                host.Ui(() => tree.FocusedNode = Node(tree, i => i.Name == "Expedition"));
                host.Ui(() => AddinHost.Find<CheckEdit>(form, c => c.Name == "checkEditPrivate").Checked = true);
                PressOk(host, form);

                Assert.True(host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Contains(new Tag("Expedition"))));
                Assert.True(host.Ui(() => host.Addin.Configuration.AllTagsSettings["Expedition"].IsPrivate));
                Assert.Contains("Expedition", host.Ui(() => host.Outlook.Session.Categories.Cast<Category>().Select(c => c.Name).ToArray()));
            }
            finally
            {
                CloseOptions(host);
                host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Remove(new Tag("Expedition")));
            }
        }

        /// <summary>B2: tags put on the tag bar in the Options window, reordered in its Tag Bar window, are the bar's tags in that order after OK.</summary>
        [Fact]
        public void TagBarTagsChosenAndOrderedInOptions()
        {
            host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Add(new List<Tag> { new Tag("Alpha"), new Tag("Beta") }, true));
            Func<Form, DialogResult?> answer = host.Answer;
            bool barWindowSeen = false;
            host.Answer = form =>
            {
                barWindowSeen |= form is TagBarConfigForm;
                ListBoxControl list = AddinHost.Find<ListBoxControl>(form);
                if (list != null && list.Items.Count == 2 && list.SelectedIndex == 0)
                {
                    list.SelectedIndex = 1;
                    AddinHost.Press(form, "simpleButtonUp");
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
                TreeList tree = TagTree(form);
                foreach (string name in new[] { "Alpha", "Beta" })
                {
                    host.Ui(() => tree.FocusedNode = Node(tree, i => i.Name == name));
                    host.Ui(() => AddinHost.Find<CheckEdit>(form, c => c.Name == "checkEditShowOnTagBar").Checked = true);
                }
                host.Ui(() => AddinHost.Press(form, "simpleButtonConfigureTagBar"));
                Assert.True(host.WaitFor(() => barWindowSeen && host.Windows<TagBarConfigForm>().Length == 0));
                PressOk(host, form);
                Assert.Equal(new[] { "Beta", "Alpha" }, host.Ui(() => host.Addin.Configuration.ToolBarTags.Datasource.Select(t => t.Item.Name).ToArray()));
            }
            finally
            {
                host.Answer = answer;
                CloseOptions(host);
                host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Remove(new List<Tag> { new Tag("Alpha"), new Tag("Beta") }));
            }
        }
    }
}
