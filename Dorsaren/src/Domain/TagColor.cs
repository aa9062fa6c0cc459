namespace Dorsaren.Domain
{
    /// <summary>
    /// A tag's colour. The numbers are Outlook's category colour constants (OlCategoryColor, with
    /// no colour as -1), so a value converts to and from an Outlook category colour by a plain cast
    /// (see TagColorConverter and Categories).
    /// </summary>
    public enum TagColor
    {
        None = -1,
        Red = 1,
        Orange = 2,
        Peach = 3,
        Yellow = 4,
        Green = 5,
        Teal = 6,
        Olive = 7,
        Blue = 8,
        Purple = 9,
        Maroon = 10,
        Steel = 11,
        DarkSteel = 12,
        Gray = 13,
        DarkGray = 14,
        Black = 15,
        DarkRed = 16,
        DarkOrange = 17,
        DarkPeach = 18,
        DarkYellow = 19,
        DarkGreen = 20,
        DarkTeal = 21,
        DarkOlive = 22,
        DarkBlue = 23,
        DarkPurple = 24,
        DarkMaroon = 25
    }
}
