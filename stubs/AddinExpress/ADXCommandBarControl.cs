// Stand-in for Add-in Express's ADXCommandBarControl (AddinExpress.MSO): what the controls of a command bar (Outlook
// 2007 and earlier) or context menu have in common. The values set are kept and reported (Changed) to the window.
using System;
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXCommandBarControl : Component
    {
        string caption = "", tooltipText = "";
        bool visible = true, enabled = true;
        internal event EventHandler Changed;

        public ADXCommandBarControl()
        {
        }

        public ADXCommandBarControl(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public ADXCommandBarButton AsButton { get { return this as ADXCommandBarButton; } }

        public ADXCommandBarPopup AsPopup { get { return this as ADXCommandBarPopup; } }

        public ADXCommandBarAdvancedControl AsAdvancedControl { get { return this as ADXCommandBarAdvancedControl; } }

        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }

        public string TooltipText { get { return tooltipText; } set { tooltipText = value; OnChanged(); } }

        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }

        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }

        public bool BeginGroup { get; set; }

        /// <summary>
        /// Unique for each control unless the add-in sets it.
        /// </summary>
        public string ControlTag { get; set; } = Guid.NewGuid().ToString();

        public bool Temporary { get; set; }

        /// <summary>
        /// Where the window shows the control, in screen pixels (0 while it is not shown).
        /// </summary>
        public int Left { get; internal set; }

        public int Top { get; internal set; }

        public int Height { get; set; }

        public int Width { get; set; }

        /// <summary>
        /// Brings the control's changed settings to the window.
        /// </summary>
        public void UpdateControlObj(object module)
        {
            OnChanged();
        }
    }
}
