// Stand-in for Outlook's "Select Folder" dialog (NameSpace.PickFolder).
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    internal static class FolderPicker
    {
        /// <summary>
        /// Lets the user choose a folder of the mailbox; null when cancelled.
        /// </summary>
        internal static MAPIFolder Pick(Mailbox mailbox)
        {
            using (Form dialog = new Form { Text = "Select Folder", Width = 320, Height = 420, StartPosition = FormStartPosition.CenterParent })
            {
                TreeView tree = new TreeView { Dock = DockStyle.Fill };
                // Kept as chosen: Mono's tree forgets its selection when the dialog closes.
                MAPIFolder chosen = null;
                tree.AfterSelect += (s, e) => chosen = (MAPIFolder)e.Node.Tag;
                foreach (MailStore store in mailbox.Stores)
                    ExplorerWindow.AddFolderNode(tree.Nodes, store.Root);
                tree.ExpandAll();
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                dialog.Controls.Add(tree);
                dialog.Controls.Add(buttons);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                return dialog.ShowDialog() == DialogResult.OK ? chosen : null;
            }
        }
    }
}
