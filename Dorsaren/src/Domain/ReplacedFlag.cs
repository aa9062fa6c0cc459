namespace Dorsaren.Domain
{
    /// <summary>
    /// Whether a list item was replaced by a new item or merged into one already in the list.
    /// </summary>
    public enum ReplacedFlag
    {
        NEW_ITEM,
        EXISTING_ITEM
    }
}
