namespace Dorsaren.Model.Search
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;

  /// <summary>
  /// GroupPage links Local and Group Search
  /// - when links to local searches the Group Search combo show Groups only
  /// - when links to Group messages teh local search comb shows Everything, and all local folders
  /// *used only in the GroupPage
  /// </summary>
  public enum SearchType
  {
    /// <summary>
    /// This is a local search
    /// </summary>
    LocalSearch = 1,

    ///<summary>
    /// This is a Group search
    ///</summary>
    GroupSearch = 2
  }

  ///<summary>
  /// Model of the search-by-tag tree.
  ///</summary>
  public interface ISearchByTagTreeModel : ISearchCriteriaModel
  {
    ///<summary>
    /// Gets the tag filters by condition.
    ///</summary>
    Dictionary<Dorsaren.Domain.TagFilterCondition, List<string>> Filters { get; }
  }

  ///<summary>
  /// The interface for a search criteria model.
  ///</summary>
  public interface ISearchCriteriaModel
    : INotifyPropertyChanged
  {
    ///<summary>
    /// Fires when the search is cleared.
    ///</summary>
    event SearchCriteriaModelClearSearchHandler ClearSearch;

    ///<summary>
    /// Clears the search criteria.
    ///</summary>
    void Clear();

    ///<summary>
    /// Passes the criteria to the given builder.
    ///</summary>
    void Accept(Dorsaren.Domain.Search.ISearchCriteriaBuilder criteriaBuilder);
  }

  ///<summary>
  /// Handles the completion of a search.
  ///</summary>
  public delegate void SearchCompleteHandler(SearchCompleteEventArgs e);

  ///<summary>
  /// Handles the SearchCriteriaModel.ClearSearch event.
  ///</summary>
  public delegate void SearchCriteriaModelClearSearchHandler(EventArgs e);

  ///<summary>
  /// Handles the start of a new search.
  ///</summary>
  public delegate void SearchModelNewSearchHandler(EventArgs e);

  ///<summary>
  /// Handles the refresh of search results.
  ///</summary>
  public delegate void SearchModelResultsRefreshHandler(SearchModelResultsRefreshEventArgs e);
}
