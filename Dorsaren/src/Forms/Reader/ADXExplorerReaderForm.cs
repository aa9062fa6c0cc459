using System;
using System.ComponentModel;
using System.Reflection;
using AddinExpress.OL;
using log4net;

namespace Dorsaren.Forms.Reader
{
    /// <summary>
    /// The conversation reader docked in an explorer (the floating one is ReaderForm). In this
    /// reading-pane mode the reader follows the explorer's selection.
    /// </summary>
    public partial class ADXExplorerReaderForm : ADXOlForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ADXExplorerReaderForm()
        {
            log.Info("ADXExplorerReaderForm constructor entered");
            InitializeComponent();
            // The reader must be parented before this call, which looks at its parent's type.
            conversationReader.SetupReadingPaneMode(true);
            conversationReader.CloseClick += conversationReader_CloseClick;
        }

        private void conversationReader_CloseClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The reader saves the pending tags and its splitter, and takes the reader pane off the
        /// explorer layout.
        /// </summary>
        private void ADXExplorerReaderForm_Closing(object sender, CancelEventArgs e)
        {
            conversationReader.OnClose();
        }

        private void ADXExplorerReaderForm_ADXAfterFormHide(object sender, ADXOlForm.ADXAfterFormHideEventArgs e)
        {
            conversationReader.OnHide();
        }
    }
}
