// Stand-in for Add-in Express's ADXOlInspectorItemTypes enumeration (AddinExpress.OL): the kinds of item an inspector form region is shown for.
namespace AddinExpress.OL
{
    [System.Flags]
    public enum ADXOlInspectorItemTypes
    {
        ollitAll = 255
    }
}
