// Stand-in for DevExpress.Utils (appearance settings, tool tips, image collections, format info):
// plain classes whose values are mapped onto the WinForms controls that use them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum FormatType { None, DateTime, Custom }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum ToolTipIconType { None, Information }

    public enum ToolTipLocation { Default, BottomCenter, BottomRight }

    public enum ToolTipType { Default, SuperTip }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;

        internal event EventHandler Changed;

        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; Raise(); } }
        public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; Raise(); } }
        public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; Raise(); } }

        private void Raise()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>The WinForms alignment these options give, or the fallback where none is set.</summary>
        internal ContentAlignment ToContentAlignment(ContentAlignment fallback)
        {
            // ContentAlignment values are one bit per cell, four bits per row.
            int bit = (int)Math.Round(Math.Log((int)fallback, 2));
            int column = hAlignment == HorzAlignment.Default ? bit % 4 : (int)hAlignment - 1;
            int row = vAlignment == VertAlignment.Top ? 0 : bit / 4;
            return (ContentAlignment)(1 << (row * 4 + column));
        }
    }

    /// <summary>
    /// Colours, font and alignment of a control part. Every change is reported, and the owning
    /// control puts the values on its WinForms properties (a value counts once it is set).
    /// </summary>
    public class AppearanceObject
    {
        private Color backColor;
        private Color backColor2;
        private Color borderColor;
        private Color foreColor;
        private Font font;
        private LinearGradientMode gradientMode;
        private Image image;
        private readonly AppearanceOptions options = new AppearanceOptions();
        private readonly TextOptions textOptions = new TextOptions();

        internal event EventHandler Changed;

        public AppearanceObject()
        {
            textOptions.Changed += (s, e) => Raise();
        }

        public Color BackColor { get { return backColor; } set { backColor = value; Raise(); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; Raise(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Raise(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Raise(); } }
        public Font Font { get { return font; } set { font = value; Raise(); } }
        public LinearGradientMode GradientMode { get { return gradientMode; } set { gradientMode = value; Raise(); } }
        public Image Image { get { return image; } set { image = value; Raise(); } }
        public AppearanceOptions Options { get { return options; } }
        public TextOptions TextOptions { get { return textOptions; } }

        private void Raise()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>A new appearance whose values are put on the control whenever they change.</summary>
        internal static AppearanceObject For(Control control)
        {
            var appearance = new AppearanceObject();
            appearance.Changed += (s, e) => appearance.ApplyTo(control);
            // Its own colour, not its parent's (WinForms' ambient ForeColor), until its appearance sets one.
            control.ForeColor = control.ForeColor;
            return appearance;
        }

        internal void ApplyTo(Control control)
        {
            if (!backColor.IsEmpty && control.BackColor != backColor)
            {
                try
                {
                    control.BackColor = backColor;
                }
                catch (ArgumentException)
                {
                    // The control takes no transparent colour; its own background stays.
                }
            }
            if (!foreColor.IsEmpty)
            {
                control.ForeColor = foreColor;
            }
            if (font != null)
            {
                control.Font = font;
            }
        }

        /// <summary>Fills the rectangle with the back colour, or the gradient to BackColor2 where one is set.</summary>
        internal void FillBackground(Graphics graphics, Rectangle bounds)
        {
            if (backColor2.IsEmpty || backColor.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            using (var brush = new LinearGradientBrush(bounds, backColor, backColor2, gradientMode))
            {
                graphics.FillRectangle(brush, bounds);
            }
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class FormatInfo
    {
        public IFormatProvider Format { get; set; }
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }

        /// <summary>The text a value shows with: through the custom formatter, or the format string.</summary>
        internal string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }
            var formatter = Format == null ? null : Format.GetFormat(typeof(ICustomFormatter)) as ICustomFormatter;
            if (FormatType == FormatType.Custom && formatter != null)
            {
                return formatter.Format(FormatString, value, Format);
            }
            var formattable = value as IFormattable;
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && formattable != null)
            {
                return formattable.ToString(FormatString, Format);
            }
            return Convert.ToString(value);
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        internal Keys Key { get; private set; }
    }

    /// <summary>
    /// The images of an ImageCollection as they are kept in a form's resources: a WinForms image
    /// list stream under the name ImageStream.
    /// </summary>
    [Serializable]
    public class ImageCollectionStreamer : ISerializable
    {
        private readonly ImageListStreamer stream;

        protected ImageCollectionStreamer(SerializationInfo info, StreamingContext context)
        {
            stream = (ImageListStreamer)info.GetValue("ImageStream", typeof(ImageListStreamer));
        }

        internal IEnumerable<Image> Images
        {
            get
            {
                using (var list = new ImageList { ImageStream = stream })
                {
                    return list.Images.Cast<Image>().ToList();
                }
            }
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ImageStream", stream);
        }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        internal readonly List<Image> Images = new List<Image>();

        public ImageCollection(IContainer container)
        {
            container.Add(this);
        }

        public ImageCollectionStreamer ImageStream
        {
            set
            {
                Images.Clear();
                if (value != null)
                {
                    Images.AddRange(value.Images);
                }
            }
        }

        internal Image this[int index]
        {
            get { return index >= 0 && index < Images.Count ? Images[index] : null; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>One line of a super tool tip; title and separator lines are kinds of it.</summary>
    public class ToolTipItem
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public AppearanceObject Appearance { get { return appearance; } }
        public Font Font { get; set; }
        public Image Image { get; set; }
        public int ImageToTextDistance { get; set; }
        public int LeftIndent { get; set; }
        public string Text { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class ToolTipSeparatorItem : ToolTipItem
    {
    }

    public class ToolTipItemCollection : Collection<ToolTipItem>
    {
    }

    public class SuperToolTip
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly ToolTipItemCollection items = new ToolTipItemCollection();

        public AppearanceObject Appearance { get { return appearance; } }
        public ToolTipItemCollection Items { get { return items; } }
        public int MaxWidth { get; set; }

        /// <summary>The tip as plain text: its lines in order, a separator as an empty line.</summary>
        internal string ToText()
        {
            return string.Join(Environment.NewLine, items.Select(i => i is ToolTipSeparatorItem ? string.Empty : i.Text ?? string.Empty)).Trim();
        }
    }

    /// <summary>
    /// Shows the tips of its client controls through a WinForms ToolTip, and hints (ShowHint) in a
    /// small pop-up at the pointer that closes after AutoPopDelay or on HideHint.
    /// </summary>
    public class ToolTipController : Component
    {
        private static ToolTipController defaultController;
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly AppearanceObject appearanceTitle = new AppearanceObject();
        private readonly ToolTip tips = new ToolTip();
        private ToolStripDropDown hint;
        private Timer hintTimer;

        public ToolTipController()
        {
            AutoPopDelay = 5000;
        }

        public ToolTipController(IContainer container) : this()
        {
            container.Add(this);
        }

        public static ToolTipController DefaultController
        {
            get { return defaultController ?? (defaultController = new ToolTipController()); }
        }

        public AppearanceObject Appearance { get { return appearance; } }
        public AppearanceObject AppearanceTitle { get { return appearanceTitle; } }
        public int AutoPopDelay { get { return tips.AutoPopDelay; } set { tips.AutoPopDelay = value; } }
        public int InitialDelay { get { return tips.InitialDelay; } set { tips.InitialDelay = value; } }
        public int ReshowDelay { get { return tips.ReshowDelay; } set { tips.ReshowDelay = value; } }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipType ToolTipType { get; set; }

        public void SetSuperTip(Control control, SuperToolTip superTip)
        {
            SetToolTip(control, superTip == null ? null : superTip.ToText());
        }

        public void SetToolTip(Control control, string toolTip)
        {
            tips.SetToolTip(control, string.IsNullOrEmpty(toolTip) ? null : toolTip);
        }

        public void SetToolTipIconType(Control control, ToolTipIconType type)
        {
            tips.ToolTipIcon = type == ToolTipIconType.Information ? ToolTipIcon.Info : ToolTipIcon.None;
        }

        public void RemoveClientControl(Control control)
        {
            tips.SetToolTip(control, null);
        }

        public void ShowHint(string toolTip)
        {
            ShowHint(toolTip, null, Cursor.Position);
        }

        public void ShowHint(string toolTip, Point screenPoint)
        {
            ShowHint(toolTip, null, screenPoint);
        }

        public void ShowHint(string toolTip, string title)
        {
            ShowHint(toolTip, title, Cursor.Position);
        }

        private void ShowHint(string toolTip, string title, Point screenPoint)
        {
            HideHint();
            if (string.IsNullOrEmpty(toolTip) && string.IsNullOrEmpty(title))
            {
                return;
            }
            hint = new ToolStripDropDown { AutoClose = false };
            if (!string.IsNullOrEmpty(title))
            {
                hint.Items.Add(new ToolStripLabel(title) { Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Bold) });
            }
            hint.Items.Add(new ToolStripLabel(toolTip));
            // Below and to the right of the pointer, as a tool tip shows. Made visible, not shown with Show: Mono's
            // drop-down takes the keyboard as Show opens it, and keeps it after Close, which a hint must not.
            hint.Location = new Point(screenPoint.X + (ToolTipLocation == ToolTipLocation.BottomCenter ? 0 : 12), screenPoint.Y + 18);
            hint.Visible = true;
            hintTimer = new Timer { Interval = Math.Max(1, AutoPopDelay) };
            hintTimer.Tick += (s, e) => HideHint();
            hintTimer.Start();
        }

        public void HideHint()
        {
            if (hintTimer != null)
            {
                hintTimer.Dispose();
                hintTimer = null;
            }
            if (hint != null)
            {
                hint.Close();
                hint.Dispose();
                hint = null;
            }
        }

        /// <summary>Shows a control's own tip text through the controller it names, or the default one.</summary>
        internal static void Attach(Control control, ToolTipController controller, SuperToolTip superTip, string toolTip)
        {
            string text = superTip != null ? superTip.ToText() : toolTip;
            (controller ?? DefaultController).SetToolTip(control, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                HideHint();
                tips.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
