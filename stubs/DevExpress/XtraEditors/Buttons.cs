// Stand-in for the DevExpress buttons (DevExpress.XtraEditors SimpleButton, CheckButton,
// DropDownButton): a WinForms Button; the border style picks its flat style, the appearance its
// colours, font and alignment.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Unlike DevExpress, whose SimpleButton derives from its own base control classes, this stub
    /// derives from the WinForms Button. Button members such as FlatStyle, FlatAppearance,
    /// ImageAlign and TextImageRelation therefore come with it, and the properties here are set
    /// through them.
    /// </summary>
    public class SimpleButton : Button
    {
        private readonly AppearanceObject appearance;
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private BorderStyles buttonStyle;
        private ImageLocation imageLocation;
        private SuperToolTip superTip;
        private string toolTip;
        private ToolTipController toolTipController;
        private BaseStyleControlViewInfo viewInfo;

        public SimpleButton()
        {
            appearance = AppearanceObject.For(this);
            appearance.Changed += (s, e) =>
            {
                TextAlign = appearance.TextOptions.ToContentAlignment(ContentAlignment.MiddleCenter);
                ApplyButtonStyle();
            };
            ImageLocation = ImageLocation.Default;
        }

        public AppearanceObject Appearance { get { return appearance; } }
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        /// <summary>A button that takes no focus when clicked and is passed over by Tab.</summary>
        public bool AllowFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set
            {
                SetStyle(ControlStyles.Selectable, value);
                TabStop = value;
            }
        }

        public BorderStyles ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                ApplyButtonStyle();
            }
        }

        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                ImageAlign = value == ImageLocation.MiddleCenter || value == ImageLocation.BeforeText ? ContentAlignment.MiddleCenter
                    : value == ImageLocation.MiddleRight ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                TextImageRelation = value == ImageLocation.MiddleCenter ? TextImageRelation.Overlay
                    : value == ImageLocation.MiddleRight ? TextImageRelation.TextBeforeImage : TextImageRelation.ImageBeforeText;
            }
        }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set { superTip = value; ToolTipController.Attach(this, toolTipController, superTip, toolTip); }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; ToolTipController.Attach(this, toolTipController, superTip, toolTip); }
        }

        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set { toolTipController = value; ToolTipController.Attach(this, toolTipController, superTip, toolTip); }
        }

        internal BaseStyleControlViewInfo ViewInfo
        {
            get { return viewInfo ?? (viewInfo = CreateViewInfo()); }
        }

        protected virtual BaseStyleControlViewInfo CreateViewInfo()
        {
            return new SimpleButtonViewInfo(this);
        }

        /// <summary>Takes the current pointer state; redraws at once when asked to.</summary>
        public void UpdateViewInfoState(bool redraw)
        {
            if (ViewInfo != null && redraw)
            {
                Invalidate();
            }
        }

        /// <summary>Default and Simple styles draw a raised or framed button; the flat styles a borderless one.</summary>
        private void ApplyButtonStyle()
        {
            FlatStyle = buttonStyle == BorderStyles.Default ? FlatStyle.Standard : FlatStyle.Flat;
            FlatAppearance.BorderSize = buttonStyle == BorderStyles.Simple ? 1 : 0;
            FlatAppearance.BorderColor = appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : appearance.BorderColor;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdateViewInfoState(false);
        }

        /// <summary>A button with an image and no text has a WinForms button's face and border under the image, which may show nothing.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Image != null && Text.Length == 0)
            {
                ControlPaint.DrawButton(e.Graphics, ClientRectangle, Enabled ? ButtonState.Normal : ButtonState.Inactive);
            }
            base.OnPaint(e);
        }
    }

    /// <summary>A button that stays pressed: each click turns Checked over; a checked button is framed.</summary>
    public class CheckButton : SimpleButton
    {
        private bool isChecked;

        /// <summary>
        /// The stub makes Checked internal, so it can't be set from outside this assembly, whereas
        /// DevExpress's CheckButton has a public Checked property. Here it changes only through
        /// this setter or a click, and each change just repaints.
        /// </summary>
        internal bool Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                Invalidate();
            }
        }

        protected override BaseStyleControlViewInfo CreateViewInfo()
        {
            return new CheckButtonViewInfo(this);
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (isChecked)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.Highlight, ButtonBorderStyle.Solid);
            }
        }
    }

    /// <summary>A button with a drop-down arrow at its right edge; a click on the arrow raises ArrowButtonClick instead of Click.</summary>
    public class DropDownButton : SimpleButton
    {
        private const int ArrowWidth = 14;
        private bool onArrow;

        public event EventHandler ArrowButtonClick;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            onArrow = e.X >= Width - ArrowWidth;
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (onArrow)
            {
                onArrow = false;
                if (ArrowButtonClick != null)
                {
                    ArrowButtonClick(this, e);
                }
                return;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            EditorControl.DrawArrow(e.Graphics, ClientRectangle);
        }
    }
}
