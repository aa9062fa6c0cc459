namespace Dorsaren.Domain.TagAutoAssignment
{
	/// <summary>
	/// Importance options.
	/// </summary>
	public enum MessageImportance
	{
	  /// <summary>
	  /// Explicit values fix the numbers, so reordering or inserting members would change any
	  /// stored or compared importance values.
	  /// </summary>
	  Low = 0,
	  Normal = 1,
	  High = 2,
	}

	///<summary>
	/// Enum specifying otlkitem field values
	///</summary>
	public enum OutlookItemFieldName
	{
		///<summary>
		/// From
		///</summary>
		From,
		///<summary>
		/// From Display Name
		///</summary>
		FromDisplayName,
		///<summary>
		/// Carbon Copy
		///</summary>
		CC,
		///<summary>
		/// To 
		///</summary>
		To,
		///<summary>
		/// Subject
		///</summary>
		Subject,
		///<summary>
		/// Importance
		///</summary>
		Importance,
		///<summary>
		/// Body
		///</summary>
		Body,
	}
}
