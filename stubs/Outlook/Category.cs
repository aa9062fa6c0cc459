// Stand-in for Outlook's Category (Microsoft.Office.Interop.Outlook): a name and an OlCategoryColor number.
namespace Microsoft.Office.Interop.Outlook
{
    public class Category
    {
        public string Name { get; set; }

        public int Color { get; set; }
    }
}
