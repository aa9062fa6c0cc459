// Stand-in for what Add-in Express's ribbon controls (AddinExpress.MSO) have in common: the values the add-in sets
// on them, kept and reported (Changed) to the window that shows them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    /// <summary>
    /// Keeps each property in one name-keyed dictionary, so a name never set reads as its getter's
    /// fixed default, and every set, even of an unchanged value, raises Changed, which the host
    /// window answers with a rebuild.
    /// </summary>
    public abstract class ADXRibbonComponent : Component, IRibbonControl
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal event EventHandler Changed;

        protected ADXRibbonComponent(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        internal T Get<T>(string name, T defaultValue)
        {
            object value;
            return values.TryGetValue(name, out value) ? (T)value : defaultValue;
        }

        internal void Set(string name, object value)
        {
            values[name] = value;
            OnChanged();
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public string Id { get { return Get("Id", ""); } set { Set("Id", value); } }

        public string Caption { get { return Get("Caption", ""); } set { Set("Caption", value); } }

        public bool Visible { get { return Get("Visible", true); } set { Set("Visible", value); } }

        public bool Enabled { get { return Get("Enabled", true); } set { Set("Enabled", value); } }

        public ADXRibbons Ribbons { get { return Get("Ribbons", ADXRibbons.msrOutlookExplorer); } set { Set("Ribbons", value); } }

        public ImageList ImageList { get { return Get<ImageList>("ImageList", null); } set { Set("ImageList", value); } }

        public int Image { get { return Get("Image", -1); } set { Set("Image", value); } }

        public Color ImageTransparentColor { get { return Get("ImageTransparentColor", Color.Transparent); } set { Set("ImageTransparentColor", value); } }

        public string ImageMso { get { return Get("ImageMso", ""); } set { Set("ImageMso", value); } }

        public ADXRibbonXControlSize Size { get { return Get("Size", ADXRibbonXControlSize.Regular); } set { Set("Size", value); } }

        public string ScreenTip { get { return Get("ScreenTip", ""); } set { Set("ScreenTip", value); } }

        public string SuperTip { get { return Get("SuperTip", ""); } set { Set("SuperTip", value); } }
    }
}
