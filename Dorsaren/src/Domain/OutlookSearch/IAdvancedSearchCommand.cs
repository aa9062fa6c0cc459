using Dorsaren.Forms;

namespace Dorsaren.Domain.OutlookSearch
{
    /// <summary>
    /// What AdvancedSearchRunner searches every store for and does with each item found; the
    /// Start methods report each stage to the progress dialog.
    /// </summary>
    public interface IAdvancedSearchCommand
    {
        string SearchCriteria { get; }

        void StartSearchStore(IProgressCallback searchProgressCallback, string storeName);

        void StartLoadResults(IProgressCallback searchProgressCallback, int resultsCount, string storeName);

        void StartProcessResults(IProgressCallback searchProgressCallback, int resultsCount, string storeName);

        void ProcessResult(IProgressCallback progress, object item);
    }
}
