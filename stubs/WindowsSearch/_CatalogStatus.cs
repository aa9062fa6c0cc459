// Stands in for Microsoft.Search.Interop (Windows Search interop): the state of a search catalog.
namespace Microsoft.Search.Interop
{
    public enum _CatalogStatus
    {
    }
}
