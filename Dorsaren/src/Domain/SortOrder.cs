namespace Dorsaren.Domain
{
    /// <summary>
    /// Order in which the children of a tag bundle are sorted.
    /// </summary>
    public enum SortOrder
    {
        AlphabeticAscending,
        AlphabeticDescending
    }
}
