/*
 * Builds a search condition of CONTAINS clauses on System.Keywords from tag lists keyed by
 * TagFilterCondition. InternalQuery writes the without group, then the all group, then the oneOf
 * group. Each group starts with an AND operator, so the text begins with " AND" and reads as a
 * continuation of a preceding condition. Query returns an empty string when no list has items,
 * while RawQuery always builds the text and trims it.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Dorsaren.Domain
{
    public class TagSqlQueryBuilder
    {
        /// <summary>
        /// Build a query of everything needed to properly format just the
        /// query words in the most generic manner possible.
        /// </summary>
        /// <param name="filters">Filters to use in the query.</param>
        /// <returns>The generic query.</returns>
        public string RawQuery(Dictionary<TagFilterCondition, List<string>> filters)
        {
            StringBuilder builder = new StringBuilder();
            InternalQuery(builder, filters);
            return builder.ToString().Trim();
        }

        private static void HandleAtLeastOneOfFilters(bool filtersExist, IDictionary<TagFilterCondition, List<string>> filters, StringBuilder compositeQuery)
        {
            // The oneOf tags are OR-ed together behind a single AND. Parentheses are added only
            // for two or more tags so the OR binds before the surrounding ANDs: in shorthand, [d,
            // e] gives " AND (CONTAINS(d) OR CONTAINS(e))".
            if (filters.ContainsKey(TagFilterCondition.oneOf))
            {
                List<String> oneOf = filters[TagFilterCondition.oneOf];
                if (oneOf != null && oneOf.Count > 0)
                {
                    compositeQuery.Append(" AND ");
                    if (oneOf.Count > 1)
                    {
                        compositeQuery.Append("(");
                    }
                    // A null prefix appends nothing, and Combine strips the " OR " left after the
                    // last tag.
                    Combine(compositeQuery, null, " OR ", oneOf);
                    if (oneOf.Count > 1)
                    {
                        compositeQuery.Append(")");
                    }
                }
            }
        }

        private static bool HandleAllFilters(bool filtersExist, IDictionary<TagFilterCondition, List<string>> filters, StringBuilder compositeQuery)
        {
            if (filters.ContainsKey(TagFilterCondition.all))
            {
                List<String> all = filters[TagFilterCondition.all];
                if (all != null && all.Count > 0)
                {
                    // Each required tag gets its own " AND " prefix; the empty suffix means
                    // nothing is stripped afterwards.
                    Combine(compositeQuery, " AND ", "", all);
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
                List<String> without = filters[TagFilterCondition.without];
                if (without != null && without.Count > 0)
                {
                    // Every excluded tag becomes a separate clause, e.g. [a] gives " AND NOT
                    // CONTAINS("System.Keywords",'"a"')".
                    Combine(compositeQuery, " AND NOT ", "", without);
                    filtersExist = true;
                }
            }
            return filtersExist;
        }

        /// <summary>
        /// Writes one CONTAINS clause per filter, each wrapped in the prefix and suffix, then
        /// removes the suffix that follows the last clause. With an empty suffix the removal
        /// changes nothing. The callers here pass only lists with at least one item.
        /// </summary>
        private static void Combine(StringBuilder sb, string prefixOperator, string suffixOperator, IEnumerable<string> filters)
        {
            foreach (string filter in filters)
            {
                sb.Append(prefixOperator).AppendFormat("CONTAINS(\"System.Keywords\",'\"{0}\"')", EscapeFilter(filter)).Append(suffixOperator);
            }
            sb.Remove(sb.Length - suffixOperator.Length, suffixOperator.Length);
        }

        /// <summary>
        /// Doubles single quotes for the outer SQL string literal and double quotes for the quoted
        /// phrase inside it, so O'Brien becomes O''Brien. Null or empty input is returned
        /// unchanged.
        /// </summary>
        private static string EscapeFilter(string filter)
        {
            if (string.IsNullOrEmpty(filter))
            {
                return filter;
            }
            return filter.Replace("'", "''").Replace("\"", "\"\"");
        }

        public string Query(Dictionary<TagFilterCondition, List<string>> filters)
        {
            if (IsEmpty(filters))
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder();
            InternalQuery(builder, filters);
            return builder.ToString();
        }

        /// <summary>
        /// Reports empty when the dictionary is null or has no entries, or when none of the all,
        /// oneOf and without lists holds an item. Other keys are not looked at.
        /// </summary>
        private bool IsEmpty(Dictionary<TagFilterCondition, List<string>> filters)
        {
            if (filters == null)
            {
                return true;
            }
            if (filters.Count == 0)
            {
                return true;
            }

            bool found = filters.ContainsKey(TagFilterCondition.all) && filters[TagFilterCondition.all].Count > 0;

            if (found)
            {
                return false;
            }

            found = filters.ContainsKey(TagFilterCondition.oneOf) && filters[TagFilterCondition.oneOf].Count > 0;

            if (found)
            {
                return false;
            }

            found = filters.ContainsKey(TagFilterCondition.without) && filters[TagFilterCondition.without].Count > 0;

            if (found)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The order of these calls fixes the order of the groups in the output: exclusions first,
        /// then required tags, then the OR group.
        /// </summary>
        private static void InternalQuery(StringBuilder builder, IDictionary<TagFilterCondition, List<string>> filters)
        {
            bool filtersExist = HandleWithoutFilters(filters, builder);
            filtersExist = HandleAllFilters(filtersExist, filters, builder);
            HandleAtLeastOneOfFilters(filtersExist, filters, builder);
        }
    }
}
