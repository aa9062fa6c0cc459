// Stand-in for DevExpress.XtraGrid.Repository (imported by the add-in, nothing of it named): here
// the editor that a grid or tree list lays over a cell to edit it, made from the cell's repository item.
using System;
using System.ComponentModel;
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
            bool hadFocus = Editor.ContainsFocus;
            host.Controls.Remove(Editor);
            Editor.Dispose();
            if (hadFocus && !host.IsDisposed)
            {
                host.Focus();
            }
            closed();
        }

        /// <summary>Stores an edited value in a record's field, converted to the field's type; a value that does not convert is dropped.</summary>
        internal static void Store(PropertyDescriptor field, object record, object value)
        {
            if (field == null || record == null || field.IsReadOnly || Equals(field.GetValue(record), value))
            {
                return;
            }
            try
            {
                if (value == null || field.PropertyType.IsInstanceOfType(value))
                {
                    field.SetValue(record, value);
                }
                else if (field.Converter != null && field.Converter.CanConvertFrom(value.GetType()))
                {
                    field.SetValue(record, field.Converter.ConvertFrom(value));
                }
                else if (TypeDescriptor.GetConverter(value).CanConvertTo(field.PropertyType))
                {
                    field.SetValue(record, TypeDescriptor.GetConverter(value).ConvertTo(value, field.PropertyType));
                }
                else
                {
                    field.SetValue(record, Convert.ChangeType(value, field.PropertyType));
                }
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is NotSupportedException || e is OverflowException)
            {
                // The editor's value has no form the field takes; the field keeps its value.
            }
        }
    }
}
