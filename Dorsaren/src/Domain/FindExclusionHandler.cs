namespace Dorsaren.Domain
{
    /// <summary>
    /// Returns true for a tag that a search of a tag collection must leave out.
    /// </summary>
    public delegate bool FindExclusionHandler(Tag tag);
}
