namespace Dorsaren.Forms.TeamFeedConfig.Groups
{
  /// <summary>
  /// GroupEditMode indicates whether the group is being created or updated.
  /// </summary>
  public enum GroupEditMode
  {
    ///<summary>
    /// Adding a group.
    ///</summary>
    Create,

    ///<summary>
    /// Editing an existing group.
    ///</summary>
    Update,
  }
  
  /// <summary>
  /// AddingMode indicates how users are added to a group.
  /// </summary>
  public enum AddingMode
  {
    ///<summary>
    /// user is adding actual members
    ///</summary>
    Add,

    ///<summary>
    /// users are potential members
    ///</summary>
    Invite,
  }
}
