// Stand-in for DevExpress.Utils.Drawing: painters and their arguments, drawing with GDI+ into the
// Graphics they are given.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
    [Flags]
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4 }

    public class XPaint
    {
        public void DrawRectangle(Graphics graphics, Brush brush, Rectangle bounds)
        {
            using (var pen = new Pen(brush))
            {
                graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
        }

        public void FillRectangle(Graphics graphics, Brush brush, Rectangle bounds)
        {
            graphics.FillRectangle(brush, bounds);
        }
    }

    /// <summary>A Graphics with the brushes made for it, released together.</summary>
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();
        private readonly XPaint paint = new XPaint();

        /// <summary>
        /// The constructor is internal in this stub, unlike DevExpress, where any caller can make a
        /// GraphicsCache from a Graphics.
        /// </summary>
        internal GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        internal Graphics Graphics { get; private set; }

        public XPaint Paint { get { return paint; } }

        public Brush GetSolidBrush(Color color)
        {
            SolidBrush brush;
            if (!brushes.TryGetValue(color, out brush))
            {
                brush = new SolidBrush(color);
                brushes.Add(color, brush);
            }
            return brush;
        }

        /// <summary>
        /// Dispose can be called only through IDisposable in this stub, unlike DevExpress, where
        /// GraphicsCache.Dispose is public.
        /// </summary>
        void IDisposable.Dispose()
        {
            foreach (var brush in brushes.Values)
            {
                brush.Dispose();
            }
            brushes.Clear();
        }
    }

    public class ObjectInfoArgs
    {
        internal ObjectInfoArgs(GraphicsCache cache, Rectangle bounds, ObjectState state)
        {
            Cache = cache;
            Bounds = bounds;
            State = state;
        }

        /// <summary>
        /// Bounds, Cache and State are set only through the constructor in this stub, unlike
        /// DevExpress, where ObjectInfoArgs has public setters for them.
        /// </summary>
        public Rectangle Bounds { get; private set; }
        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public ObjectState State { get; private set; }
    }

    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
        internal StyleObjectInfoArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, ObjectState state)
            : base(cache, bounds, state)
        {
            Appearance = appearance ?? new AppearanceObject();
        }

        internal AppearanceObject Appearance { get; private set; }
    }

    public class OpenCloseButtonInfoArgs : StyleObjectInfoArgs
    {
        public OpenCloseButtonInfoArgs(GraphicsCache cache, Rectangle bounds, bool opened, AppearanceObject appearance, ObjectState state)
            : base(cache, bounds, appearance, state)
        {
            Opened = opened;
        }

        internal bool Opened { get; private set; }
    }

    public class ObjectPainter
    {
        /// <summary>Draws the object the arguments describe; the plain painter draws nothing.</summary>
        public virtual void DrawObject(ObjectInfoArgs e)
        {
        }
    }

    /// <summary>Draws the [+]/[-] box of a group row.</summary>
    internal class OpenCloseButtonPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            var args = e as OpenCloseButtonInfoArgs;
            Rectangle r = e.Bounds;
            e.Graphics.FillRectangle(Brushes.White, r);
            e.Cache.Paint.DrawRectangle(e.Graphics, Brushes.Gray, r);
            int midY = r.Y + r.Height / 2;
            int midX = r.X + r.Width / 2;
            e.Graphics.DrawLine(Pens.Black, r.X + 2, midY, r.Right - 3, midY);
            if (args == null || !args.Opened)
            {
                e.Graphics.DrawLine(Pens.Black, midX, r.Y + 2, midX, r.Bottom - 3);
            }
        }
    }

    /// <summary>A flat button: a plain fill with a thin border, a darker fill while hot or pressed.</summary>
    public class UltraFlatButtonObjectPainter : ObjectPainter
    {
        public override void DrawObject(ObjectInfoArgs e)
        {
            var styleArgs = e as StyleObjectInfoArgs;
            AppearanceObject style = styleArgs != null ? styleArgs.Appearance : new AppearanceObject();
            if ((e.State & ObjectState.Pressed) != 0)
            {
                DrawPressed(e, style);
            }
            else if ((e.State & ObjectState.Hot) != 0)
            {
                DrawHot(e, style);
            }
            else
            {
                DrawNormal(e, style);
            }
        }

        protected virtual void DrawNormal(ObjectInfoArgs e, AppearanceObject style)
        {
            e.Graphics.FillRectangle(GetNormalBackBrush(e), e.Bounds);
            DrawNormalBorder(e as StyleObjectInfoArgs);
        }

        protected virtual void DrawHot(ObjectInfoArgs e, AppearanceObject style)
        {
            e.Graphics.FillRectangle(GetHotBackBrush(e, false), e.Bounds);
            e.Cache.Paint.DrawRectangle(e.Graphics, e.Cache.GetSolidBrush(GetHotBorderColor(e, false)), e.Bounds);
        }

        protected virtual void DrawPressed(ObjectInfoArgs e, AppearanceObject style)
        {
            e.Graphics.FillRectangle(GetHotBackBrush(e, true), e.Bounds);
            e.Cache.Paint.DrawRectangle(e.Graphics, e.Cache.GetSolidBrush(GetHotBorderColor(e, true)), e.Bounds);
        }

        protected virtual void DrawSelectedFrame(ObjectInfoArgs e)
        {
            Rectangle r = e.Bounds;
            r.Inflate(-2, -2);
            ControlPaint.DrawFocusRectangle(e.Graphics, r);
        }

        public virtual void DrawCaption(ObjectInfoArgs e, string caption, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            if (AllowShiftDisabledCaption && (e.State & ObjectState.Disabled) != 0)
            {
                bounds.Offset(1, 1);
            }
            e.Graphics.DrawString(caption, font, brush, bounds, format);
        }

        protected virtual bool AllowShiftDisabledCaption
        {
            get { return true; }
        }

        protected Color GetHotBorderColor(ObjectInfoArgs e, bool pressed)
        {
            return pressed ? SystemColors.Highlight : SystemColors.HotTrack;
        }

        protected Brush GetNormalBackBrush(ObjectInfoArgs e)
        {
            var styleArgs = e as StyleObjectInfoArgs;
            Color back = styleArgs != null && !styleArgs.Appearance.BackColor.IsEmpty ? styleArgs.Appearance.BackColor : SystemColors.Control;
            return e.Cache.GetSolidBrush(back);
        }

        protected Brush GetHotBackBrush(ObjectInfoArgs e, bool pressed)
        {
            return e.Cache.GetSolidBrush(pressed ? SystemColors.ControlDark : SystemColors.ControlLight);
        }

        protected void DrawNormalBorder(StyleObjectInfoArgs e)
        {
            if (e != null)
            {
                Color border = e.Appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : e.Appearance.BorderColor;
                e.Cache.Paint.DrawRectangle(e.Graphics, e.Cache.GetSolidBrush(border), e.Bounds);
            }
        }
    }
}
