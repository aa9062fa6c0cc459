namespace Dorsaren.Domain
{
    /// <summary>
    /// NEW_ITEM: a tag was renamed to a name not yet in its collection. EXISTING_ITEM: a tag was
    /// renamed onto a tag already in the collection, so the two were merged.
    /// </summary>
    public enum TagReplacedFlag
    {
        NEW_ITEM,
        EXISTING_ITEM
    }
}
