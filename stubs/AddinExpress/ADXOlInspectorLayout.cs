// Stand-in for Add-in Express's ADXOlInspectorLayout enumeration (AddinExpress.OL): where a form region docks in an inspector window.
namespace AddinExpress.OL
{
    public enum ADXOlInspectorLayout
    {
        ollBottom = 2
    }
}
