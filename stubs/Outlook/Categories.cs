// Stand-in for Outlook's Categories collection (Microsoft.Office.Interop.Outlook): the master category list.
// Item is a method (by name or index) and, through the base class, an indexed property (by index).
using System;

namespace Microsoft.Office.Interop.Outlook
{
    public class Categories : OutlookCollection<Category>
    {
        /// <summary>
        /// The category of that name (case-insensitive) or position; null when there is none.
        /// </summary>
        public Category Item(object index)
        {
            string name = index as string;
            if (name == null)
                return this[Convert.ToInt32(index)];
            return List.Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public Category Add(string name, object color = null, object shortcutKey = null)
        {
            if (Item(name) != null)
                throw new System.Runtime.InteropServices.COMException("A category named '" + name + "' already exists.");
            Category category = new Category { Name = name, Color = color == null ? -1 : Convert.ToInt32(color) };
            List.Add(category);
            return category;
        }

        public void Remove(object index)
        {
            Category category = Item(index);
            if (category == null)
                throw new System.Runtime.InteropServices.COMException("The category '" + index + "' is not in the list.");
            List.Remove(category);
        }
    }
}
