// Stands in for Microsoft.Search.Interop (Windows Search interop): the search manager interface.
namespace Microsoft.Search.Interop
{
    public interface CSearchManager
    {
        CSearchCatalogManager GetCatalog(string pszCatalog);
    }
}
