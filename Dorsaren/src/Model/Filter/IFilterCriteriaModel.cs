namespace Dorsaren.Model.Filter
{
  using System;
  using System.ComponentModel;

  /// <summary>
  /// Handles the FilterCriteriaModel.ClearFilter event.
  /// </summary>
  /// <param name="e"></param>
  public delegate void FilterCriteriaModelClearFilterHandler(EventArgs e);

  /// <summary>
	/// The read-only interface for a filter criteria model's filter criteria.
	/// </summary>
	public interface IFilterCriteriaModel
		: INotifyPropertyChanged
	{
		///<summary>
		/// Fires when the filter is cleared.
		///</summary>
		event FilterCriteriaModelClearFilterHandler ClearFilter;

    /// <summary>
    /// Gets the filter query.
    /// </summary>
    string Query { get; }

    ///<summary>
    /// Clears the filter critera
    ///</summary>
    void Clear();
  }
}
