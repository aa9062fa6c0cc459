// Stand-in for Add-in Express's ADXRibbonGallery (AddinExpress.MSO): a grid of ribbon items; choosing one raises
// OnAction with its id and position.
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXRibbonGallery : ADXRibbonComponent
    {
        readonly ADXRibbonItems items;

        public ADXRibbonGallery(IContainer container) : base(container)
        {
            items = new ADXRibbonItems(this);
        }

        public event ADXRibbonOnAction_EventHandler OnAction;

        public ADXRibbonItems Items { get { return items; } }

        public int Columns { get; set; }

        public int Rows { get; set; }

        public int ItemWidth { get; set; }

        public int ItemHeight { get; set; }

        internal void Choose(int index)
        {
            if (OnAction != null)
                ADXAddinModule.CurrentInstance.Run(() => OnAction(this, this, items[index].Id, index));
        }
    }
}
