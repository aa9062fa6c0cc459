/*
 * A DevExpress check button that sets its look in the constructor and uses its own view info class
 * for painting: no focus, transparent background, dark text, hot-flat border, and the image placed
 * middle-left.
 */
namespace Dorsaren.Forms.Controls
{
    using System.Drawing;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Popup;
    using DevExpress.XtraEditors.ViewInfo;

    /// <summary>
    /// Custom check button that uses its own view info for painting.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class SimpleCheckButton : CheckButton
    {
        public SimpleCheckButton()
        {
            this.AllowFocus = false;
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Appearance.ForeColor = Color.FromArgb(32, 32, 32);
            // Without these Use flags, the appearance values set above are ignored and the
            // defaults apply.
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.ButtonStyle = BorderStyles.HotFlat;
            this.ImageLocation = ImageLocation.MiddleLeft;
        }

        protected override BaseStyleControlViewInfo CreateViewInfo()
        {
            // The base control calls this when it builds its view info, so painting goes through
            // SimpleCheckButtonViewInfo.
            return new SimpleCheckButtonViewInfo(this);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
