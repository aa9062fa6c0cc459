namespace Dorsaren.Model.Tagger
{
  using Domain;
  using Domain.Search;
  using Outlook = Microsoft.Office.Interop.Outlook;
  using Search = Microsoft.Search.Interop;

  /// <summary>
  /// Interface that defines an item passed to the tagger to be tagged.
  /// </summary>
  public interface TagItemInfo
  {
    /// <summary>
    /// Loads the item, if only the blind info is present. Up to the implementor
    /// to do this. 
    /// </summary>
    /// <returns>Returns the session-bound Outlook item.</returns>
    object LoadItem(Outlook.NameSpace ns);

    ///<summary>
    /// True if this is a group message.
    ///</summary>
    bool IsGroupMessage { get; }

    ///<summary>
    /// The conversation ID.
    ///</summary>
    string ConversationID { get; }

    ///<summary>
    /// Gets the entry ID.
    ///</summary>
    string EntryID { get; }

    ///<summary>
    /// Gets or sets the tags.
    ///</summary>
    string Tags { get; set; }

    ///<summary>
    /// The group information-- null if this item is not a group message.
    ///</summary>
    GroupMessageInfo GroupMessageInfo { get; }
  }
}
