using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Dorsaren.Domain;
using Dorsaren.Forms;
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
            host.Ui(() => AddinHost.Find<DevExpress.XtraEditors.CheckEdit>(form, c => c.Name == "checkEditPrivate").Checked = true);
            PressOk(host, form);
            try
            {
                Assert.True(host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Contains(new Tag("Expedition"))));
                Assert.True(host.Ui(() => host.Addin.Configuration.AllTagsSettings["Expedition"].IsPrivate));
                Assert.Contains("Expedition", host.Ui(() => host.Outlook.Session.Categories.Cast<Category>().Select(c => c.Name).ToArray()));
            }
            finally
            {
                host.Ui(() => host.Addin.MasterConfiguration.UserConfiguration.Tags.Remove(new Tag("Expedition")));
            }
        }
    }
}
