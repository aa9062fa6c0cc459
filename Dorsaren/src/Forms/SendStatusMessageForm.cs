using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dorsaren.Forms
{
    /// <summary>
    /// Small window around the status message control. The control closes the window itself
    /// (it disposes its parent), so it must stay this form's direct child.
    /// </summary>
    public partial class SendStatusMessageForm : XtraForm
    {
        public SendStatusMessageForm()
        {
            InitializeComponent();
            Disposed += SendStatusMessageForm_Disposed;
        }

        /// <summary>
        /// A reply: the message goes to the given group and starts with the given text.
        /// </summary>
        public SendStatusMessageForm(string groupAddress, string initialText)
            : this()
        {
            sendStatusMessage.ReplyToGroupAddress = groupAddress;
            sendStatusMessage.memoEdit.Text = initialText;
        }

        /// <summary>
        /// Shows the window at a screen point (the toolbar button's bottom left), or centred on
        /// the screen when no point is given; borderLess drops the caption and frame.
        /// </summary>
        public void Show(Point? location, bool borderLess)
        {
            // The group list is read now, after a reply group may have been set.
            sendStatusMessage.Setup();
            if (borderLess)
            {
                FormBorderStyle = FormBorderStyle.None;
            }
            if (location.HasValue)
            {
                StartPosition = FormStartPosition.Manual;
                Location = location.Value;
            }
            Show();
            sendStatusMessage.memoEdit.Focus();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// The control disposes this window when a message is sent or the window is closed, so
        /// the add-in's reference is dropped here rather than on FormClosed.
        /// </summary>
        private void SendStatusMessageForm_Disposed(object sender, EventArgs e)
        {
            AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (addin != null && addin.SendStatusMessageForm == this)
            {
                addin.SendStatusMessageForm = null;
            }
        }
    }
}
