/*
 * Matches and orders tags by name, ignoring case, with a predicate and a sortable comparer.
 */
using System;
using System.Collections.Generic;

namespace Dorsaren.Domain {
    public class TagComparer {
		/// <summary>
		/// Must be set before NameEqualsFindString runs; static, so every caller shares it.
		/// </summary>
		public static string FindString;
        public static bool NameEqualsFindString(Tag obj) {
			return obj.Name.Equals(FindString, StringComparison.CurrentCultureIgnoreCase);
		}
    }

    [Serializable]
    public class TagNameComparer : IComparer<Tag> {
        public int Compare(Tag x, Tag y) {
            return String.Compare(x.Name, y.Name, true);
        }
    }
}
