/*
 * Pairs a category name with a tag color; equality and hashing use only the name, so two values
 * with the same name but different colors are equal and hash alike.
 */
using Dorsaren.Domain;

namespace Dorsaren
{
    public struct ColoredCategory
    {
        public string Name;
        public TagColor Color;

        public bool Equals(ColoredCategory other)
        {
            // This resolves to the static object.Equals(object, object), so two null names count
            // as equal and one null name as unequal, without throwing.
            return Equals(other.Name, Name);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (obj.GetType() != typeof(ColoredCategory))
            {
                return false;
            }
            return Equals((ColoredCategory)obj);
        }

        public override int GetHashCode()
        {
            return Name != null ? Name.GetHashCode() : 0;
        }
    }
}
