namespace Dorsaren
{
  /// <summary>
  /// The SMTP form of an address, which some implementations look up only when first read.
  /// </summary>
  public interface ISmtpEmailAddress
  {
    /// <summary>
    /// The SMTP address; reading it may look it up.
    /// </summary>
    string Address { get; }

    /// <summary>
    /// True once the address is known without a lookup.
    /// </summary>
    bool IsFetched { get; }
  }
}
