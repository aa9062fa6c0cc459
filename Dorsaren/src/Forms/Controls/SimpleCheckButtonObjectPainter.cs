/*
 * Custom painting for DevExpress check buttons. SimpleCheckButtonViewInfo returns an editor button
 * painter wrapping SimpleCheckButtonObjectPainter. That painter fills the whole rectangle with the
 * hot background on hover. When pressed it draws a hot border around an inner area filled with the
 * normal background, and when normal it draws a border around a filled rectangle inset by one
 * pixel. A pressed button gets a bold caption, no selected frame is drawn, and disabled captions
 * are not shifted.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace  Dorsaren.Forms.Controls
{
    /// <summary>  A Style for the Checkbuttons in the left-hand search filter </summary>
    class SimpleCheckButtonViewInfo:CheckButtonViewInfo
    {
        public SimpleCheckButtonViewInfo(CheckButton owner) : base(owner)
        {
        }

        protected override DevExpress.XtraEditors.Drawing.EditorButtonPainter GetButtonPainter()
        {
            // A new painter instance is returned on every call.
            return new DevExpress.XtraEditors.Drawing.EditorButtonPainter(new SimpleCheckButtonObjectPainter());
        }
    }


    internal class SimpleCheckButtonObjectPainter : UltraFlatButtonObjectPainter
    {
        protected override void DrawHot(ObjectInfoArgs e, AppearanceObject style)
        {
            // Hover is the not-pressed branch of SimpleDrawHot.
            SimpleDrawHot(e, style, false);
        }

        protected void SimpleDrawHot(ObjectInfoArgs e, AppearanceObject style, bool pressed)
        {
            Rectangle bounds = e.Bounds;
            SimpleDrawHot(e, bounds, style, pressed);
        }

        /// <summary>
        /// When pressed, the hot border is drawn on the full rectangle and the area inset 2 pixels
        /// on each side is filled with the normal background; for example, 100x24 bounds give a
        /// 96x20 fill at offset (2, 2). Otherwise the whole rectangle is filled with the hot
        /// background.
        /// </summary>
        protected void SimpleDrawHot(ObjectInfoArgs e, Rectangle rect, AppearanceObject style, bool pressed)
        {
            Rectangle ourer = rect;
            Rectangle inner = ourer;
            inner.Inflate(-2, -2);
            // A disabled button is always painted with the hover look, never the pressed one.
            if (e.State == ObjectState.Disabled)
            {
                pressed = false;
            }
            if (pressed)
            {
                Brush hotBorderBrush = e.Cache.GetSolidBrush(GetHotBorderColor(e, true));
                Brush backBrush = GetNormalBackBrush(e);
                e.Cache.Paint.DrawRectangle(e.Graphics, hotBorderBrush, ourer);
                e.Graphics.FillRectangle(backBrush, inner);
            }
            else
            {
                Brush hotBackBrush = GetHotBackBrush(e, pressed);
                e.Graphics.FillRectangle(hotBackBrush, ourer);
            }

        }
        protected override void DrawNormal(ObjectInfoArgs e, AppearanceObject style)
        {
            Rectangle inner = e.Bounds;
            StyleObjectInfoArgs styleArgs = e as StyleObjectInfoArgs;

            DrawNormalBorder(styleArgs);
            // The fill is inset one pixel on each side so that it leaves the border drawn just
            // before it visible.
            inner.Inflate(-1, -1);

            e.Cache.Paint.FillRectangle(e.Graphics, GetNormalBackBrush(e), inner);
        }
        protected override void DrawPressed(ObjectInfoArgs e, AppearanceObject style)
        {
            SimpleDrawHot(e, style, true);
        }

        /// <summary>
        /// Left empty so that no selection or focus frame is drawn.
        /// </summary>
        protected override void DrawSelectedFrame(ObjectInfoArgs e)
        {

        }

        

        /// <summary> This Overrides the text being Bold when DOWN as this is what we want but using style gave us greyed out out for disabled and hot tracking</summary>
        public override void DrawCaption(ObjectInfoArgs e, string caption, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            // Bitwise test, so the caption is bold whenever the Pressed flag is set, whatever
            // other state flags are combined with it.
            if ((e.State & ObjectState.Pressed)!=0)
            {
                var boldfont = new System.Drawing.Font(font, FontStyle.Bold);
                base.DrawCaption(e,caption,boldfont,brush,bounds,format);
            }
            else
            {
                base.DrawCaption(e, caption, font, brush, bounds, format);
            }
            
        }


        protected override bool AllowShiftDisabledCaption
        {
            get
            {
                // Returning false keeps disabled captions in place instead of shifted.
                return false;
            }
        }
        
    }

}
