// Stand-in for Add-in Express's ADXCommandBar (AddinExpress.MSO): a toolbar of the host window (Outlook 2007 and
// earlier), shown by the stand-in's explorer window.
using System;
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXCommandBar : Component
    {
        readonly ADXBaseControlCollection controls;
        bool visible = true, enabled = true;
        internal event EventHandler Changed;

        public ADXCommandBar(IContainer container)
        {
            if (container != null)
                container.Add(this);
            controls = new ADXBaseControlCollection(OnChanged);
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public ADXBaseControlCollection Controls { get { return controls; } }

        public string CommandBarName { get; set; }

        public string CommandBarTag { get; set; }

        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }

        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }

        /// <summary>
        /// Only stored here; Add-in Express passes Position and Temporary to Office to dock the bar
        /// and delete it at exit.
        /// </summary>
        public ADXMsoBarPosition Position { get; set; }

        public bool Temporary { get; set; }

        public int UpdateCounter { get; set; }
    }
}
