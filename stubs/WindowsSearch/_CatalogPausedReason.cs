// Stands in for Microsoft.Search.Interop (Windows Search interop): why a search catalog is paused.
namespace Microsoft.Search.Interop
{
    public enum _CatalogPausedReason
    {
    }
}
