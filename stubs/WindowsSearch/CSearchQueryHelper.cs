// Stands in for Microsoft.Search.Interop (Windows Search interop): the query helper interface.
namespace Microsoft.Search.Interop
{
    public interface CSearchQueryHelper
    {
        string ConnectionString { get; }

        uint QueryContentLocale { get; set; }

        uint QueryKeywordLocale { get; }

        int QueryMaxResults { set; }

        string QuerySelectColumns { set; }

        string QuerySorting { set; }

        string QueryWhereRestrictions { get; set; }

        string GenerateSQLFromUserQuery(string pszQuery);
    }
}
