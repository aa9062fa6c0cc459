using System.Collections.Generic;

namespace Dorsaren.Domain.Suggestions
{
    public class WeightedTag : System.IComparable<WeightedTag>
    {
        public Tag Tag { get; set; }
        public int Weight { get; set; }

        /// <summary>
        /// Equal tags compare as 0 regardless of weight; otherwise tags are ordered by weight, and
        /// distinct tags of the same weight are ordered by name, as Tag.CompareTo orders them.
        /// </summary>
        public int CompareTo(WeightedTag other)
        {
            if(Tag.Equals(other.Tag))
            {
                return 0;
            }
            if(Weight != other.Weight)
            {
                return Weight.CompareTo(other.Weight);
            }
            return Tag.CompareTo(other.Tag);
        }

        public static IComparer<WeightedTag> DescendingComparer()
        {
            return new WeightedTagDescendingComparer();
        }
    }

    public class WeightedTagDescendingComparer : IComparer<WeightedTag>
    {
        public int Compare(WeightedTag x, WeightedTag y)
        {
            // Arguments reversed so the heaviest tags sort first.
            return y.CompareTo(x);
        }
    }
}
