namespace Dorsaren
{
    /// <summary>
    /// Called once for each category name read from Outlook's master category list.
    /// </summary>
    public delegate void CategoryHandler(string categoryName);
}
