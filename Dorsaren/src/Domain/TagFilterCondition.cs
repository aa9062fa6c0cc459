namespace Dorsaren.Domain
{
    /// <summary>
    /// How a tag takes part in a tag-tree or tag-cloud search or filter: every item must have it
    /// (all), at least one of these (oneOf), or none may have it (without). The other names are
    /// the same "no condition" or "without" under the names the windows use.
    /// </summary>
    public enum TagFilterCondition
    {
        none = 0,
        all = 1,
        oneOf = 2,
        without = 3,
        None = none,
        NoOp = none,
        Yield = none,
        Dont = without
    }
}
