/*
 * Hosts a ConversationReader control that fills the window and ties its lifetime to the form. On
 * Load, the form restores its bounds and window state from ApplicationConfiguration, then passes
 * IsReadeingPaneView to the reader. Whenever the form is deactivated or closing, it writes its
 * bounds and state back to that same configuration. Pressing Escape or the reader's own close
 * button both close the form.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Dorsaren.Properties;
using log4net;
using AddinExpress.MSO;
using DevExpress.XtraEditors;

namespace Dorsaren.Forms.Reader
{
    /// <summary>
    /// Form for reading and tagging conversation.
    /// </summary>
    public class ReaderForm : XtraForm
    {
        /// <summary>
        /// This is read only in the Load handler, so it must be set before the form is shown;
        /// changing it later does not reach the reader.
        /// </summary>
        public bool IsReadeingPaneView { get; set; }

        private readonly static ILog log = LogManager.GetLogger
            (MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ConversationReader conversationReader;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ReaderForm()
        {
            IsReadeingPaneView = false;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // These subscriptions must follow InitializeComponent, because that call creates
            // conversationReader and the field is null before it.
            conversationReader.CloseClick += conversationReader_CloseClick;
            FormClosing +=ReaderForm_FormClosing;
            Deactivate +=rf_Deactivate;
            Load += ReaderForm_Load;

            Text = Resources.EM_Reader_Title;
        }

        void ReaderForm_Load(object sender, EventArgs e)
        {
            // This reads back the string written by SaveReaderPosition, so the last saved bounds
            // apply before the reader's mode is set.
            RestoreSizeAndLocation();

            SetupReadingPaneMode(IsReadeingPaneView);
        }

        private void SetupReadingPaneMode(bool isReadingPaneView)
        {
            conversationReader.SetupReadingPaneMode(isReadingPaneView);
        }

        /// <summary>
        /// Builds conversation for specified 
        /// conversation id.
        /// </summary>
        /// <param name="conversationId">Conversation id.</param>
        /// <param name="entryId">Entry id of message
        /// which will be shown in context of conversation.</param>
        public void BuildConversationById(string conversationId, string entryId)
        {
            conversationReader.BuildConversationById(conversationId, entryId);
        }

        public void SetTaggingStatus(string currentTags, string conversationID)
        {
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // With KeyPreview enabled, Escape closes the form and returns true so the key goes no
            // further; any other key gets the default dialog-key handling.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void ReaderForm_FormClosing(object sender, 
            FormClosingEventArgs e)
        {
                // The reader's OnClose runs before the position is saved, and both steps run on
                // every FormClosing event.
                conversationReader.OnClose();
                SaveReaderPosition(sender);
        }

        private bool IsStandardEdition()
        {
            // This returns true when the current add-in module's MailManager does not report the
            // pro edition.
            AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;
            return !module.MailManager.ProEdition;
        }
        private void conversationReader_CloseClick(object sender, EventArgs e)
        {
            Close();
        }

        private  void SaveReaderPosition(object sender)
        {
            // Nothing is saved unless the event sender is a ReaderForm; both callers pass the
            // sender of this form's own events.
            ReaderForm readerForm = sender as ReaderForm;
            if (readerForm != null)
            {
                ApplicationConfiguration configuration = ApplicationConfiguration.GetInstance();
                // For example, Top 100, Left 200, Width 612 and Height 416 give
                // "100;200;612;416;", in that order and with a trailing semicolon.
                string readerWindowPosition = string.Format(
                    "{0};{1};{2};{3};", 
                    readerForm.Top,
                    readerForm.Left,
                    readerForm.Width,
                    readerForm.Height);
                configuration.FloatingReaderPosition = readerWindowPosition;
                // The state is stored by its enum name, such as "Maximized", and
                // RestoreSizeAndLocation hands it back to Utils.SetWindowsState.
                configuration.FloatingReaderWindowState = readerForm.
                    WindowState.ToString();
            }
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReaderForm));
            this.conversationReader = new ConversationReader();
            this.SuspendLayout();
            // 
            // conversationReader
            // 
            this.conversationReader.BackColor = System.Drawing.Color.Transparent;
            this.conversationReader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conversationReader.Location = new System.Drawing.Point(0, 0);
            this.conversationReader.Name = "conversationReader";
            this.conversationReader.Size = new System.Drawing.Size(612, 416);
            this.conversationReader.TabIndex = 0;
            // 
            // ReaderForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(612, 416);
            this.Controls.Add(this.conversationReader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(370, 300);
            this.Name = "ReaderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Dorsaren Conversation Reader";
            this.ResumeLayout(false);

        }
        #endregion


        private void rf_Deactivate(object sender, EventArgs e)
        {
            // Saving on deactivation as well as on closing keeps the stored position current
            // whenever focus leaves the window.
            SaveReaderPosition(sender);
        }

        private void RestoreSizeAndLocation()
        {
            ApplicationConfiguration configuration = ApplicationConfiguration.GetInstance();
            string readerWindowPosition = configuration.FloatingReaderPosition;
            Utils.SetWindowPosition(this, readerWindowPosition);
            Utils.SetWindowsState(this, configuration.FloatingReaderWindowState);
        }
    }
}
