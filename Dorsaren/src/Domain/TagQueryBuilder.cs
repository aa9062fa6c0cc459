/*
 * Builds tag search text from a map of TagFilterCondition to tag lists. Exclusions come first as
 * NOT "tag", then the required tags separated by spaces, then the OR alternatives, which are
 * parenthesised only when earlier terms exist. Query wraps the result in tag:( ) and returns an
 * empty string when no list has entries. RawQuery returns the bare terms without that check.
 */
using System.Collections.Generic;
using System.Text;

namespace Dorsaren.Domain
{
    public class TagQueryBuilder
    {
        public string RawQuery(Dictionary<TagFilterCondition, List<string>> filters)
        {
            StringBuilder builder = new StringBuilder();
            InternalQuery(builder, filters);
            return builder.ToString();
        }

        /// <summary>
        /// Without parentheses, the OR group would be read together with the preceding space-joined
        /// terms instead of as one alternative set.
        /// </summary>
        private static void HandleAtLeastOneOfFilters(bool filtersExist, IDictionary<TagFilterCondition, List<string>> filters, StringBuilder compositeQuery)
        {
            if (filters.ContainsKey(TagFilterCondition.oneOf))
            {
                List<string> atLeastOneOfFilters = filters[TagFilterCondition.oneOf];
                if (atLeastOneOfFilters != null && atLeastOneOfFilters.Count > 0)
                {
                    if (filtersExist)
                        compositeQuery.Append(" (");

                    Combine(compositeQuery, null, " OR ", atLeastOneOfFilters);

                    if (filtersExist)
                        compositeQuery.Append(")");
                }
            }
        }

        private static bool HandleAllFilters(bool filtersExist, IDictionary<TagFilterCondition, List<string>> filters, StringBuilder compositeQuery)
        {
            if (filters.ContainsKey(TagFilterCondition.all))
            {
                List<string> allFilters = filters[TagFilterCondition.all];
                if (allFilters != null && allFilters.Count > 0)
                {
                    if (filtersExist)
                        compositeQuery.Append(" ");

                    Combine(compositeQuery, "", " ", allFilters);

                    filtersExist = true;
                }
            }
            return filtersExist;
        }

        private static bool HandleWithoutFilters(IDictionary<TagFilterCondition, List<string>> filters, StringBuilder compositeQuery)
        {
            bool filtersExist = false;
            if (filters.ContainsKey(TagFilterCondition.without))
            {
                List<string> withoutFilters = filters[TagFilterCondition.without];
                if (withoutFilters != null && withoutFilters.Count > 0)
                {
                    Combine(compositeQuery, "NOT ", " ", withoutFilters);

                    filtersExist = true;
                }
            }
            return filtersExist;
        }

        /// <summary>
        /// Each tag is quoted and followed by the separator, and the last separator is then cut
        /// off. Callers pass only non-empty lists, because the cut removes the separator's length
        /// from whatever text is already in the builder.
        /// </summary>
        private static void Combine(StringBuilder sb, string prefixOperator, string suffixOperator, IEnumerable<string> filters)
        {
            foreach (string filter in filters)
            {
                sb.Append(prefixOperator).Append("\"").Append(filter).Append("\"").Append(suffixOperator);
            }
            sb.Remove(sb.Length - suffixOperator.Length, suffixOperator.Length);
        }

        public string Query(Dictionary<TagFilterCondition, List<string>> filters)
        {
            if (IsEmpty(filters)) return string.Empty;
            StringBuilder builder = new StringBuilder();
            builder.Append("tag:(");
            InternalQuery(builder, filters);
            builder.Append(")");
            return builder.ToString();
        }

        /// <summary>
        /// True when filters is null or empty, or when none of the three conditions has a list with
        /// entries.
        /// </summary>
        private bool IsEmpty(Dictionary<TagFilterCondition, List<string>> filters)
        {
            if (filters == null) return true;
            if (filters.Count == 0) return true;
            bool hasAllTags = (filters.ContainsKey(TagFilterCondition.all) && filters[TagFilterCondition.all].Count > 0);
            if (hasAllTags) return false;
            hasAllTags = (filters.ContainsKey(TagFilterCondition.oneOf) && filters[TagFilterCondition.oneOf].Count > 0);
            if (hasAllTags) return false;
            hasAllTags = (filters.ContainsKey(TagFilterCondition.without) && filters[TagFilterCondition.without].Count > 0);
            if (hasAllTags) return false;
            return true;
        }

        /// <summary>
        /// Example: without {x}, all {a, b} and oneOf {c, d} produce NOT "x" "a" "b" ("c" OR "d").
        /// With only oneOf {c, d}, filtersExist stays false and the result is "c" OR "d" with no
        /// parentheses.
        /// </summary>
        private static void InternalQuery(StringBuilder builder, IDictionary<TagFilterCondition, List<string>> filters)
        {
            // allow for at most one "without" filter. allows query construction without both an AND and OR filters
            // however, the other two filters work without this special case
            bool filtersExist = HandleWithoutFilters(filters, builder);

            // allow for at most one "all" filter.
            filtersExist = HandleAllFilters(filtersExist, filters, builder);

            HandleAtLeastOneOfFilters(filtersExist, filters, builder);
        }
    }
}
