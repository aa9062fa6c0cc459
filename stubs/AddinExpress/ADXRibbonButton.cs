// Stand-in for Add-in Express's ADXRibbonButton (AddinExpress.MSO): a ribbon button, a toggle button when ToggleButton
// is set; pressing it raises OnClick.
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXRibbonButton : ADXRibbonComponent
    {
        public ADXRibbonButton(IContainer container) : base(container)
        {
        }

        public event ADXRibbonOnClick_EventHandler OnClick;

        public bool ShowCaption { get { return Get("ShowCaption", true); } set { Set("ShowCaption", value); } }

        public bool ToggleButton { get { return Get("ToggleButton", false); } set { Set("ToggleButton", value); } }

        public bool Pressed { get { return Get("Pressed", false); } set { Set("Pressed", value); } }

        /// <summary>
        /// What the host does when the user presses the button.
        /// </summary>
        internal void Press()
        {
            if (ToggleButton)
                Pressed = !Pressed;
            if (OnClick != null)
                ADXAddinModule.CurrentInstance.Run(() => OnClick(this, this, Pressed));
        }
    }
}
