namespace Dorsaren.Model.Tagger
{
  using System;
  using System.Collections.Generic;
  using C5;
  using Domain;
  using Forms;
  using Outlook = Microsoft.Office.Interop.Outlook;

  ///<summary>
  /// Interface that defines an object that provides items to the tagger.
  ///</summary>
  public interface IItemProvider
  {
    ///<summary>
    /// Indicates that the tagger control should show a progress bar when
    /// tagging any items.
    ///</summary>
    bool BigSelection { get; }

    ///<summary>
    /// True if the selection is big, so forcefully show the tagging progress bar.
    ///</summary>
    bool ShowTaggingProgressBar { get; }

    ///<summary>
    /// Gets the number of items selected for tagging.
    ///</summary>
    int Count { get; }

    ///<summary>
    /// When true, the tagging operation should be done on entire conversations, never on a single email in 
    /// Thus, if you tag one email in Gmail, all emails in the thread should be tagged.
    ///</summary>
    bool ShouldTagConversations { get; set; }

    ///<summary>
    /// From the Configuration value.
    ///</summary>
    bool ReplaceTagsOnItemsByDefault { get; set; }

    ///<summary>
    /// Flag indicating that the tags on the selected items should be shown even if they do not appear on all items.
    ///</summary>
    bool ShowTagsOnAllItemsInTagger { get; }

    ///<summary>
    /// Deferred action list.
    ///</summary>
    TreeSet<Tag> DeferPendingTagActions { get; set; }

    /// <summary>
    /// Gets a list of the items that are selected for tagging.
    /// </summary>
    /// <returns>A list of the items that are selected for tagging.</returns>
    List<TagItemInfo> GetItems(IProgressCallback progress);

    /// <summary>
    ///  Returns the first item (used to determine if the Tagging Dialog has changed or not).
    /// </summary>
    /// <returns>The first item in the folder being tagged.</returns>
    object GetTopOne();

    /// <summary>
    /// Called after tags have been removed from an item, but before they are added.
    /// </summary>
    /// <param name="item"></param>
    /// <param name="info"></param>
    void BeforeTagItem(Object item, TagItemInfo info);

    /// <summary>
    /// Called after the selected items have been tagged, if tags should be re-read at 
    /// this point.
    /// </summary>
    /// <param name="info">TagItemInfo of this item.</param>
    /// <param name="addedTags">A list of added tags.</param>
    /// <param name="removedTags">A list of removed tags.</param>
    /// <param name="allTags">A list of all tags.</param>
    /// <param name="applyAllTags">True if all tags should have been added to this item.</param>
    /// <param name="keepExistingConversationExemptTags">True if we have to keep the conversation tags on all items afterwards.</param>
    void AfterTagItem(TagItemInfo info, List<Tag> addedTags, List<Tag> removedTags, List<Tag> allTags, bool applyAllTags, bool keepExistingConversationExemptTags);

    ///<summary>
    /// Returns true if this item is different in some way from the one in
    ///the tagger (which was passed in on Show), so it needs to be
    ///updated.
    ///</summary>
    bool HasSelectionChanged(IItemProvider provider);

    /// <summary>
    /// Reads the tags
    /// </summary>
    void ReadTags();

    ///<summary>
    /// Gets or sets the tags.
    /// </summary>
    /// <value>The tags.</value>
    string Tags { get; set; }

    ///<summary>
    /// The list of tags that are not on all items.
    ///</summary>
    Dictionary<string, int> NotOnAllItemsTags { get; set; }

    ///<summary>
    /// Returns true if this item was tagged by the user.
    ///</summary>
    bool ItemWasTaggedByUser(TagItemInfo info);

    ///<summary>
    /// List of initial actions.
    ///</summary>
    TreeSet<Tag> InitialTagActions { get; }

    ///<summary>
    /// Cancels the deferred inbox move action. This is done
    /// so that the math of adding remote tags doesn't get screwed up due to
    /// the message vanishing
    ///</summary>
    void CancelDeferredInboxMoveActions();
  }
}
