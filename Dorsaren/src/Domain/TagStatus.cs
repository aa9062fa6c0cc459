namespace Dorsaren.Domain
{
    /// <summary>
    /// Status kept in a tag's settings. No other state is set anywhere yet.
    /// </summary>
    public enum TagStatus
    {
        None = 0
    }
}
