// Stand-in for the DevExpress forms, panels and simple controls (DevExpress.XtraEditors XtraForm,
// XtraUserControl, PanelControl, GroupControl, PopupContainerControl, XtraScrollableControl,
// LabelControl, ListBoxControl, SplitContainerControl, SplitterControl, VScrollBar, LabelAutoSizeMode,
// ImageLocation):
// the matching WinForms control with its appearance put on its colours, font and alignment.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Each control here is the matching WinForms control plus an AppearanceObject from
    /// AppearanceObject.For; where its Changed event is handled, it repaints the panel or realigns
    /// the label. PanelControl paints the appearance background and a one-pixel border, and narrows
    /// DisplayRectangle by that border and by CaptionHeight, which GroupControl sets to its caption
    /// line. LabelControl refits its height after text, font or size changes in Vertical mode.
    /// SplitContainerControl maps SplitterPosition onto SplitterDistance and cancels splitter moves
    /// that would leave a panel below its MinSize.
    /// </summary>
    public enum LabelAutoSizeMode { Default, None, Vertical }

    public enum ImageLocation { Default, MiddleLeft, MiddleCenter, MiddleRight, BeforeText }

    public class XtraForm : Form
    {
        private readonly AppearanceObject appearance;
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public XtraForm()
        {
            appearance = AppearanceObject.For(this);
        }

        public AppearanceObject Appearance { get { return appearance; } }
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
    }

    public class XtraUserControl : UserControl
    {
        private readonly AppearanceObject appearance;
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public XtraUserControl()
        {
            appearance = AppearanceObject.For(this);
        }

        public AppearanceObject Appearance { get { return appearance; } }
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
    }

    public class XtraScrollableControl : ScrollableControl
    {
        private readonly AppearanceObject appearance;

        public XtraScrollableControl()
        {
            appearance = AppearanceObject.For(this);
            AutoScroll = true;
        }

        public AppearanceObject Appearance { get { return appearance; } }
    }

    /// <summary>
    /// A panel that paints its gradient (BackColor to BackColor2), its appearance image as tiled
    /// background, and a one-pixel border in BorderColor.
    /// </summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private readonly AppearanceObject appearance;
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private BorderStyles borderStyle;

        public PanelControl()
        {
            appearance = AppearanceObject.For(this);
            appearance.Changed += (s, e) =>
            {
                if (appearance.Image != null)
                {
                    BackgroundImage = appearance.Image;
                }
                Invalidate();
            };
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public AppearanceObject Appearance { get { return appearance; } }
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
        public ContentAlignment ContentImageAlignment { get; set; }
        public bool UseDisabledStatePainter { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                PerformLayout();
                Invalidate();
            }
        }

        /// <summary>Children keep clear of the border (and a caption line where one is shown).</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle area = base.DisplayRectangle;
                int border = borderStyle == BorderStyles.NoBorder ? 0 : 1;
                return new Rectangle(area.X + border, area.Y + border + CaptionHeight, area.Width - 2 * border, area.Height - 2 * border - CaptionHeight);
            }
        }

        internal virtual int CaptionHeight
        {
            get { return 0; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            appearance.FillBackground(e.Graphics, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderStyle != BorderStyles.NoBorder)
            {
                Color border = appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : appearance.BorderColor;
                using (var pen = new Pen(border))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }

    /// <summary>A panel with its Text as a caption line at the top, unless ShowCaption is off.</summary>
    public class GroupControl : PanelControl
    {
        private bool showCaption = true;

        public bool ShowCaption
        {
            get { return showCaption; }
            set
            {
                showCaption = value;
                PerformLayout();
                Invalidate();
            }
        }

        internal override int CaptionHeight
        {
            get { return showCaption ? Font.Height + 6 : 0; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (showCaption)
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, new Point(4, 3), ForeColor);
            }
        }
    }

    /// <summary>Hidden where it is placed; it shows in its editor's drop-down.</summary>
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl()
        {
            Visible = false;
        }
    }

    public class LabelControl : Label
    {
        private readonly AppearanceObject appearance;
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private LabelAutoSizeMode autoSizeMode;
        private SuperToolTip superTip;
        private string toolTip;

        public LabelControl()
        {
            appearance = AppearanceObject.For(this);
            appearance.Changed += (s, e) => TextAlign = appearance.TextOptions.ToContentAlignment(ContentAlignment.TopLeft);
            AutoSize = true;
        }

        public AppearanceObject Appearance { get { return appearance; } }
        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }

        /// <summary>Default: the label fits its text; None: its size stays; Vertical: its height fits the wrapped text.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default;
                FitHeight();
            }
        }

        /// <summary>
        /// Only two states are kept, so a set value may read back differently: Default reads back
        /// as NoBorder, and HotFlat or UltraFlat as Simple, whereas DevExpress returns the value
        /// that was set.
        /// </summary>
        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple; }
            set { base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set { superTip = value; Utils.ToolTipController.Attach(this, null, superTip, toolTip); }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; Utils.ToolTipController.Attach(this, null, superTip, toolTip); }
        }

        private void FitHeight()
        {
            if (autoSizeMode == LabelAutoSizeMode.Vertical && Width > 0)
            {
                int height = TextRenderer.MeasureText(Text, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak).Height + Padding.Vertical;
                if (height != Height)
                {
                    Height = height;
                }
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        private readonly AppearanceObject appearance;

        public ListBoxControl()
        {
            appearance = AppearanceObject.For(this);
            // One pixel, as DevExpress draws it: callers size a list to its items plus 2 (Mono's 3D border leaves a
            // list so sized no room for one item and then fails selecting it).
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public AppearanceObject Appearance { get { return appearance; } }

        /// <summary>
        /// Default, HotFlat and UltraFlat all give a single line and read back as Simple, whereas
        /// DevExpress returns the value that was set.
        /// </summary>
        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        /// <summary>Reads the DataSource's items again (a plain list does not tell of its changes).</summary>
        public new void ResetBindings()
        {
            if (DataManager != null)
            {
                DataManager.Refresh();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public enum SplitFixedPanel { None, Panel1, Panel2 }

    /// <summary>One side of a split container: its controls and the least size it keeps when the splitter moves.</summary>
    public class SplitGroupPanel
    {
        /// <summary>
        /// This is a plain object around the WinForms SplitterPanel, not a control as in
        /// DevExpress, so it offers only Controls, Height and MinSize, and the panel cannot be
        /// sized, shown or hidden through it.
        /// </summary>
        private readonly SplitterPanel panel;

        internal SplitGroupPanel(SplitterPanel panel)
        {
            this.panel = panel;
        }

        public Control.ControlCollection Controls { get { return panel.Controls; } }
        public int Height { get { return panel.Height; } }
        public int MinSize { get; set; }
    }

    /// <summary>
    /// A WinForms SplitContainer; Horizontal puts the panels side by side, and SplitterPosition is
    /// the size of the fixed panel (of the first where none is fixed), kept within the panels' least sizes.
    /// </summary>
    public class SplitContainerControl : SplitContainer
    {
        private readonly SplitGroupPanel panel1;
        private readonly SplitGroupPanel panel2;

        public SplitContainerControl()
        {
            panel1 = new SplitGroupPanel(base.Panel1);
            panel2 = new SplitGroupPanel(base.Panel2);
            Panel1MinSize = 0;
            Panel2MinSize = 0;
            Horizontal = true;
            SplitterMoving += (s, e) =>
            {
                int position = Orientation == Orientation.Vertical ? e.SplitX : e.SplitY;
                e.Cancel = position < panel1.MinSize || Length - position - SplitterWidth < panel2.MinSize;
            };
        }

        public new SplitGroupPanel Panel1 { get { return panel1; } }
        public new SplitGroupPanel Panel2 { get { return panel2; } }
        public Rectangle SplitterBounds { get { return SplitterRectangle; } }

        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        public new SplitFixedPanel FixedPanel
        {
            get { return (SplitFixedPanel)base.FixedPanel; }
            set { base.FixedPanel = (FixedPanel)value; }
        }

        public int SplitterPosition
        {
            get { return FixedPanel == SplitFixedPanel.Panel2 ? Length - SplitterDistance - SplitterWidth : SplitterDistance; }
            set
            {
                int distance = FixedPanel == SplitFixedPanel.Panel2 ? Length - value - SplitterWidth : value;
                int most = Length - SplitterWidth - panel2.MinSize;
                distance = Math.Max(panel1.MinSize, Math.Min(most, distance));
                if (distance > 0 && distance <= most)
                {
                    SplitterDistance = distance;
                }
            }
        }

        private int Length
        {
            get { return Orientation == Orientation.Vertical ? Width : Height; }
        }
    }

    public class SplitterControl : Splitter
    {
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public UserLookAndFeel LookAndFeel { get { return lookAndFeel; } }
    }

    public class VScrollBar : System.Windows.Forms.VScrollBar
    {
    }
}
