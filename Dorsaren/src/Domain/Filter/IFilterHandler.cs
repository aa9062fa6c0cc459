namespace Dorsaren.Domain.Filter
{
    /// <summary>
    /// Applies a tag filter to the current Outlook folder.
    /// </summary>
    public interface IFilterHandler
    {
        void ApplyFilterToFolder(string query);
    }
}
