using Dorsaren.Model.Search;

namespace Dorsaren.Domain.Search
{
    /// <summary>
    /// Builds a search from the criteria models, each of which hands itself to the matching Visit
    /// through Accept.
    /// </summary>
    public interface ISearchCriteriaBuilder
    {
        void Visit(KeywordSearchModel model);

        void Visit(DateTimeSearchModel model);

        void Visit(MoreSearchModel model);

        void Visit(ISearchByTagTreeModel model);

        void Visit(ConversationSearchModel model);
    }
}
