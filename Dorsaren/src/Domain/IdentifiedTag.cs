/*
 * Records a tag found in text together with its start and end positions and a bundle type.
 * Equality depends only on the tag name, compared ignoring case under the current culture. Two
 * helpers support work on collections of these records. A comparer orders them by end position
 * with the largest first. A static predicate matches a tag's name against a search string that
 * callers must store in a shared static field before using it.
 */
using System;
using System.Collections.Generic;

namespace Dorsaren.Domain
{
    public class IdentifiedTag : IEquatable<IdentifiedTag>
    {
        private int startPos = 0;
        private int endPos = 0;
        private Tag tag;
        private TagBundleListItem.BundleTypeFlag bundleType;

        public int StartPos
        {
            get { return this.startPos; }
            set { this.startPos = value; }
        }
        public int EndPos
        {
            get { return this.endPos; }
            set { this.endPos = value; }
        }
        public Tag Tag
        {
            get { return this.tag; }
            set { this.tag = value; }
        }
        public TagBundleListItem.BundleTypeFlag BundleType
        {
            get { return this.bundleType; }
            set { this.bundleType = value; }
        }

        public IdentifiedTag() { }

        public IdentifiedTag(Tag tag, int startPos, int endPos)
        {
            this.tag = tag;
            this.startPos = startPos;
            this.endPos = endPos;
        }

        public IdentifiedTag(TagBundleListItem.BundleTypeFlag bundleType)
        {
            this.bundleType = bundleType;
        }

        /// <summary>
        /// Positions and bundle type play no part: "Budget" at 0–6 equals "budget" at 40–46. Both
        /// instances need a Tag set, because Name is read from each.
        /// </summary>
        public bool Equals(IdentifiedTag comparedObj)
        {
            if (comparedObj == null)
                return false;

            if (this.Tag.Name.Equals(comparedObj.Tag.Name, StringComparison.CurrentCultureIgnoreCase))
                return true;

            return false;
        }
    }

    public class IdentifiedTagsEndPositionComparer : IComparer<IdentifiedTag>
    {
        #region IComparer<IdentifiedTag> Members

        /// <summary>
        /// The order is reversed: for EndPos 12 against 5 the method returns -1, so the tag ending
        /// at 12 is sorted ahead.
        /// </summary>
        public int Compare(IdentifiedTag x, IdentifiedTag y)
        {
            if (x.EndPos < y.EndPos)
                return 1;
            if (x.EndPos > y.EndPos)
                return -1;
            else
                return 0;
        }

        #endregion
    }

    public class IdentifiedTagNameComparer
    {
        /// <summary>
        /// Static state shared by every caller: set it before passing TagNameEqualsFindString as a
        /// predicate, because each call reads whatever value it holds at that moment.
        /// </summary>
        public static String FindString;

        public static bool TagNameEqualsFindString(IdentifiedTag obj)
        {
            return obj.Tag.Name.Equals(FindString, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
