// Stand-in for Outlook's inspector window: one item's fields, editable while the item is being composed, with Send
// (ItemSend, then the send), Save, Reply, Reply All and Forward, and room at the bottom for add-in panes.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Shows one item in a form whose To, CC, Subject and body boxes are editable only while the
    /// item is unsent and has no received time. Categories is always editable and follows the
    /// item's changes until the user types into it. Store copies the boxes into the item before
    /// Save or Send. Add-in panes are docked in a bottom panel clamped between 60 and 200 pixels
    /// high, and closing the form closes the inspector.
    /// </summary>
    internal class InspectorWindow : Form, IPaneHost
    {
        readonly Inspector inspector;
        readonly OutlookItem item;
        readonly TextBox to, cc, subject, categories, body;
        readonly Panel paneArea = new Panel { Dock = DockStyle.Bottom, Height = 0, MinimumSize = new Size(1, 1) };
        bool closing;

        internal InspectorWindow(Inspector inspector)
        {
            this.inspector = inspector;
            item = (OutlookItem)inspector.CurrentItem;
            bool composing = !item.Sent && item.ReceivedTime == DateTime.MinValue;
            Text = inspector.Caption;
            Size = new Size(760, 560);
            KeyPreview = true;

            TableLayoutPanel fields = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            Field(fields, "From", item.SenderName + (item.SenderEmailAddress.Length > 0 ? " <" + item.SenderEmailAddress + ">" : ""), false);
            to = Field(fields, "To", item.To, composing);
            cc = Field(fields, "CC", item.CC, composing);
            subject = Field(fields, "Subject", item.Subject, composing);
            categories = Field(fields, "Categories", item.Categories, true);
            body = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, ReadOnly = !composing, Text = item.Body.Replace("\r\n", "\n").Replace("\n", "\r\n") };

            ToolStrip bar = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            if (composing)
                bar.Items.Add("Send", null, (s, e) => Send());
            bar.Items.Add("Save", null, (s, e) => { Store(); item.Save(); });
            if (!composing)
            {
                bar.Items.Add("Reply", null, (s, e) => ((OutlookItem)item.Reply()).Display());
                bar.Items.Add("Reply All", null, (s, e) => ((OutlookItem)item.ReplyAll()).Display());
                bar.Items.Add("Forward", null, (s, e) => ((OutlookItem)item.Forward()).Display());
            }
            Controls.Add(body);
            Controls.Add(paneArea);
            Controls.Add(fields);
            Controls.Add(bar);
            Activated += (s, e) => item.Application.Activate(inspector);
            Deactivate += (s, e) => item.Application.Deactivate(inspector);
            // The box follows the item's categories (as the add-in sets them) until the user types into it.
            Action<string> follow = name =>
            {
                if (name == "Categories" && !categories.Modified)
                    categories.Text = item.Categories;
            };
            item.PropertyChange += follow;
            FormClosed += (s, e) => { closing = true; item.PropertyChange -= follow; inspector.Close(1); };
        }

        static TextBox Field(TableLayoutPanel fields, string label, string value, bool editable)
        {
            TextBox box = new TextBox { Dock = DockStyle.Fill, Text = value, ReadOnly = !editable };
            fields.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            fields.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Puts what the user typed into the item.
        /// </summary>
        void Store()
        {
            if (!to.ReadOnly)
            {
                item.To = to.Text;
                item.CC = cc.Text;
                item.Subject = subject.Text;
                item.Body = body.Text;
            }
            if (categories.Modified)
            {
                categories.Modified = false;
                item.Categories = categories.Text;
            }
        }

        void Send()
        {
            Store();
            item.Application.SendItem(item);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            ExplorerWindow.OnShortcutKey(e);
            base.OnKeyDown(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            closing = true;
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Closes the window when the inspector is closed from code.
        /// </summary>
        internal void CloseWindow()
        {
            if (!closing && !IsDisposed)
                Close();
        }

        void IPaneHost.ShowPane(Form pane, PaneRegion region)
        {
            if (pane.Parent != paneArea)
            {
                pane.TopLevel = false;
                pane.FormBorderStyle = FormBorderStyle.None;
                pane.Dock = DockStyle.Fill;
                paneArea.Height = Math.Min(Math.Max(pane.Height, 60), 200);
                paneArea.Controls.Add(pane);
            }
            pane.Show();
        }

        void IPaneHost.HidePane(Form pane)
        {
            pane.Hide();
            paneArea.Controls.Remove(pane);
            paneArea.Height = 0;
        }
    }
}
