/*
 * Shows every TagColor value as an owner-drawn list row with its icon and name, and raises
 * ColorSelected when a row is clicked. The selection is set before the event fires, so handlers
 * read the choice through SelectedColor, and then the popup closes. Losing activation or pressing
 * Escape closes it without raising the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorsaren.Domain;

namespace Dorsaren.Forms.ColorCombobox
{
    /// <summary>
    /// Drop-down of the colour combo box: every tag colour with its icon. A click picks the
    /// colour and closes the list; Escape or clicking elsewhere closes it without a choice.
    /// </summary>
    public partial class ColorComboboxPopup : Form
    {
        public event EventHandler ColorSelected;

        public ColorComboboxPopup()
        {
            InitializeComponent();
            foreach (TagColor color in Enum.GetValues(typeof(TagColor)))
            {
                listBoxColors.Items.Add(color);
            }
            // The window fits the rows plus 4 pixels, capped at 320: 12 colours give 12*18+4 =
            // 220, while 18 or more reach the cap.
            Height = Math.Min(listBoxColors.ItemHeight * listBoxColors.Items.Count + 4, 320);
        }

        public TagColor SelectedColor
        {
            get { return (TagColor)listBoxColors.SelectedItem; }
            set { listBoxColors.SelectedItem = value; }
        }

        private void listBoxColors_DrawItem(object sender, DrawItemEventArgs e)
        {
            // A negative index means there is no item to draw, so nothing is painted.
            if (e.Index < 0)
            {
                return;
            }
            e.DrawBackground();
            TagColor color = (TagColor)listBoxColors.Items[e.Index];
            Image icon = TagColorConverter.ToIcon(color);
            if (icon != null)
            {
                e.Graphics.DrawImage(icon, e.Bounds.Left + 2, e.Bounds.Top + 1, 16, 16);
            }
            // The text always starts 22 pixels in, so names stay aligned whether or not an icon
            // was found.
            TextRenderer.DrawText(e.Graphics, color.ToString(), e.Font,
                new Point(e.Bounds.Left + 22, e.Bounds.Top + 2), e.ForeColor);
            e.DrawFocusRectangle();
        }

        private void listBoxColors_MouseClick(object sender, MouseEventArgs e)
        {
            int index = listBoxColors.IndexFromPoint(e.Location);
            // A click below the last row gives a negative index; it is ignored and the popup stays
            // open.
            if (index < 0)
            {
                return;
            }
            listBoxColors.SelectedIndex = index;
            if (ColorSelected != null)
            {
                ColorSelected(this, EventArgs.Empty);
            }
            Close();
        }

        private void ColorComboboxPopup_Deactivate(object sender, EventArgs e)
        {
            Close();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                // Returning true marks Escape as handled.
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
