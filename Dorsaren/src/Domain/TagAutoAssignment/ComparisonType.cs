namespace Dorsaren.Domain.TagAutoAssignment
{
    /// <summary>
    /// How an auto-assignment rule compares a mail field with its value. Stored in XML by name.
    /// </summary>
    public enum ComparisonType
    {
        Is,
        Has,
        StartsWith,
        DoesNotHave
    }
}
