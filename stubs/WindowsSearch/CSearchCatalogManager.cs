// Stands in for Microsoft.Search.Interop (Windows Search interop): the catalog manager interface.
namespace Microsoft.Search.Interop
{
    public interface CSearchCatalogManager
    {
        void GetCatalogStatus(out _CatalogStatus pStatus, out _CatalogPausedReason pPausedReason);

        CSearchQueryHelper GetQueryHelper();
    }
}
