namespace Dorsaren.Forms.TeamFeedConfig
{
  /// <summary>
  /// The types of configuration pages.
  /// </summary>
  public enum TeamFeedConfigPage
  {
    /// <summary>
    /// The settings page.
    /// </summary>
    Settings,

    /// <summary>
    /// The groups pages.
    /// </summary>
    Groups,

    ///<summary>
    /// The alerts page.
    ///</summary>
    Alerts
  }
}
