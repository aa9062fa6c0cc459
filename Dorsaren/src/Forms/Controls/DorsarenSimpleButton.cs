/*
 * Draws a button that is flat until the mouse enters, then shows a standard border, and goes flat
 * again on leave unless its Tag holds true, which keeps the border. It also supplies its own
 * view-info object and refreshes that object's state after each mouse leave.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace Dorsaren.Forms.Controls
{
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class DorsarenSimpleButton : DevExpress.XtraEditors.SimpleButton
    {
        public DorsarenSimpleButton()
        {
            // With focus off, clicking the button does not take keyboard focus from the current
            // control.
            AllowFocus = false;
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            Appearance.ForeColor = Color.FromArgb(32, 32, 32);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            ButtonStyle = BorderStyles.UltraFlat;
            ImageLocation = ImageLocation.MiddleLeft;

            this.MouseEnter += new EventHandler(DorsarenSimpleButton_MouseEnter);
            this.MouseLeave += new EventHandler(DorsarenSimpleButton_MouseLeave);
        }

        private void DorsarenSimpleButton_MouseEnter(object sender, EventArgs e)
        {
            ButtonStyle = BorderStyles.Default;
        }

        private void DorsarenSimpleButton_MouseLeave(object sender, EventArgs e)
        {
            // Only a boxed true keeps the hovered border after the mouse leaves; a null, false or
            // non-bool Tag lets it go flat.
            if (this.Tag is bool && (bool)this.Tag == true)
            {
                return;
            }

            ButtonStyle = BorderStyles.UltraFlat;
        }

        protected override BaseStyleControlViewInfo CreateViewInfo()
        {
            return new DorsarenSimpleButtonViewInfo(this);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Runs after the base handling, so the view info is updated once the leave has been
            // processed.
            this.UpdateViewInfoState(false);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);

        }
    }
}
