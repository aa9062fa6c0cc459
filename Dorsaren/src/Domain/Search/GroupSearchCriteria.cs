/*
 * Builds a search query string and three tag lists from a list of search models, acting as the
 * visitor that each model's Accept is handed. Keyword, date and "more" models append
 * space-prefixed clauses to one shared StringBuilder, in the order the models arrive. The tag-tree
 * model fills the three tag lists instead. QueryParameters turns the trimmed query and the
 * comma-joined tag lists into an escaped query string, and IsValid reports whether any of the four
 * parts holds anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dorsaren.Model.Search;

namespace Dorsaren.Domain.Search
{
    public class GroupSearchCriteria : ISearchCriteriaBuilder
    {
        StringBuilder query = new StringBuilder();
        List<string> tags, optionalTags, excludeTags;

        /// <summary>
        /// Models are visited in list order; for example, a keyword model followed by a date model
        /// yields "(words) searchDate:[...]".
        /// </summary>
        public void LoadFromModel(List<ISearchCriteriaModel> criteria)
        {
            foreach(ISearchCriteriaModel model in criteria)
            {
                model.Accept(this);
            }
        }

        public string Query
        {
            // Trim drops the leading space that every appended clause starts with.
            get { return query.ToString().Trim(); }
            set
            {
                query = new StringBuilder(value);
            }
        }

        public List<string> Tags
        {
            get { return tags; }
        }

        public List<string> OptionalTags
        {
            get { return optionalTags; }
        }

        public List<string> ExcludeTags
        {
            get { return excludeTags; }
        }

        public string QueryParameters
        {
            get
            {
                // Null tag lists become empty values. For example, Tags ["a","b"] joins to "a,b"
                // and is escaped to "a%2Cb".
                return
                    String.Format("q={0}&tags={1}&optionalTags={2}&excludeTags={3}", Uri.EscapeDataString(Query), Uri.EscapeDataString(JoinTags(Tags)),
                                  Uri.EscapeDataString(JoinTags(OptionalTags)), Uri.EscapeDataString(JoinTags(ExcludeTags)));
            }
        }

        public bool IsValid
        {
            get
            {
                // This checks the untrimmed builder, and any non-empty clause or any non-empty tag
                // list is enough.
                if (!String.IsNullOrEmpty(query.ToString()))
                    return true;

                if (tags != null && tags.Count > 0)
                    return true;
                if (optionalTags != null && optionalTags.Count > 0)
                    return true;
                if (excludeTags != null && excludeTags.Count > 0)
                    return true;
                return false;
            }
        }

        static string JoinTags(List<string> tags)
        {
            if (tags == null)
                return String.Empty;
            return String.Join(",", tags.ToArray());
        }

        public void Visit(KeywordSearchModel model)
        {
            string keywords = model.Keywords;
            if (String.IsNullOrEmpty(keywords))
                return;
            // For example, keywords "a b" append " (a b)", which Query returns as "(a b)".
            query.Append(" ").Append("(").Append(keywords).Append(")");
        }

        public void Visit(DateTimeSearchModel model)
        {
            // The range clause is added only when EndDate is set; StartDate is formatted whether
            // or not it was set.
            if (!model.EndDate.Equals(DateTime.MinValue))
            {
                var startDate = Rfc3339DateUtility.FormatUtcDate(model.StartDate);
                var endDate = Rfc3339DateUtility.FormatUtcDate(model.EndDate);
                query.Append(" ").Append("searchDate:[").Append(startDate).Append(" TO ").Append(endDate).Append("]");
            }
        }

        public void Visit(MoreSearchModel model)
        {
            // Only HasAttachments gives hasAttachments:true, only FilterByAttachments gives
            // isattachment:true, and both together give the OR of the two.
            if(model.FilterByAttachments || model.HasAttachments)
            {
                if (!model.FilterByAttachments)
                {
                    query.Append(" ").Append("(hasAttachments:true)");
                }
                else if (!model.HasAttachments)
                {
                    query.Append(" ").Append("(isattachment:true)");
                }
                else
                {
                    query.Append(" ").Append("(hasAttachments:true OR isattachment:true)");                    
                }
            }

            if (!String.IsNullOrEmpty(model.To))
                query.Append(" ").Append("to:(").Append(model.To).Append(")");

            if (!String.IsNullOrEmpty(model.From))
                query.Append(" ").Append("from:(").Append(model.From).Append(")");

            if (!String.IsNullOrEmpty(model.CC))
                query.Append(" ").Append("cc:(").Append(model.CC).Append(")");

            if(!String.IsNullOrEmpty(model.ExcludeKeywords))
            {
                // Each space becomes " NOT ". For example, "foo bar" becomes " foo bar", then "
                // NOT foo NOT bar", and is trimmed to "NOT foo NOT bar".
                query.Append(" ").Append((" " + model.ExcludeKeywords.Trim()).Replace(" ", " NOT ").Trim());
            }
        }

        public void Visit(ISearchByTagTreeModel model)
        {
            Dictionary<TagFilterCondition, List<string>> dictionary = model.Filters;

            // Each condition found replaces its list outright rather than merging into it, so a
            // later tag-tree model overwrites the earlier one for that condition.
            if (dictionary.ContainsKey(TagFilterCondition.all))
            {
                tags = dictionary[TagFilterCondition.all];
            }
            if (dictionary.ContainsKey(TagFilterCondition.oneOf))
            {
                optionalTags = dictionary[TagFilterCondition.oneOf];
            }
            if (dictionary.ContainsKey(TagFilterCondition.without))
            {
                excludeTags = dictionary[TagFilterCondition.without];
            }
        }

        /// <summary>
        /// Conversation models add nothing to the query or the tags.
        /// </summary>
        public void Visit(ConversationSearchModel model)
        {
        }
    }
}
