// Stand-in for the common part of the DevExpress editors (DevExpress.XtraEditors): a plain Control
// holding one WinForms control (the "box") that shows and takes the value, the editor's buttons on
// its right, and the RepositoryItem that holds its settings.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Editors take their settings from a RepositoryItem whose Changed event reruns
    /// ApplyProperties, which styles the editor and its box, rebuilds the buttons and shows the
    /// value again. A derived editor hands its input control to SetBox, which docks it, forwards
    /// its keys, clicks and mouse events (with points moved into the editor's coordinates) and
    /// swaps the focused and plain appearance. Values pass through SetEditValue, where
    /// EditValueChanging may cancel. ShowValue sets showingValue while ShowValueInBox runs, so
    /// derived editors can tell their own writes to the box from user input.
    /// </summary>
    public abstract class EditorControl : Control, ISupportInitialize
    {
        private readonly RepositoryItem properties;
        private Control box;
        private Panel buttonPanel;
        internal object editValue;
        private bool showingValue;
        private bool redirectingFocus;
        private SuperToolTip superTip;
        private string toolTip;
        private string errorText;
        private ToolTipController toolTipController;

        /// <summary>
        /// The settings are the registered repository item of this editor's name where there is
        /// one (so a derived editor gets its own item type), else the given ones.
        /// </summary>
        internal EditorControl(RepositoryItem defaults)
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors.Find(EditorTypeName);
            properties = info != null && info.PropertiesType != null && defaults.GetType().IsAssignableFrom(info.PropertiesType)
                ? (RepositoryItem)Activator.CreateInstance(info.PropertiesType)
                : defaults;
            properties.Changed += (s, e) => ApplyProperties();
            // Its own colour, not its parent's (WinForms' ambient ForeColor), until its appearance sets one.
            ForeColor = ForeColor;
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        public virtual string EditorTypeName
        {
            get { return GetType().Name; }
        }

        public RepositoryItem Properties { get { return properties; } }

        public object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, false); }
        }

        public override string Text
        {
            get { return box != null ? box.Text : base.Text; }
            set
            {
                if (box != null)
                {
                    box.Text = value;
                }
                else
                {
                    base.Text = value;
                }
            }
        }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set { superTip = value; AttachToolTip(); }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; AttachToolTip(); }
        }

        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set { toolTipController = value; AttachToolTip(); }
        }

        /// <summary>An error shown with an error icon beside the editor; empty clears it.</summary>
        public string ErrorText
        {
            get { return errorText; }
            set
            {
                errorText = value;
                ErrorDisplay.Show(this, value);
            }
        }

        public int SelectionStart
        {
            get { return box is TextBoxBase ? ((TextBoxBase)box).SelectionStart : box is ComboBox ? ((ComboBox)box).SelectionStart : 0; }
            set
            {
                if (box is TextBoxBase)
                {
                    ((TextBoxBase)box).SelectionStart = value;
                }
                else if (box is ComboBox)
                {
                    ((ComboBox)box).SelectionStart = value;
                }
            }
        }

        public int SelectionLength
        {
            get { return box is TextBoxBase ? ((TextBoxBase)box).SelectionLength : box is ComboBox ? ((ComboBox)box).SelectionLength : 0; }
            set
            {
                if (box is TextBoxBase)
                {
                    ((TextBoxBase)box).SelectionLength = value;
                }
                else if (box is ComboBox)
                {
                    ((ComboBox)box).SelectionLength = value;
                }
            }
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 20); }
        }

        internal Control Box { get { return box; } }

        internal bool ShowingValue { get { return showingValue; } }

        /// <summary>Sets the value: EditValueChanging may refuse it, else it is shown and EditValueChanged raised.</summary>
        internal void SetEditValue(object value, bool fromBox)
        {
            if (Equals(editValue, value))
            {
                return;
            }
            var e = new ChangingEventArgs(editValue, value);
            if (EditValueChanging != null)
            {
                EditValueChanging(this, e);
            }
            if (e.Cancel)
            {
                ShowValue();
                return;
            }
            editValue = value;
            if (!fromBox)
            {
                ShowValue();
            }
            OnValueChanged();
            if (EditValueChanged != null)
            {
                EditValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Raises the editor's own change events after EditValue changed.</summary>
        internal virtual void OnValueChanged()
        {
        }

        /// <summary>Puts EditValue into the box; changes the box reports meanwhile are not taken as input.</summary>
        internal void ShowValue()
        {
            WhileShowing(ShowValueInBox);
        }

        internal void WhileShowing(Action action)
        {
            bool was = showingValue;
            showingValue = true;
            try
            {
                if (box != null)
                {
                    action();
                }
            }
            finally
            {
                showingValue = was;
            }
        }

        internal virtual void ShowValueInBox()
        {
        }

        /// <summary>Puts the settings on the box and the buttons, then shows the value again.</summary>
        internal virtual void ApplyProperties()
        {
            properties.Appearance.ApplyTo(this);
            if (box != null)
            {
                properties.Appearance.ApplyTo(box);
                // A read-only editor whose box is not a text box is disabled, so it greys out and
                // cannot take focus; in DevExpress, ReadOnly leaves the editor enabled and only
                // blocks editing.
                box.Enabled = !properties.ReadOnly || box is TextBoxBase;
            }
            var textBox = box as TextBoxBase;
            if (textBox != null)
            {
                textBox.ReadOnly = properties.ReadOnly;
                textBox.BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            }
            ShowButtons();
            ShowValue();
        }

        /// <summary>Makes the control the box: it fills the editor and its input reaches the editor's events.</summary>
        internal void SetBox(Control control)
        {
            box = control;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            control.BringToFront();
            control.KeyDown += (s, e) => OnKeyDown(e);
            control.KeyUp += (s, e) => OnKeyUp(e);
            control.KeyPress += (s, e) => OnKeyPress(e);
            control.Click += (s, e) => OnClick(e);
            control.DoubleClick += (s, e) => OnDoubleClick(e);
            control.MouseDown += (s, e) => OnMouseDown(Shift(e));
            control.MouseUp += (s, e) => OnMouseUp(Shift(e));
            control.MouseMove += (s, e) => OnMouseMove(Shift(e));
            control.MouseEnter += (s, e) => OnMouseEnter(e);
            control.MouseLeave += (s, e) => OnMouseLeave(e);
            control.MouseHover += (s, e) => OnMouseHover(e);
            control.GotFocus += (s, e) =>
            {
                properties.AppearanceFocused.ApplyTo(control);
                base.OnGotFocus(e);
            };
            control.LostFocus += (s, e) =>
            {
                control.ResetBackColor();
                control.ResetForeColor();
                properties.Appearance.ApplyTo(control);
                base.OnLostFocus(e);
            };
            AttachToolTip();
        }

        private MouseEventArgs Shift(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, e.X + box.Left, e.Y + box.Top, e.Delta);
        }

        private void AttachToolTip()
        {
            Utils.ToolTipController.Attach(this, toolTipController, superTip, toolTip);
            if (box != null)
            {
                Utils.ToolTipController.Attach(box, toolTipController, superTip, toolTip);
            }
        }

        /// <summary>Shows the visible buttons of button-editor settings at the right edge.</summary>
        private void ShowButtons()
        {
            var buttonProperties = properties as RepositoryItemButtonEdit;
            if (buttonProperties == null)
            {
                return;
            }
            if (buttonPanel == null)
            {
                buttonPanel = new Panel { Dock = DockStyle.Right, Width = 0 };
                Controls.Add(buttonPanel);
                if (box != null)
                {
                    box.BringToFront();
                }
            }
            while (buttonPanel.Controls.Count > 0)
            {
                buttonPanel.Controls[0].Dispose();
            }
            int x = 0;
            bool arrowDrawn = false;
            foreach (EditorButton editorButton in buttonProperties.Buttons)
            {
                // A combo box draws its own drop-down arrow: the first drop-down button; others are drawn here.
                bool drawnByBox = box is ComboBox && !arrowDrawn && (editorButton.Kind == ButtonPredefines.Combo || editorButton.Kind == ButtonPredefines.DropDown);
                arrowDrawn |= drawnByBox;
                if (!editorButton.Visible || drawnByBox)
                {
                    continue;
                }
                int width = editorButton.Width > 0 ? editorButton.Width + 4 : 18;
                EditorButton pressed = editorButton;
                var button = new Button
                {
                    Padding = Padding.Empty,
                    FlatStyle = FlatStyle.Flat,
                    Image = editorButton.Image,
                    Enabled = editorButton.Enabled,
                    TabStop = false,
                    Bounds = new Rectangle(x, 0, width, buttonPanel.Height),
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left,
                };
                button.FlatAppearance.BorderSize = editorButton.Image != null ? 0 : 1;
                button.FlatAppearance.BorderColor = SystemColors.ControlDark;
                if (editorButton.Image == null)
                {
                    button.Paint += (s, e) => DrawGlyph(e.Graphics, ((Control)s).ClientRectangle, pressed);
                }
                button.Click += (s, e) => OnButtonPressed(new ButtonPressedEventArgs(pressed));
                Utils.ToolTipController.Attach(button, toolTipController, editorButton.SuperTip, editorButton.ToolTip);
                buttonPanel.Controls.Add(button);
                x += width;
            }
            buttonPanel.Width = x;
        }

        /// <summary>A button without an image shows its kind: an arrow to drop down, a cross to close, else its caption.</summary>
        private static void DrawGlyph(Graphics graphics, Rectangle bounds, EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown)
            {
                DrawArrow(graphics, bounds);
                return;
            }
            string text = button.Kind == ButtonPredefines.Close ? "x" : string.IsNullOrEmpty(button.Caption) ? "..." : button.Caption;
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                graphics.DrawString(text, SystemFonts.DefaultFont, SystemBrushes.ControlText, bounds, format);
            }
        }

        /// <summary>A small downward arrow at the middle of the right 14 pixels of the bounds.</summary>
        internal static void DrawArrow(Graphics graphics, Rectangle bounds)
        {
            int x = bounds.Right - 8;
            int y = bounds.Top + bounds.Height / 2 - 1;
            graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x - 3, y), new Point(x + 4, y), new Point(x, y + 4) });
        }

        /// <summary>A button of the editor was pressed: the settings' ButtonClick handlers hear of it.</summary>
        internal virtual void OnButtonPressed(ButtonPressedEventArgs e)
        {
            ((RepositoryItemButtonEdit)properties).RaiseButtonClick(this, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            properties.RaiseKeyDown(this, e);
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            properties.RaiseKeyPress(this, e);
            base.OnKeyPress(e);
        }

        protected override void OnClick(EventArgs e)
        {
            properties.RaiseClick(this, e);
            base.OnClick(e);
        }

        /// <summary>Focus given to the editor goes on to its box; the box reports its focus as the editor's.</summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (box != null && box.CanFocus)
            {
                redirectingFocus = true;
                box.Focus();
                redirectingFocus = false;
            }
            else
            {
                base.OnGotFocus(e);
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (!redirectingFocus)
            {
                base.OnLostFocus(e);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            ApplyProperties();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ErrorDisplay.Show(this, null);
            }
            base.Dispose(disposing);
        }
    }
}
