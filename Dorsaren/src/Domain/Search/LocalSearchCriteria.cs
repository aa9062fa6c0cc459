/*
 * Turns a list of search criteria models into three text outputs for a local search. The first is
 * a query in keyword syntax (folder:, kind:, date:, to:), the second a user query holding only the
 * typed keywords, and the third a SQL condition string whose parts mostly start with " AND " so
 * each can follow an earlier condition. Load makes each model call back into the Visit overload
 * for its type, which appends to the shared builders, and AddLocationCondition is called
 * separately to add folder scope. The builders only grow, so one instance serves one search, and
 * the properties read the accumulated text, trimmed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Dorsaren.Model.Search;

namespace Dorsaren.Domain.Search
{
    public class LocalSearchCriteria : ISearchCriteriaBuilder
    {
        /// <summary>
        /// Records which type and attachment filters are active so
        /// FormatTypesAndAttachmentsSqlQuery can pick one SQL shape per combination; the values are
        /// distinct bits, so they combine with |.
        /// </summary>
        [Flags]
        enum SearchTypes
        {
            None = 0,
            SpecificTypes = 1,
            IsAttachment = 2,
            HasAttachment = 4
        }

        /// <summary>
        /// Backing field for the WdsSqlBuilder property; it stays null unless a caller sets the
        /// property.
        /// </summary>
        WdsSqlBuilder wdsSqlBuilder;

        /// <summary>
        /// Each model's Accept dispatches to the Visit overload for its own type, so criteria are
        /// appended in list order; an empty list adds nothing and a null list throws at the
        /// foreach.
        /// </summary>
        public void Load(List<ISearchCriteriaModel> criteria)
        {
            foreach (ISearchCriteriaModel criteriaModel in criteria)
            {
                criteriaModel.Accept(this);
            }
        }

        /// <summary>
        /// Each piece appended to the query starts with a space, and the getter's Trim removes the
        /// spaces left at the ends.
        /// </summary>
        readonly StringBuilder query = new StringBuilder();
        /// <summary>
        /// Only Visit(KeywordSearchModel) writes here, so this holds the typed keywords alone.
        /// </summary>
        readonly StringBuilder userQuery = new StringBuilder();
        /// <summary>
        /// Receives SQL conditions, which are normally prefixed with " AND ".
        /// </summary>
        readonly StringBuilder dorsarenSqlQuery = new StringBuilder();

        public string Query
        {
            get { return query.ToString().Trim(); }
        }

        public string UserQuery
        {
            get { return userQuery.ToString().Trim(); }
        }

        public string DorsarenSqlQuery
        {
            get { return dorsarenSqlQuery.ToString().Trim(); }
        }

        /// <summary>
        /// Adds folder scope to the query output and to the SQL output, each through its own
        /// formatter.
        /// </summary>
        public void AddLocationCondition(SearchLocations searchLocations)
        {

            //query span folder which contain keyword specific locations
            FormatQueryLocations(searchLocations);

            //dorsaren db local folder sql query
            FormatSqlQueryLocations(searchLocations);
        }

        void FormatSqlQueryLocations(SearchLocations locations)
        {
            // Everywhere or all-local means no folder restriction, so no SQL condition is added.
            if (locations.HasEverywhere() || locations.HasAllLocal())
            {
                return;
            }

            var sqlLocalQuery = new StringBuilder();

            if (locations.HasLocalFolder())
            {
                List<SearchLocation> localFolderLocations = locations.GetLocationsByCode(LocationCode.LocalFolder);
                for (int i = 0; i < localFolderLocations.Count; i++)
                {
                    SearchLocation location = localFolderLocations[i];

                    // Each local folder location contributes one condition, formatted by the WDS
                    // SQL builder from the location's Argument.
                    sqlLocalQuery.Append(WdsSqlBuilder.FormatSearchLocation(location.Argument));

                    // The separator goes only between conditions, so two folders give "X OR Y" and
                    // one folder gives just "X".
                    if (i < localFolderLocations.Count - 1)
                    {
                        sqlLocalQuery.Append(" OR ");
                    }
                }
            }

            // With no local-folder locations nothing is appended; otherwise the OR list is
            // grouped, as in " AND (X OR Y)", so the OR cannot bind to the AND terms around it.
            if (sqlLocalQuery.Length > 0)
            {
                dorsarenSqlQuery.AppendFormat(" AND ({0})", sqlLocalQuery);
            }
        }

        public WdsSqlBuilder WdsSqlBuilder
        {
            // When no builder was set, this falls back to the provider on every read; the
            // provider's result is not stored in the field.
            get { return wdsSqlBuilder ?? WdsSqlBuilderProvider.Get(); }
            set { wdsSqlBuilder = value; }
        }

        void FormatQueryLocations(SearchLocations searchLocations)
        {
            var queryBuilder = new StringBuilder();

            if (searchLocations.HasEverywhere() || searchLocations.HasAllLocal())
            {
                queryBuilder.Append(" folder:*");
                return;
            }

            if (searchLocations.HasLocalFolder())
            {
                AppendOrIfNeeded(queryBuilder);

                List<SearchLocation> folderLocations = searchLocations.GetLocationsByCode(LocationCode.LocalFolder);
                for (int i = 0; i < folderLocations.Count; i++)
                {
                    SearchLocation location = folderLocations[i];
                    // Each folder argument is quoted so a path with spaces stays one term; folders
                    // A and B give folder:"A" OR folder:"B".
                    queryBuilder.AppendFormat(" folder:\"{0}\"", location.Argument);

                    if (i < folderLocations.Count - 1)
                    {
                        queryBuilder.Append(" OR");
                    }
                }
            }

            // Parentheses keep the OR list apart from the other terms in the query.
            if (queryBuilder.Length > 0)
            {
                query.AppendFormat(" ({0})", queryBuilder);
            }
        }

        /// <summary>
        /// Adds an OR separator only when the builder already holds a condition, so a leading OR is
        /// never written.
        /// </summary>
        void AppendOrIfNeeded(StringBuilder queryBuilder)
        {
            if (queryBuilder.Length > 0)
            {
                queryBuilder.Append(" OR");
            }
        }

        /// <summary>
        /// Prepares a term for a quoted phrase inside a single-quoted SQL literal. Single quotes
        /// are doubled for the literal and double quotes are doubled for the phrase, so O'Neil
        /// becomes O''Neil.
        /// </summary>
        static string EscapeSqlTerm(string value)
        {
            return value.Replace("'", "''").Replace("\"", "\"\"");
        }

        public void Visit(KeywordSearchModel model)
        {
            string text = model.Keywords;

            // Null or empty keywords add nothing to either query.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // A trailing period is rewritten as "/.". The builder copies all but the last
            // character, with capacity for one extra, so "report." becomes "report/.".
            if (text[text.Length - 1] == '.')
            {
                StringBuilder sb = new StringBuilder(text, 0, text.Length - 1, text.Length + 1);
                sb.Append("/.");
                text = sb.ToString();
            }

            StringBuilder keywords = new StringBuilder();
            // Keywords are grouped in parentheses and go to both the query and the user query, but
            // not to the SQL output.
            keywords.Append(" ").Append("(").Append(text).Append(")");
            query.Append(keywords.ToString());
            userQuery.Append(keywords.ToString());
        }

        public void Visit(DateTimeSearchModel model)
        {
            var endDate = model.EndDate;
            // An unset end date (DateTime.MinValue) skips the date filter entirely, and the start
            // date is used without any check.
            if (!endDate.Equals(DateTime.MinValue))
            {
                // The invariant yyyy/MM/dd form keeps the output independent of the current
                // culture.
                query.Append(" ").Append("date:>=").Append(model.StartDate.ToString("yyyy/MM/dd", DateTimeFormatInfo.InvariantInfo)).Append(" <=").Append(model.EndDate.ToString("yyyy/MM/dd", DateTimeFormatInfo.InvariantInfo));

                TimeZone tz = TimeZone.CurrentTimeZone;
                // SQL bounds are converted from local time to UTC and keep the full time of day.
                string sqlStartDate = tz.ToUniversalTime(model.StartDate).ToString("yyyy/MM/dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);
                // The upper bound is midnight after the end date and is compared with a strict <,
                // so every item on the end day matches while the next day is excluded.
                string sqlEndDate = tz.ToUniversalTime(model.EndDate.AddDays(1)).ToString("yyyy/MM/dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo);

                dorsarenSqlQuery.AppendFormat(" AND \"System.ItemDate\" >= '{0}' AND \"System.ItemDate\" < '{1}'", sqlStartDate, sqlEndDate);
            }
        }

        public void Visit(MoreSearchModel model)
        {
            // The same model feeds both outputs, and each side is built independently from the
            // model's fields.
            FormatQuery(model);
            FormatDorsarenSqlQuery(model);
        }

        void FormatDorsarenSqlQuery(MoreSearchModel model)
        {
            FormatPeopleSqlCriteria(model);
            FormatExcludeKeywordsSqlQuery(model);
            FormatTypesAndAttachmentsSqlQuery(model);
        }

        void FormatTypesAndAttachmentsSqlQuery(MoreSearchModel model)
        {
            string specificTypesCondition = FormatTypesSqlCriteria(model);
            string typesAndAttachmentsCondition = string.Empty;

            // The three flags select one of seven SQL shapes; with none set, no case matches and
            // an empty string is appended.
            SearchTypes theTypes = SearchTypes.None;
            if (!string.IsNullOrEmpty(specificTypesCondition))
            {
                theTypes |= SearchTypes.SpecificTypes;
            }
            if (model.HasAttachments)
            {
                theTypes |= SearchTypes.HasAttachment;
            }
            if (model.FilterByAttachments)
            {
                theTypes |= SearchTypes.IsAttachment;
            }

            switch (theTypes)
            {
                // With all three flags, typed items that have attachments match, and so do
                // attachment items of any type.
                case (SearchTypes.SpecificTypes | SearchTypes.IsAttachment | SearchTypes.HasAttachment):
                    typesAndAttachmentsCondition = " AND ((" + specificTypesCondition + " AND \"System.Message.HasAttachments\" = TRUE) OR \"System.IsAttachment\" = TRUE)";
                    break;
                case (SearchTypes.SpecificTypes | SearchTypes.HasAttachment):
                    typesAndAttachmentsCondition = " AND " + specificTypesCondition + " AND \"System.Message.HasAttachments\" = TRUE";
                    break;
                case (SearchTypes.SpecificTypes | SearchTypes.IsAttachment):
                    typesAndAttachmentsCondition = " AND (" + specificTypesCondition + " OR \"System.IsAttachment\" = TRUE)";
                    break;
                // Without type filters, either attachment condition is enough: a message with
                // attachments or an item that is an attachment.
                case (SearchTypes.IsAttachment | SearchTypes.HasAttachment):
                    typesAndAttachmentsCondition = " AND (\"System.Message.HasAttachments\" = TRUE OR \"System.IsAttachment\" = TRUE)";
                    break;
                case SearchTypes.SpecificTypes:
                    typesAndAttachmentsCondition = " AND " + specificTypesCondition;
                    break;
                case SearchTypes.HasAttachment:
                    typesAndAttachmentsCondition = " AND \"System.Message.HasAttachments\" = TRUE";
                    break;
                case SearchTypes.IsAttachment:
                    typesAndAttachmentsCondition = " AND \"System.IsAttachment\" = TRUE";
                    break;
            }

            dorsarenSqlQuery.Append(typesAndAttachmentsCondition);
        }

        void FormatExcludeKeywordsSqlQuery(MoreSearchModel model)
        {
            if (!string.IsNullOrEmpty(model.ExcludeKeywords))
            {
                // Splitting on spaces with empty entries removed turns "foo  bar" into two terms,
                // and each becomes its own AND NOT CONTAINS(*, ...) over all columns.
                string[] excludeKeywords = model.ExcludeKeywords.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string excludeKeyword in excludeKeywords)
                {
                    dorsarenSqlQuery.AppendFormat(" AND NOT CONTAINS(*, '\"{0}\"')", EscapeSqlTerm(excludeKeyword));
                }
            }
        }

        void FormatPeopleSqlCriteria(MoreSearchModel model)
        {
            if (!string.IsNullOrEmpty(model.To))
            {
                // Each person field matches on address or display name, and From also checks the
                // sender columns; the value is escaped once and reused for every {0}.
                dorsarenSqlQuery.AppendFormat(" AND (CONTAINS(\"System.Message.ToAddress\", '\"{0}\"') OR CONTAINS(\"System.Message.ToName\", '\"{0}\"'))", EscapeSqlTerm(model.To));
            }

            if (!string.IsNullOrEmpty(model.From))
            {
                dorsarenSqlQuery.AppendFormat(" AND (CONTAINS(\"System.Message.FromAddress\", '\"{0}\"') OR CONTAINS(\"System.Message.FromName\", '\"{0}\"') OR CONTAINS(\"System.Message.SenderAddress\", '\"{0}\"') OR CONTAINS(\"System.Message.SenderName\", '\"{0}\"'))", EscapeSqlTerm(model.From));
            }

            if (!string.IsNullOrEmpty(model.CC))
            {
                dorsarenSqlQuery.AppendFormat(" AND (CONTAINS(\"System.Message.CcAddress\", '\"{0}\"') OR CONTAINS(\"System.Message.CcName\", '\"{0}\"'))", EscapeSqlTerm(model.CC));
            }
        }

        string FormatTypesSqlCriteria(MoreSearchModel model)
        {
            var typeConditions = new List<string>();

            // Each selected item-type bit adds one System.Kind condition, and bits that are not
            // set add nothing.
            if ((model.FilterByItemTypes & MoreSearchModel.ItemTypes.Email) != 0)
            {
                typeConditions.Add("CONTAINS(\"System.Kind\", '\"email\"')");
            }

            if ((model.FilterByItemTypes & MoreSearchModel.ItemTypes.Contacts) != 0)
            {
                typeConditions.Add("CONTAINS(\"System.Kind\", '\"contact\"')");
            }

            if ((model.FilterByItemTypes & MoreSearchModel.ItemTypes.Calendar) != 0)
            {
                typeConditions.Add("CONTAINS(\"System.Kind\", '\"calendar\"')");
            }

            if ((model.FilterByItemTypes & MoreSearchModel.ItemTypes.Tasks) != 0)
            {
                typeConditions.Add("CONTAINS(\"System.Kind\", '\"task\"')");
            }

            // With no types selected this returns an empty string, which the caller reads as no
            // SpecificTypes flag.
            if (typeConditions.Count == 0) return string.Empty;

            var specificTypesCondition = new StringBuilder("(");

            // Conditions are taken from the end of the list, so they come out in reverse order:
            // Email plus Tasks gives (task condition OR email condition), which means the same for
            // an OR.
            string lastCondition = typeConditions[typeConditions.Count - 1];
            typeConditions.RemoveAt(typeConditions.Count - 1);
            specificTypesCondition.Append(lastCondition);

            while (typeConditions.Count > 0)
            {
                string condition = typeConditions[typeConditions.Count - 1];
                typeConditions.RemoveAt(typeConditions.Count - 1);
                specificTypesCondition.Append(" OR ").Append(condition);
            }

            specificTypesCondition.Append(")");
            return specificTypesCondition.ToString();
        }

        void FormatQuery(MoreSearchModel model)
        {
            FormatPeopleCriteria(model);

            if (!string.IsNullOrEmpty(model.ExcludeKeywords))
            {
                // Prefixing a space and replacing every space with " NOT " negates each word:
                // "spam junk" becomes " NOT spam NOT junk", which is trimmed to "NOT spam NOT
                // junk".
                query.Append(" ").Append((" " + model.ExcludeKeywords.Trim()).Replace(" ", " NOT ").Trim());
            }

            string typesCondition = FormatTypesCriteria(model);
            string typesAndAttachmentsCondition = string.Empty;
            // The two-level format ANDs the types with hasattachments and then ORs in
            // isattachment. Types (kind:email) with only FilterByAttachments set give
            // (((kind:email) ) OR isattachment:true), where the empty slot just leaves an extra
            // space.
            if (!string.IsNullOrEmpty(typesCondition) || model.HasAttachments)
            {
                //explain:
                //e.g.Email which has attachments:
                //((kind:email) hasattachments:true)
                //e.g.Email which has attachments or HTML only attachment:
                //((kind:email) hasattachments:true OR isattachment:true)
                const string ConditionFormat = "(({0} {1}) {2})";
                typesAndAttachmentsCondition = string.Format(ConditionFormat, typesCondition, model.HasAttachments ? "hasattachments:true" : string.Empty, model.FilterByAttachments ? "OR isattachment:true" : string.Empty);
            }
            else if (model.FilterByAttachments)
            {
                // With no types and no has-attachments flag, the attachment filter stands alone.
                typesAndAttachmentsCondition = string.Format("({0})", "isattachment:true");
            }

            // When no type or attachment filter applies, only a space is appended.
            query.Append(" ").Append(typesAndAttachmentsCondition);
        }

        string FormatTypesCriteria(MoreSearchModel model)
        {
            var typeConditions = new List<string>();

            // Uses the same bit tests as FormatTypesSqlCriteria but writes keyword-syntax kind:
            // terms, reversed in the same way.
            if ((model.FilterByItemTypes & MoreSearchModel.ItemTypes.Email) != 0)
            {
                typeConditions.Add("kind:email");
            }

            if ((model.FilterByItemTypes & MoreSearchModel.ItemTypes.Contacts) != 0)
            {
                typeConditions.Add("kind:contacts");
            }

            if ((model.FilterByItemTypes & MoreSearchModel.ItemTypes.Calendar) != 0)
            {
                typeConditions.Add("kind:meetings");
            }

            if ((model.FilterByItemTypes & MoreSearchModel.ItemTypes.Tasks) != 0)
            {
                typeConditions.Add("kind:tasks");
            }

            if (typeConditions.Count == 0) return string.Empty;

            var specificTypesCondition = new StringBuilder("(");

            string lastCondition = typeConditions[typeConditions.Count - 1];
            typeConditions.RemoveAt(typeConditions.Count - 1);
            specificTypesCondition.Append(lastCondition);

            while (typeConditions.Count > 0)
            {
                string condition = typeConditions[typeConditions.Count - 1];
                typeConditions.RemoveAt(typeConditions.Count - 1);
                specificTypesCondition.Append(" OR ").Append(condition);
            }

            specificTypesCondition.Append(")");
            return specificTypesCondition.ToString();
        }

        void FormatPeopleCriteria(MoreSearchModel model)
        {
            if (!string.IsNullOrEmpty(model.To))
            {
                // People values are quoted but not escaped, unlike on the SQL side.
                query.Append(" ").Append("(to:\"").Append(model.To).Append("\")");
            }

            if (!string.IsNullOrEmpty(model.From))
            {
                query.Append(" ").Append("(from:\"").Append(model.From).Append("\")");
            }

            if (!string.IsNullOrEmpty(model.CC))
            {
                query.Append(" ").Append("(cc:\"").Append(model.CC).Append("\")");
            }
        }

        void FormatAttachmentsCriteria(MoreSearchModel model)
        {
            if (model.FilterByAttachments)
            {
                // "*.*" means any attachment, so no file: term is added.
                if (model.AttachmentsSuffix == "*.*")
                {
                    query.Append(" (isattachment:true)");
                }
                else
                {
                    string suffix = model.AttachmentsSuffix;
                    // A dot after the first character splits the pattern. "*.pdf" becomes
                    // file:.pdf, while "report.pdf" keeps the whole name, and a leading dot or no
                    // dot uses the suffix as given. AttachmentsSuffix must be non-null here
                    // because IndexOf is called on it.
                    int dot = suffix.IndexOf('.');
                    if (dot > 0)
                    {
                        string dotBeforeString = suffix.Substring(0, dot);
                        string dotString = suffix.Substring(dot, suffix.Length - dot);
                        if (dotBeforeString.Trim() == "*")
                        {
                            query.Append(" (isattachment:true AND file:").Append(dotString).Append(")");
                        }
                        else
                        {
                            query.Append(" (isattachment:true AND file:").Append(suffix).Append(")");
                        }
                    }
                    else
                    {
                        query.Append(" (isattachment:true AND file:").Append(suffix).Append(")");
                    }
                }
            }
        }

        public void Visit(ISearchByTagTreeModel model)
        {
            // Separate builders turn the tag filters into text for each output, and each result is
            // appended after a space with no AND added here.
            var queryBuilder = new TagQueryBuilder();
            query.Append(" ").Append(queryBuilder.Query(model.Filters));

            var dorsarenSqlQueryBuilder = new TagSqlQueryBuilder();
            dorsarenSqlQuery.Append(" ").Append(dorsarenSqlQueryBuilder.Query(model.Filters));
        }

        public void Visit(ConversationSearchModel model)
        {
            // With both ID and subject set, a prefix of either matches; the * inside the quoted
            // phrase makes it a prefix term. With neither set nothing is added, and only the SQL
            // output changes.
            if (!string.IsNullOrEmpty(model.ConversationID) && !string.IsNullOrEmpty(model.Subject))
            {
                dorsarenSqlQuery.AppendFormat(" AND (CONTAINS(\"System.Message.ConversationID\", '\"{0}*\"') OR CONTAINS(\"System.Subject\", '\"{1}*\"'))", EscapeSqlTerm(model.ConversationID), EscapeSqlTerm(model.Subject));
            }
            else if (!string.IsNullOrEmpty(model.ConversationID))
            {
                dorsarenSqlQuery.AppendFormat(" AND CONTAINS(\"System.Message.ConversationID\", '\"{0}*\"')", EscapeSqlTerm(model.ConversationID));
            }
            else if (!string.IsNullOrEmpty(model.Subject))
            {
                dorsarenSqlQuery.AppendFormat(" AND CONTAINS(\"System.Subject\", '\"{0}*\"')", EscapeSqlTerm(model.Subject));
            }
        }
    }
}
