/*
 * Shows the tag suggestions control in a popup that opens at a screen point and flips above the
 * tagger when there is no room below it. Show sets the model, fills the suggestions, sets up the
 * buttons and position, and makes the form visible only the first time. Deactivate and FormClosing
 * pass the control's lost-focus and closing calls to it. A counter of open dependant forms decides
 * whether losing focus may close the popup. Buttons, Escape, Alt+C and Ctrl+Enter all just call
 * Close.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Dorsaren.Domain;
using Dorsaren.Model.Tagger;

namespace Dorsaren.Forms.TagSuggestions
{
    /// <summary>
    /// Popup that hosts the tag suggestions control. Closing it by any path (buttons, Escape,
    /// Alt+C, Ctrl+Enter, losing focus) runs FormClosing, which pushes the control's state through
    /// OnLostFocus and OnClosing.
    /// </summary>
    public class TagSuggestionsPopup : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private SimpleButton button1;
        private SimpleButton button2;
        private TagSuggestionsControl tagSuggestionsControl;
        private PanelControl panelMain;
        private SimpleButton simpleButtonHelp;
        private PanelControl panelControlSuggestionsBorder;

        /// <summary>
        /// Set on every Show call. Deactivate needs both this flag and allowCloseOnDeactivate to be
        /// true before it closes the popup.
        /// </summary>
        private bool closeOnDeactivate;
        private TaggerModel taggerModel;
        
        /// <summary>
        /// Count of dependant forms opened from the suggestions control that are still open.
        /// Close-on-deactivate stays off while it is above zero.
        /// </summary>
        private int dependantFormsOpened;
        /// <summary>
        /// Set once FormClosing starts, so a Deactivate raised during or after closing does not
        /// call OnLostFocus a second time or try to close again.
        /// </summary>
        private bool alreadySavedOnClose;
        /// <summary>
        /// Starts true so a popup with no dependant forms can close on deactivate. The
        /// dependant-form handlers clear it and restore it.
        /// </summary>
        private bool allowCloseOnDeactivate = true;

        public TagSuggestionsPopup()
        {
            InitializeComponent();
            tagSuggestionsControl.DependantFormOpened += tagSuggestionsControl_DependantFormOpened;
            tagSuggestionsControl.DependantFormClosed += tagSuggestionsControl_DependantFormClosed;
            tagSuggestionsControl.TaggerCtrlEnterPressed += tagSuggestionsControl_CtrlEnterPressed;
            // Subscribing to FormClosing means button, key and deactivate closes all reach the
            // control through a single handler.
            FormClosing += TagSuggestionsPopup_FormClosing;
            Deactivate += TagSuggestionsPopup_Deactivate;
            // The scheme colours are applied after InitializeComponent, so they replace the
            // designer's background and DarkGray border.
            ColorScheme.ApplyColorToFormBackgroundPanel(panelMain);
            panelControlSuggestionsBorder.Appearance.BorderColor = ColorScheme.GetBorderColor();
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "components")]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTipHelp = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItemHelp = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagSuggestionsPopup));
            button1 = new SimpleButton();
            button2 = new SimpleButton();
            panelMain = new PanelControl();
            panelControlSuggestionsBorder = new PanelControl();
            simpleButtonHelp = new SimpleButton();
            tagSuggestionsControl = new TagSuggestionsControl();
            ((System.ComponentModel.ISupportInitialize)panelMain).BeginInit();
            panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControlSuggestionsBorder).BeginInit();
            panelControlSuggestionsBorder.SuspendLayout();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            button1.Appearance.Options.UseFont = true;
            button1.DialogResult = DialogResult.OK;
            button1.Location = new System.Drawing.Point(312, 185);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 21);
            button1.TabIndex = 1;
            button1.Text = "&Send";
            // 
            // button2
            // 
            button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button2.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            button2.Appearance.Options.UseFont = true;
            button2.DialogResult = DialogResult.Cancel;
            button2.Location = new System.Drawing.Point(393, 185);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(75, 21);
            button2.TabIndex = 2;
            button2.Text = "Cancel";
            // 
            // panelMain
            // 
            panelMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelMain.Appearance.BackColor = System.Drawing.Color.White;
            panelMain.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            panelMain.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            panelMain.Appearance.Options.UseBackColor = true;
            panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelMain.Controls.Add(panelControlSuggestionsBorder);
            panelMain.Location = new System.Drawing.Point(-1, -1);
            panelMain.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            panelMain.LookAndFeel.UseDefaultLookAndFeel = false;
            panelMain.Name = "panelMain";
            panelMain.Size = new System.Drawing.Size(476, 214);
            panelMain.TabIndex = 76;
            // 
            // panelControlSuggestionsBorder
            // 
            panelControlSuggestionsBorder.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelControlSuggestionsBorder.Appearance.BackColor = System.Drawing.Color.White;
            panelControlSuggestionsBorder.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            panelControlSuggestionsBorder.Appearance.Options.UseBackColor = true;
            panelControlSuggestionsBorder.Appearance.Options.UseBorderColor = true;
            panelControlSuggestionsBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            panelControlSuggestionsBorder.Controls.Add(tagSuggestionsControl);
            panelControlSuggestionsBorder.Location = new System.Drawing.Point(0, 0);
            panelControlSuggestionsBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            panelControlSuggestionsBorder.LookAndFeel.UseDefaultLookAndFeel = false;
            panelControlSuggestionsBorder.Name = "panelControlSuggestionsBorder";
            panelControlSuggestionsBorder.Size = new System.Drawing.Size(476, 178);
            panelControlSuggestionsBorder.TabIndex = 83;
            // 
            // simpleButtonHelp
            // 
            simpleButtonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            simpleButtonHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            simpleButtonHelp.Appearance.ForeColor = System.Drawing.Color.FromArgb(92, 82, 50);
            simpleButtonHelp.Appearance.Options.UseFont = true;
            simpleButtonHelp.Appearance.Options.UseForeColor = true;
            simpleButtonHelp.Image = Properties.Resources.HelpButton16x16;
            simpleButtonHelp.ImageLocation = ImageLocation.MiddleCenter;
            simpleButtonHelp.Location = new System.Drawing.Point(6, 185);
            simpleButtonHelp.Name = "simpleButtonHelp";
            simpleButtonHelp.Size = new System.Drawing.Size(24, 22);
            toolTipItemHelp.Text = "Get help for Tagging with Suggestions";
            superToolTipHelp.Items.Add(toolTipItemHelp);
            simpleButtonHelp.SuperTip = superToolTipHelp;
            simpleButtonHelp.TabIndex = 77;
            simpleButtonHelp.TabStop = false;
            simpleButtonHelp.Click += simpleButtonHelp_Click;
            // 
            // tagSuggestionsControl
            // 
            tagSuggestionsControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tagSuggestionsControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            tagSuggestionsControl.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            tagSuggestionsControl.Appearance.Options.UseBackColor = true;
            tagSuggestionsControl.Appearance.Options.UseFont = true;
            tagSuggestionsControl.Location = new System.Drawing.Point(1, 1);
            tagSuggestionsControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            tagSuggestionsControl.LookAndFeel.UseDefaultLookAndFeel = false;
            tagSuggestionsControl.Name = "tagSuggestionsControl";
            tagSuggestionsControl.ShowCloseButton = false;
            tagSuggestionsControl.Size = new System.Drawing.Size(474, 176);
            tagSuggestionsControl.TabIndex = 0;
            tagSuggestionsControl.TaggerModel = null;
            // 
            // TagSuggestionsPopup
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(474, 212);
            Controls.Add(simpleButtonHelp);
            Controls.Add(button2);
            Controls.Add(button1);
            Controls.Add(panelMain);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimumSize = new System.Drawing.Size(350, 150);
            Name = "TagSuggestionsPopup";
            StartPosition = FormStartPosition.Manual;
            Load += TagSuggestionsForm_Load;
            ((System.ComponentModel.ISupportInitialize)panelMain).EndInit();
            panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControlSuggestionsBorder).EndInit();
            panelControlSuggestionsBorder.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Needed because when the control goes over a read-only outlook pane, the popup keeps opening incessantly
        /// </summary>
        public bool DontAllowTagActionsToRun
        {
            // Reports true when the control is absent, so a missing control counts as blocking tag
            // actions.
            get { return tagSuggestionsControl == null || tagSuggestionsControl.DontAllowTagActionsToRun; }
            set
            {
                if (tagSuggestionsControl != null)
                    tagSuggestionsControl.DontAllowTagActionsToRun = value;
            }
        }

        public TaggerModel TaggerModel
        {
            get { return taggerModel; }
            set
            {
                taggerModel = value;
                // The control gets the same instance, and it must be set before
                // PopulateSuggestions reads from it.
                tagSuggestionsControl.TaggerModel = taggerModel;
            }
        }

        private void tagSuggestionsControl_CtrlEnterPressed(object sender, EventArgs e)
        {
            // Ctrl+Enter in the control closes the popup the same way the buttons do.
            Close();
        }
        
        private void tagSuggestionsControl_DependantFormOpened(object sender, EventArgs e)
        {
            dependantFormsOpened++;
            // Only the first open flips the flag, so nested dependant forms keep
            // close-on-deactivate off until the last one closes.
            if(dependantFormsOpened == 1)
            {
                allowCloseOnDeactivate = false;
            }
        }
        
        private void tagSuggestionsControl_DependantFormClosed(object sender, EventArgs e)
        {
            dependantFormsOpened--;
            // Re-enables close-on-deactivate only when every dependant form has closed. An extra
            // Closed event would drive the count below zero and keep it off.
            if(dependantFormsOpened == 0)
            {
                allowCloseOnDeactivate = true;
            }
        }
        
        /// <summary>
        /// Losing focus always runs OnLostFocus, but the popup closes only when the caller asked
        /// for it and no dependant form holds focus.
        /// </summary>
        private void TagSuggestionsPopup_Deactivate(object sender, EventArgs e)
        {
            if(alreadySavedOnClose)
            {
                return;
            }
            // The control is told it lost focus even when the popup stays open. When the popup
            // does close here, FormClosing calls OnLostFocus again before OnClosing.
            tagSuggestionsControl.OnLostFocus();
            if(closeOnDeactivate && allowCloseOnDeactivate)
                Close();
        }

        private void TagSuggestionsPopup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set before the control is notified so that Deactivate events fired while the form
            // tears down return early.
            alreadySavedOnClose = true;
            tagSuggestionsControl.OnLostFocus();
            // OnLostFocus runs before OnClosing on every close. The close is never cancelled here.
            tagSuggestionsControl.OnClosing();
        }

        private void TagSuggestionsForm_Load(object sender, EventArgs e)
        {
            // Click handlers are attached here rather than in InitializeComponent, so every path
            // through a button still just calls Close and goes through FormClosing.
            button1.Click += button1_Click;
            button2.Click += button2_Click;
            // The caption comes from resources when the form loads, replacing the designer's empty
            // caption.
            Text = Properties.Resources.TagSuggestionsForm_Caption;
        }

        /// <summary>
        /// Callers may call this again on an open popup. The model, buttons and position are
        /// refreshed, but Show(owner) runs only when the popup is not yet visible.
        /// </summary>
        public void Show(System.Drawing.Point location, TaggerModel model, MessageBoxButtons buttons, bool closeOnDeactivate, int taggerHeight, string currentTags, Tagger callingHost, bool calledFromReadonlyInspector)
        {
            // The model is set before PopulateSuggestions because the control fills its
            // suggestions from the model it holds.
            TaggerModel = model;
            // Only stored here. It is read when the popup later loses focus.
            this.closeOnDeactivate = closeOnDeactivate;
            PopulateSuggestions(calledFromReadonlyInspector);
            SetupAndShow(buttons, location, taggerHeight, callingHost, currentTags);
        }

        private void PopulateSuggestions(bool calledFromReadonlyInspector)
        {
            // Always refreshes from the current model with true as the second argument, so a
            // repeated Show rebuilds the list.
            tagSuggestionsControl.UpdateSuggestionsFromModel(calledFromReadonlyInspector, true);
        }

        private void SetupAndShow(MessageBoxButtons buttons, System.Drawing.Point location, int taggerHeight, Tagger callingHost, string currentTags)
        {
            SetupFormButtons(buttons);
            SetFormLocation(location, taggerHeight);
            // The Tagger becomes the owner on the first show. Later calls only move and refresh
            // the form that is already visible.
            if(!Visible)
                Show(callingHost);
            // Focus goes to the suggestions control on every call, including repeat calls on a
            // visible popup.
            tagSuggestionsControl.Focus();
        }

        private void SetFormLocation(System.Drawing.Point location, int taggerHeight)
        {
            // The working area of the screen that contains the point excludes taskbars. Top plus
            // Height gives its bottom edge for the overflow check.
            System.Drawing.Rectangle screenBounds = Screen.GetWorkingArea(location);
            // Flips the popup above the tagger when it would run past the working area's bottom
            // edge. With Y=900, Height=212, bottom 1040 and taggerHeight 20, the new Y is
            // 900-212-20-5 = 663.
            if (location.Y + Height > screenBounds.Height + screenBounds.Top)
                location.Y = location.Y - Height - taggerHeight - 5;
            // Only Y can change. X is used as passed, even if the popup runs past a side edge.
            Location = location;
        }

        private void SetupFormButtons(MessageBoxButtons buttons)
        {
            // YesNo shows Send/Cancel. Any other value shows only a Close button that returns OK.
            // Escape maps to button2 in both cases.
            if (buttons == MessageBoxButtons.YesNo)
            {
                button1.Visible = true;
                // Yes and No replace the designer's OK and Cancel results in this mode.
                button1.DialogResult = DialogResult.Yes;
                button1.Text = @"&Send";
                button2.Visible = true;
                button2.DialogResult = DialogResult.No;
                button2.Text = @"Cancel";
                CancelButton = button2;
            }
            else
            {
                button1.Visible = false;
                button2.Visible = true;
                // In this mode Send is hidden and button2 returns OK under the Close caption from
                // resources.
                button2.DialogResult = DialogResult.OK;
                button2.Text = Properties.Resources.TagSuggestionsPopup_CloseButtonCaption;
                // The tooltip is set only in this branch.
                button2.SuperTip = Utils.GetSimpleSuperTip(Properties.Resources.TagSuggestionsPopup_CloseButtonTooltip);
                CancelButton = button2;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void simpleButtonHelp_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Suggested_Tags");
        }

        public void Focus()
        {
            // Forwards focus to the suggestions control instead of the form, and returns nothing.
            tagSuggestionsControl.Focus();
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Runs before the default dialog-key handling, so these keys are handled here first. Every
        /// other key goes to the base class.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape closes the popup even when combined with modifiers, because only the key code
            // is compared.
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                Close();
                return true;
            }
            
            // Alt+C closes the popup, matching the mnemonic of the close caption.
            if (keyData == (Keys.C | Keys.Alt))
            {
                Close();
                return true;
            }
            
            // Matches only plain F1. Shift+F1 or Ctrl+F1 fall through to the base handling.
            if (keyData == Keys.F1)
            {
                // Opens the same help topic as the help button.
                HelpSystem.HelpTopicView("Suggested_Tags");
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }
    }
}
