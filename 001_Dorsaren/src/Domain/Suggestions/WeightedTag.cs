using System.Collections.Generic;

namespace Dorsaren.Domain.Suggestions
{
    public class WeightedTag : System.IComparable<WeightedTag>
    {
        public Tag Tag { get; set; }
        public int Weight { get; set; }

        /// <summary>
        /// Equal tags compare as 0 regardless of weight; otherwise equal weights never return 0, so
        /// the ordering is not symmetric for distinct tags of the same weight.
        /// </summary>
        public int CompareTo(WeightedTag other)
        {
            if(Tag.Equals(other.Tag))
            {
                return 0;
            }
            return Weight > other.Weight ? 1 : -1;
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
