// Stand-in for Add-in Express's ADXRibbonCheckBox (AddinExpress.MSO): a ribbon check box (often a menu entry);
// pressing it flips Pressed and raises OnClick.
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXRibbonCheckBox : ADXRibbonComponent
    {
        public ADXRibbonCheckBox(IContainer container) : base(container)
        {
        }

        public event ADXRibbonOnClick_EventHandler OnClick;

        public bool Pressed { get { return Get("Pressed", false); } set { Set("Pressed", value); } }

        public object Tag { get; set; }

        internal void Press()
        {
            Pressed = !Pressed;
            if (OnClick != null)
                ADXAddinModule.CurrentInstance.Run(() => OnClick(this, this, Pressed));
        }
    }
}
