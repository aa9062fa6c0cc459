namespace Dorsaren.Domain.Config
{
    /// <summary>
    /// A pending change to one Outlook category.
    /// </summary>
    public enum ActionType
    {
        Add,
        Remove,
        ChangeColor
    }
}
