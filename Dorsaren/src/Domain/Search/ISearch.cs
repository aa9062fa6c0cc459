using System.ComponentModel;

namespace Dorsaren.Domain.Search
{
    /// <summary>
    /// One search run in the background: results come in batches through ProcessResults, and the
    /// events' sender is the search's Memento.
    /// </summary>
    public interface ISearch
    {
        bool IsValid { get; }

        string Query { get; }

        bool IsBusy { get; }

        object Memento { get; }

        event ProgressChangedEventHandler ProcessResults;

        event RunWorkerCompletedEventHandler SearchCompleted;

        void ExecuteQueryAsync();

        void CancelAsync();
    }
}
