/*
 * Shows message boxes and a progress dialog on one XtraForm, and returns DialogResultEx, which
 * adds results such as YesToAll and NoToAll. Each static entry point builds its form through
 * ConfigureMessageBox, which sets the title, message, icon, check box, visible buttons and default
 * button. ShowAndAskIfShouldShowAgain then runs the form modally and returns both the chosen
 * result and the state of the "don't ask again" box. InternalShowIfPropertySet uses a boolean
 * Configuration property, found by name, to skip the dialog and to turn it off once that box is
 * ticked. For progress work, ShowProgressDialog stores a ProgressWorker, and OnShown gives it a
 * ProgressCallback that updates the form and closes it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AddinExpress.MSO;
using DevExpress.XtraEditors;
using log4net;
using Dorsaren.Domain;
using Dorsaren.Domain.User;
using DialogResult = System.Windows.Forms.DialogResult;
using Dorsaren.Properties;

namespace Dorsaren.Forms
{
    public partial class MessageAndProgressForm : XtraForm
    {
        /// <summary>
        /// The logger is named after the declaring type, found by reflection at class load.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Built once for the Configuration type and shared by all calls; InternalShowIfPropertySet
        /// looks properties up here by name.
        /// </summary>
        private static PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(typeof (Configuration));
        /// <summary>
        /// Holds the result that ShowDialog returns. Only the button handlers and the progress
        /// callback set it, so a fresh form closed without one of them returns None.
        /// </summary>
        private DialogResultEx dialogResult = DialogResultEx.None;
        /// <summary>
        /// Read by the FormClosed handler. It stays true unless ProgressCallback.Finished passes
        /// false.
        /// </summary>
        private bool activateOwner = true;
        private ProgressWorker worker;
        /// <summary>
        /// SetButtons picks one of these two widths: the narrow one for the standard button sets,
        /// the wide one when the To All buttons are shown.
        /// </summary>
        private const int defaultFormWidth = 370;
        private const int expandedFormWidth = 420;

        /// <summary>
        /// Hides Form.DialogResult, so setting it here does not close the form; closing is done by
        /// an explicit Close call.
        /// </summary>
        public new DialogResultEx DialogResult
        {
            get { return dialogResult; }
            set { dialogResult = value; }
        }

        /// <summary>
        /// Only the static entry points create instances, so every form is built through
        /// ConfigureMessageBox.
        /// </summary>
        private MessageAndProgressForm(bool modeless)
        {
            InitializeComponent();

            ColorScheme.ApplyColorToFlatPanel(panelButtonsBackground, false);
            ColorScheme.ApplyColorToGradientHeaderPanel(panelTitleBackground);

            // Must run after the color scheme is applied to the title panel, so the form
            // background takes the gradient's end color that the scheme set.
            BackColor = panelTitleBackground.Appearance.BackColor2;

            labelTitle.ForeColor = ColorScheme.GetForeColor(true);

            // The designer has already wired buttonOK_Click_1; the modeless form also gets
            // buttonOK_Click, which sets the result through the DialogResult property and closes.
            if (modeless)
            {
                buttonOK.Click += buttonOK_Click;
            }
        }

        private ProgressWorker Worker
        {
            get { return worker; }
            set { worker = value; }
        }

        /// <summary>
        /// Write-only. ProgressCallback.Finished sets it before closing the form, so the FormClosed
        /// handler sees the new value.
        /// </summary>
        private bool ActivateOwner
        {
            set { activateOwner = value; }
        }

        /// <summary>
        /// The worker starts only after the form is shown, so its first updates go to a visible
        /// window.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (worker != null)
            {
                buttonOK.Click += buttonOK_Click;

                // The callback subscribes its own Stop handler to buttonCancel in its constructor,
                // so a Stop click is reported from then on.
                worker. Invoke(new ProgressCallback(this));
            }
        }

        /// <summary>
        /// Goes through the DialogResult property, which writes the same dialogResult field that
        /// ShowDialog returns.
        /// </summary>
        void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResultEx.OK;

            Close();
        }

        #region Message only

        /// <summary>
        /// Uses the default caption from resources, only an OK button and no icon, and ignores the
        /// result.
        /// </summary>
        public static void Show(string text)
        {
            ShowAndAskIfShouldShowAgain(text, Properties.Resources.EM_MessageBox_DefaultCaption, MessageBoxButtonsEx.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.None, false);
        }

        #endregion

        #region Modeless

        /// <summary>
        /// Returns once the form is shown, without waiting for a click; the form is not disposed
        /// here.
        /// </summary>
        public static void ShowModeless(string text, string caption, MessageBoxIcon icon)
        {
            MessageAndProgressForm form = ConfigureMessageBox(text, caption, MessageBoxButtonsEx.OK, MessageBoxDefaultButton.Button1, false, icon, true);

            // If the current add-in instance is not an AddinModule, thisAddIn is null and the next
            // line throws.
            AddinModule thisAddIn = ADXAddinModule.CurrentInstance as AddinModule;
            OutlookWin32Window win32Window = new OutlookWin32Window();
            // Reading form.Handle creates the window handle, so the form can be parented to the
            // host's active window before Show.
            win32Window.SetParent(thisAddIn.OutlookApp.ActiveWindow(), form.Handle);
            form.Show();
        }

        #endregion


        #region Used by Taggers

        /// <summary>
        /// Button1 is the default button; the "don't ask again" box stays hidden.
        /// </summary>
        public static DialogResultEx Show(string text, string caption, MessageBoxButtonsEx buttons, MessageBoxIcon icon)
        {
             return ShowAndAskIfShouldShowAgain(text, caption, buttons, MessageBoxDefaultButton.Button1, icon, false).result;
        }

        #endregion

        #region Used by Taggers

        public static DialogResultEx Show(string text, string caption, MessageBoxButtonsEx buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return ShowAndAskIfShouldShowAgain(text, caption, buttons, defaultButton, icon, false).result;
        }

        #endregion
 
        #region Used by Taggers and Notifications

        /// <summary>
        /// Uses the user configuration of the running add-in; the overload below takes the
        /// Configuration from the caller.
        /// </summary>
        public static DialogResultEx ShowIfPropertySet(string propertyName, DialogResultEx defaultResult, string text, string caption, MessageBoxButtonsEx buttons, MessageBoxIcon icon)
        {
            AddinModule thisAddIn = ADXAddinModule.CurrentInstance as AddinModule;
            Configuration config = thisAddIn.MasterConfiguration.UserConfiguration;

             return InternalShowIfPropertySet(propertyName, config, defaultResult, text, caption, buttons, icon);
        }

        public static DialogResultEx ShowIfPropertySet(Configuration config, string propertyName, DialogResultEx defaultResult, string text, string caption, MessageBoxButtonsEx buttons, MessageBoxIcon icon)
        {
            return InternalShowIfPropertySet(propertyName, config, defaultResult, text, caption, buttons, icon);

        }

        /// <summary>
        /// Returns defaultResult without showing anything when the named property is false.
        /// Otherwise it shows the dialog with the check box. If the user ticks the box, the
        /// property is set to false, so later calls with the same Configuration object return
        /// defaultResult.
        /// </summary>
        private static DialogResultEx InternalShowIfPropertySet(string propertyName, Configuration config, DialogResultEx defaultResult, string text, string caption, MessageBoxButtonsEx buttons, MessageBoxIcon icon)
        {
            // Starts as true, so an unknown property name still shows the dialog.
            bool propertyValue = true;

            // The lookup is case-sensitive because ignoreCase is false.
            PropertyDescriptor pd = pdc.Find(propertyName, false);
            if (pd == null)
            {
                log.Warn("Configuration property not defined: " + propertyName);
            }
            else
            {
                // The property must be a bool; any other type, or a null value, makes this
                // unboxing cast throw.
                propertyValue = (bool) pd.GetValue(config);
            }

            if (!propertyValue)
            {
                return defaultResult;
            }

            ConditionalDialogResult cond = ShowAndAskIfShouldShowAgain(text, caption, buttons, MessageBoxDefaultButton.Button1, icon, true);

            // When the property was not found, the tick cannot be stored and is dropped.
            if (cond.doNotAskAgain && pd != null)
            {
                pd.SetValue(config, false);
            }

            return cond.result;
        }

        /// <summary>
        /// Returns both the clicked result and the check box state from a single modal run.
        /// </summary>
        private struct ConditionalDialogResult
        {
            public DialogResultEx result;
            public bool doNotAskAgain;

            public ConditionalDialogResult(DialogResultEx result, bool doNotAskAgain)
            {
                this.result = result;
                this.doNotAskAgain = doNotAskAgain;
            }
        }

        #endregion

        /// <summary>
        /// Always OK only; the icon also chooses the window caption in GetCaption.
        /// </summary>
        public static void Show(string text, string caption, MessageBoxIcon error)
        {
            ShowAndAskIfShouldShowAgain(text, caption, MessageBoxButtonsEx.OK, MessageBoxDefaultButton.Button1, error, false);
        }

        /// <summary>
        /// Sole purpose of this method is to return the DialogResult. There is no way to get the response via the MessageBox.Show method since we aren't really using a MessageBox.
        /// </summary>
        private static ConditionalDialogResult ShowAndAskIfShouldShowAgain(string text, string caption, MessageBoxButtonsEx buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool askIfShouldShowAgain)
        {
            // Always modal, so the modeless handler is not attached.
            MessageAndProgressForm form = ConfigureMessageBox(text, caption, buttons, defaultButton, askIfShouldShowAgain, icon, false);
            DialogResultEx dialogResult = form.ShowDialog();

            // The check box is read before Dispose, while the control still exists; it is false
            // when the box was hidden.
            bool doNotAskAgain = form.checkDontShowAgain.Checked;
            form.Dispose();

            return new ConditionalDialogResult(dialogResult, doNotAskAgain);
        }



        /// <summary>
        /// Creates the form, sets its texts, buttons, default button, check box and icon, and grows
        /// the height to fit a long message. The returned form has not been shown yet. The modeless
        /// flag only controls whether the constructor wires the extra OK handler.
        /// </summary>
        private static MessageAndProgressForm ConfigureMessageBox(string text, string caption, MessageBoxButtonsEx buttons, MessageBoxDefaultButton defaultButton, bool askIfShouldShowAgain, MessageBoxIcon icon, bool modeless)
        {
            MessageAndProgressForm form = new MessageAndProgressForm(modeless);
            // Measured before the message text changes the panel. For example, a client height of
            // 140 with the panel ending at 51 + 28 = 79 leaves 61.
            int roomBelowMessage = form.ClientSize.Height - form.panelMessage.Bottom;

            form.labelMessage.Text = text;
            form.labelTitle.Text = caption;
            // The window caption can differ from the title label: GetCaption replaces it for the
            // four icons it knows.
            form.Text = GetCaption(icon, caption);

            form.SetButtons(buttons);
            form.SetDefaultButton(buttons, defaultButton);

            form.checkDontShowAgain.Visible = askIfShouldShowAgain;
            // The text is set even when the box is hidden.
            form.checkDontShowAgain.Text = GetDontAskText(icon);

            form.pictureMessageIcon.Image = GetIcon(icon);
            // When there is no icon, its space is given to the message: the label grows 18 pixels
            // wider and the panel moves to x = 18.
            if (form.pictureMessageIcon.Image == null)
            {
                form.pictureMessageIcon.Visible = false;
                form.labelMessage.Width = form.labelMessage.Width + (48 - 30);
                form.panelMessage.Left = (48 - 30);
            }

            // The form and its message panel are AutoSize, with the buttons anchored below the panel, so that a long
            // message makes the form taller and the buttons stay below it. Mono's layout grows an AutoSize form only to
            // its children's bottom edges, leaving no room below the panel, and the message then lies over the buttons:
            // the form keeps the room the designer gave below the message.
            form.ClientSize = new System.Drawing.Size(form.ClientSize.Width, Math.Max(form.ClientSize.Height, form.panelMessage.Bottom + roomBelowMessage));

            return form;
        }

        /// <summary>
        /// Question dialogs get the "don't ask" wording; every other icon gets the "don't show"
        /// wording.
        /// </summary>
        private static string GetDontAskText(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Question:
                    return Resources.EM_MessageAndProgressDontAskLabel;
                default:
                    return Resources.EM_MessageAndProgressDontShowLabel;
            }
        }

        /// <summary>
        /// Asterisk shares its enum value with Information, Exclamation with Warning, and Error
        /// with Hand and Stop, so those aliases reach the same cases. None and other values keep
        /// the caller's caption.
        /// </summary>
        private static string GetCaption(MessageBoxIcon icon, string caption)
        {
            switch (icon)
            {
                case MessageBoxIcon.Asterisk:
                    return Resources.EM_MessageBox_Information;
                case MessageBoxIcon.Error:
                    return Resources.EM_MessageBox_Error;
                case MessageBoxIcon.Exclamation:
                    return Resources.EM_MessageBox_Exclamation;
                case MessageBoxIcon.Question:
                    return Resources.EM_MessageBox_Question;
                default:
                    return caption;
            }
        }

        /// <summary>
        /// Returns a new bitmap made from the system icon, or null for None and any other value,
        /// which hides the picture box.
        /// </summary>
        private static System.Drawing.Image GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Asterisk:
                    return System.Drawing.SystemIcons.Information.ToBitmap();
                case MessageBoxIcon.Error:
                    return System.Drawing.SystemIcons.Error.ToBitmap();
                case MessageBoxIcon.Exclamation:
                    return System.Drawing.SystemIcons.Exclamation.ToBitmap();
                case MessageBoxIcon.Question:
                    return System.Drawing.SystemIcons.Question.ToBitmap();
                default:
                    return null;
            }
        }

        /// <summary>
        /// All buttons start hidden in the designer, so each case only turns on the buttons it
        /// needs. The flow panel lays buttons out right to left in the order they were added, and
        /// hidden buttons take no room, so Cancel ends up rightmost and Yes To All leftmost.
        /// </summary>
        private void SetButtons(MessageBoxButtonsEx buttons)
        {
            // Resets the width first; only the two To All cases widen it.
            Width = defaultFormWidth;

            switch (buttons)
            {
                case MessageBoxButtonsEx.AbortRetryIgnore:
                    buttonCancel.Visible = false;
                    buttonAbort.Visible = true;
                    buttonRetry.Visible = true;
                    buttonIgnore.Visible = true;
                    break;

                case MessageBoxButtonsEx.OK:
                    buttonCancel.Visible = false;
                    buttonOK.Visible = true;
                    // With only OK shown, Escape clicks OK as well.
                    CancelButton = buttonOK;
                    break;

                case MessageBoxButtonsEx.OKCancel:
                    buttonOK.Visible = true;
                    buttonCancel.Visible = true;
                    break;

                case MessageBoxButtonsEx.RetryCancel:
                    buttonRetry.Visible = true;
                    buttonCancel.Visible = true;
                    break;

                case MessageBoxButtonsEx.YesNo:
                    buttonCancel.Visible = false;
                    buttonYes.Visible = true;
                    buttonNo.Visible = true;
                    // No Cancel button here, so Escape answers No.
                    CancelButton = buttonNo;
                    break;

                case MessageBoxButtonsEx.YesNoCancel:
                    buttonCancel.Visible = true;
                    buttonYes.Visible = true;
                    buttonNo.Visible = true;
                    CancelButton = buttonCancel;
                    break;

                case MessageBoxButtonsEx.YesYesToAllNoNoToAll:
                    buttonYes.Visible = true;
                    buttonNo.Visible = true;
                    buttonYesToAll.Visible = true;
                    buttonNoToAll.Visible = true;
                    // Escape answers No To All, which sets NoToAll through its Click handler.
                    CancelButton = buttonNoToAll;
                    Width = expandedFormWidth;
                    break;

                case MessageBoxButtonsEx.YesYesToAllNoNoToAllCancel:
                    buttonYes.Visible = true;
                    buttonNo.Visible = true;
                    buttonYesToAll.Visible = true;
                    buttonNoToAll.Visible = true;
                    buttonCancel.Visible = true;
                    CancelButton = buttonCancel;
                    Width = expandedFormWidth;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Maps Button1, Button2 and Button3 to buttons from left to right in each set. In the
        /// two-button sets, any value other than Button2 picks the first button; for example,
        /// OKCancel with Button3 picks OK. The To All sets have no case here, so b stays null and
        /// AcceptButton keeps its earlier value.
        /// </summary>
        private void SetDefaultButton(MessageBoxButtonsEx buttons, MessageBoxDefaultButton defaultButton)
        {
            SimpleButton b = null;

            switch (buttons)
            {
                case MessageBoxButtonsEx.AbortRetryIgnore:

                    switch (defaultButton)
                    {
                        case MessageBoxDefaultButton.Button1:
                            b = buttonAbort;
                            break;
                        case MessageBoxDefaultButton.Button2:
                            b = buttonRetry;
                            break;
                        case MessageBoxDefaultButton.Button3:
                            b = buttonIgnore;
                            break;
                    }
                    break;

                case MessageBoxButtonsEx.OK:
                    // b stays null for OK, so nothing is selected here.
                    AcceptButton = buttonOK;
                    break;

                case MessageBoxButtonsEx.OKCancel:
                    b = (defaultButton == MessageBoxDefaultButton.Button2) ? buttonCancel : buttonOK;
                    break;

                case MessageBoxButtonsEx.RetryCancel:
                    b = (defaultButton == MessageBoxDefaultButton.Button2) ? buttonCancel : buttonRetry;
                    break;

                case MessageBoxButtonsEx.YesNo:
                    b = (defaultButton == MessageBoxDefaultButton.Button2) ? buttonNo : buttonYes;
                    break;

                case MessageBoxButtonsEx.YesNoCancel:

                    switch (defaultButton)
                    {
                        case MessageBoxDefaultButton.Button1:
                            b = buttonYes;
                            break;
                        case MessageBoxDefaultButton.Button2:
                            b = buttonNo;
                            break;
                        case MessageBoxDefaultButton.Button3:
                            b = buttonCancel;
                            break;
                    }
                    break;
            }

            // Setting AcceptButton makes Enter click the button, and Select gives it focus.
            if (b != null)
            {
                AcceptButton = b;
                b.Select();
            }
        }

        #region Progress Dialog

        /// <summary>
        /// Reuses the OK/Cancel layout, then hides OK and renames Cancel as Stop, so Stop is the
        /// only button. Returns OK when the worker calls Finished. Returns Cancel when the worker
        /// calls Cancel or when Stop is clicked, because buttonCancel_Click sets Cancel and closes
        /// the form.
        /// </summary>
        public static DialogResultEx ShowProgressDialog(string text, string caption, bool marquee, ProgressWorker worker, IWin32Window owner)
        {
            MessageAndProgressForm form = ConfigureMessageBox(text, caption, MessageBoxButtonsEx.OKCancel, MessageBoxDefaultButton.Button1, false, MessageBoxIcon.None, false);

            // Must be set before ShowDialog; OnShown starts the worker only when this is not null.
            form.Worker = worker;
            
            form.buttonOK.Visible = false;
 
            form.buttonCancel.Text = Resources.MessageBox_ButtonCaption_Stop;

            // Exactly one of the two bars is visible: the marquee when progress has no known end,
            // the stepped bar otherwise.
            form.progressBar.Visible = !marquee;
            form.marqueeProgressBar.Visible = marquee;

            // Each Increment moves the bar by 1, so a Maximum of 10 fills it after 10 calls.
            form.progressBar.Properties.Step = 1;

            // Runs the worker from OnShown and blocks until the callback or a button closes the
            // form.
            DialogResultEx dialogResult = form.ShowDialog(owner);
            form.Dispose();

            return dialogResult;
        }

        /// <summary>
        /// Gives the worker access to the form: it reads whether Stop was pressed, changes texts
        /// and bar, and ends the dialog. Setters that change the form call Application.DoEvents so
        /// queued window messages, such as paints and clicks, are processed before they return.
        /// </summary>
        private class ProgressCallback : IProgressCallback
        {
            private readonly MessageAndProgressForm form;
            private bool cancelled;

            public ProgressCallback(MessageAndProgressForm form)
            {
                this.form = form;

                // This handler is added after the designer's buttonCancel_Click, so one click both
                // sets the Cancel result and closes the form, and marks the callback as cancelled.
                this.form.buttonCancel.Click += buttonStop_Click;
            }

            public Form ProgressControl
            {
                get { return form; }
            }

            private void buttonStop_Click(object sender, EventArgs e)
            {
                cancelled = true;   
            }

            /// <summary>
            /// Sets the owner flag and the result before Close, because the FormClosed handler and
            /// ShowDialog read them during and after closing.
            /// </summary>
            public void Finished(bool activateOwner)
            {
                form.ActivateOwner = activateOwner;
                form.DialogResult = DialogResultEx.OK;
                form.Close();
                Application.DoEvents();
            }

            /// <summary>
            /// Marks the callback as cancelled as well, so IsCancelled is true after a cancel from
            /// either the worker or the Stop button.
            /// </summary>
            public void Cancel()
            {
                cancelled = true;
                form.DialogResult = DialogResultEx.Cancel;
                form.Close();
            }

            public bool IsCancelled
            {
                get { return cancelled; }
            }

            public string Title
            {
                get { return form.labelTitle.Text; }
                set
                {
                    form.labelTitle.Text = value;
                    Application.DoEvents();
                }
            }

            public string Message
            {
                get { return form.labelMessage.Text; }
                set
                {
                    form.labelMessage.Text = value;
                    Application.DoEvents();
                }
            }

            /// <summary>
            /// Only the stepped bar uses this; the marquee bar ignores it.
            /// </summary>
            public int Maximum
            {
                get { return form.progressBar.Properties.Maximum; }
                set
                {
                    form.progressBar.Properties.Maximum = value;
                }
            }

            public void Increment()
            {
                form.progressBar.PerformStep();
                Application.DoEvents();
            }

            /// <summary>
            /// Moves the stepped bar back to 0 without changing Maximum.
            /// </summary>
            public void Reset()
            {
                form.progressBar.Position = 0;
                Application.DoEvents();
            }

            /// <summary>
            /// Repaints invalid areas at once, without processing other queued messages as DoEvents
            /// does.
            /// </summary>
            public void RefreshUI()
            {
                form.Update();
            }
        }
         
        #endregion

        /// <summary>
        /// Runs on every close of this form, including message boxes, unless
        /// ProgressCallback.Finished cleared the flag.
        /// </summary>
        private void MessageAndProgressForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (activateOwner)
            {
                OutlookWin32Window owin32 = new OutlookWin32Window();

                owin32.ActivateOwner(this);
            }
        }

        /// <summary>
        /// Must Override ShowDialog to return DialogResult!
        /// </summary>
        public new DialogResultEx ShowDialog()
        {
            // The base result is ignored; the value comes from dialogResult. A caller that holds
            // the form as a plain Form calls the base method instead and gets the WinForms result.
            base.ShowDialog();
            return dialogResult;
        }

        /// <summary>
        /// Must Override ShowDialog to return DialogResult!
        /// </summary>
        public new DialogResultEx ShowDialog(IWin32Window owner)
        {
            // Same as above, with the window given as owner.
            base.ShowDialog(owner);
            return dialogResult;
        }

        /// <summary>
        /// Each handler below stores its own result in the field and closes the form; ShowDialog
        /// then returns that value.
        /// </summary>
        private void buttonYesToAll_Click(object sender, EventArgs e)
        {
            dialogResult = DialogResultEx.YesToAll;
            Close();
        }

        private void buttonNoToAll_Click(object sender, EventArgs e)
        {
            dialogResult = DialogResultEx.NoToAll;
            Close();
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            dialogResult = DialogResultEx.Abort;
            Close();
        }

        private void buttonRetry_Click(object sender, EventArgs e)
        {
            dialogResult = DialogResultEx.Retry;
            Close();
        }

        private void buttonIgnore_Click(object sender, EventArgs e)
        {
            dialogResult = DialogResultEx.Ignore;
            Close();
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            dialogResult = DialogResultEx.Yes;
            Close();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            dialogResult = DialogResultEx.No;
            Close();
        }

        private void buttonOK_Click_1(object sender, EventArgs e)
        {
            dialogResult = DialogResultEx.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            dialogResult = DialogResultEx.Cancel;
            Close();
        }
    }
}
