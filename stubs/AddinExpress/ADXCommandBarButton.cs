// Stand-in for Add-in Express's ADXCommandBarButton (AddinExpress.MSO): a command bar or context menu button;
// pressing it raises Click.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    public class ADXCommandBarButton : ADXCommandBarControl
    {
        ADXMsoButtonState state;
        int image = -1;

        public ADXCommandBarButton()
        {
        }

        public ADXCommandBarButton(IContainer container) : base(container)
        {
        }

        public event ADXClick_EventHandler Click;

        public int BeforeID { get; set; }

        /// <summary>
        /// FaceID is only stored in this stub; in Add-in Express it picks the built-in Office icon
        /// shown on the button.
        /// </summary>
        public int FaceID { get; set; }

        public ImageList ImageList { get; set; }

        public int Image { get { return image; } set { image = value; OnChanged(); } }

        public Color ImageTransparentColor { get; set; }

        public ADXMsoButtonState State { get { return state; } set { state = value; OnChanged(); } }

        public ADXMsoButtonStyle Style { get; set; }

        public string Tag { get; set; }

        public int UpdateCounter { get; set; }

        internal void Press()
        {
            if (Click != null)
                ADXAddinModule.CurrentInstance.Run(() => Click(this));
        }
    }
}
