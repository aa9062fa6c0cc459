namespace Dorsaren.Forms.Config
{
  /// <summary>
  /// Interface for preferences pages that allow for cancellation.
  /// </summary>
  public interface ICancellable
  {
    /// <summary>
    /// Forcably saves the contents of the preferences page.
    /// </summary>
    void ForceSave();

    ///<summary>
    /// When true, indicates that the item can be canceled.
    ///</summary>
    bool CanCancel { get; }
  }
}
