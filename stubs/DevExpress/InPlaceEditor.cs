// Stand-in for DevExpress.XtraGrid.Repository (imported by the add-in, nothing of it named): here
// the editor that a grid or tree list lays over a cell to edit it, made from the cell's repository item.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid.Repository
{
    /// <summary>
    /// An editor over a cell: Enter or leaving it posts its value (through the item's
    /// ParseEditValue), Escape drops it; either way it is removed and closed runs.
    /// </summary>
    internal sealed class InPlaceEditor
    {
        private readonly Control host;
        private readonly Action<object> post;
        private readonly Action closed;
        private bool closing;

        internal InPlaceEditor(Control host, RepositoryItem item, Rectangle bounds, object value, Action<object> post, Action closed)
        {
            this.host = host;
            this.post = post;
            this.closed = closed;
            Editor = item.CreateEditor();
            Editor.EditValue = value;
            Editor.Bounds = bounds;
            Editor.KeyDown += (s, e) =>
            {
                if (!e.Handled && (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape))
                {
                    e.Handled = true;
                    Close(e.KeyCode == Keys.Return);
                }
            };
            Editor.Leave += (s, e) => Close(true);
            host.Controls.Add(Editor);
            Editor.BringToFront();
            Editor.Focus();
        }

        internal EditorControl Editor { get; private set; }

        internal void Close(bool postValue)
        {
            if (closing)
            {
                return;
            }
            closing = true;
            if (postValue)
            {
                var textItem = Editor.Properties as RepositoryItemTextEdit;
                post(textItem != null ? textItem.Parse(Editor, Editor.EditValue) : Editor.EditValue);
            }
            host.Controls.Remove(Editor);
            Editor.Dispose();
            closed();
        }
    }
}
