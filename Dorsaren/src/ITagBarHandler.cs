namespace Dorsaren
{
    /// <summary>
    /// Marks the classes that show the tag bar (a command bar, a ribbon gallery or ribbon buttons).
    /// </summary>
    public interface ITagBarHandler
    {
    }
}
