// Stand-in for Add-in Express's ADXOlCachingStrategy enumeration (AddinExpress.OL): when a form region's form is reused.
namespace AddinExpress.OL
{
    public enum ADXOlCachingStrategy
    {
        Uncached = 0,
        PerFolderAndItemType = 1
    }
}
