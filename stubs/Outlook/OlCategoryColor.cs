// Stand-in for Outlook's OlCategoryColor enumeration (Microsoft.Office.Interop.Outlook), with Outlook's values.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlCategoryColor
    {
        olCategoryColorNone = -1,
        olCategoryColorRed = 1,
        olCategoryColorOrange = 2,
        olCategoryColorYellow = 4,
        olCategoryColorGreen = 5,
        olCategoryColorOlive = 7,
        olCategoryColorBlue = 8,
        olCategoryColorPurple = 9,
        /// <summary>
        /// Outlook's enumeration has more colors than these, Peach (3) and Teal (6) among them.
        /// </summary>
        olCategoryColorDarkBlue = 23
    }
}
