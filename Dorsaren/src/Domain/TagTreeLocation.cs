namespace Dorsaren.Domain
{
    /// <summary>
    /// The tag trees whose expanded nodes are remembered separately.
    /// </summary>
    public enum TagTreeLocation
    {
        Config,
        Tagger
    }
}
