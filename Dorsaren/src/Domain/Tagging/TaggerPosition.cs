namespace Dorsaren.Domain.Tagging
{
	///<summary>
	///Enum indicating where to position the Collaborative Tagger
	///</summary>
	public enum TaggerPosition
	{
	  ///<summary>
	  /// Off
	  ///</summary>
	  Off,

	  ///<summary>
	  /// On the Toolbar
	  ///</summary>
	  Toolbar,

	  ///<summary>
	  /// In TopEmailsPane
	  ///</summary>
	  TopEmailsList,

	  ///<summary>
	  /// in Reading pane below emails in folder
	  ///</summary>
	  BottomEmailsList,
	}
}
