using AddinExpress.OL;

namespace Dorsaren.UI.Controls
{
    /// <summary>
    /// Positions of an explorer sub-control beyond the forms manager's own layouts. Floating is
    /// the reader in its own window, which the forms manager keeps as its custom-form layout.
    /// </summary>
    public enum ViewSubControlPosition
    {
        Floating = (int)ADXOlExplorerLayout.ollCustomForm
    }
}
