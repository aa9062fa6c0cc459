/*
 * Checks the exact query strings built from tag filters and search models, with no Outlook or
 * server involved. Tag conditions are written as short text specs and turned into the dictionary
 * the builders take. Search models go into LocalSearchCriteria through Load, Visit or
 * AddLocationCondition, and the test reads back Query (Windows Search syntax), UserQuery and
 * DorsarenSqlQuery (SQL conditions that start with AND). Expected strings use placeholders such as
 * {K} or {a}, which are replaced before comparing, so the long CONTAINS and property texts are
 * written only once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Dorsaren.Domain;
using Dorsaren.Domain.Search;
using Dorsaren.Model.Search;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// The query text the search and filter jobs send: the tag query (Windows Search syntax), its SQL twin, the folder
    /// view's tag filter (DASL), the folder conditions of either Windows Search version and the criteria of each search
    /// model.
    /// </summary>
    public class SearchQueryTests
    {
        /// <summary>
        /// SQL term for one tag; {0} receives the tag name exactly as the builder is expected to
        /// escape it.
        /// </summary>
        private const string K = "CONTAINS(\"System.Keywords\",'\"{0}\"')";

        /// <summary>"all=a,b|oneOf=c|without=x" as the filter dictionary the tag models give.</summary>
        private static Dictionary<TagFilterCondition, List<string>> Filters(string spec)
        {
            // Example: "without=x|all=a" gives {without: [x], all: [a]}. "all=" gives an empty
            // list. A name that is not a TagFilterCondition makes Enum.Parse throw, and a repeated
            // condition makes ToDictionary throw.
            return spec.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(part => part.Split('='))
                .ToDictionary(p => (TagFilterCondition)Enum.Parse(typeof(TagFilterCondition), p[0]),
                    p => p[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList());
        }

        /// <summary>
        /// all joins quoted tags with spaces, oneOf joins them with OR, and without puts NOT before
        /// each tag; in a mix the oneOf group gets its own parentheses; empty lists give an empty
        /// query.
        /// </summary>
        [Theory]
        [InlineData("all=a,b", "tag:(\"a\" \"b\")")]
        [InlineData("oneOf=a,b", "tag:(\"a\" OR \"b\")")]
        [InlineData("without=x,y", "tag:(NOT \"x\" NOT \"y\")")]
        [InlineData("without=x|all=a|oneOf=b,c", "tag:(NOT \"x\" \"a\" (\"b\" OR \"c\"))")]
        [InlineData("all=|oneOf=", "")]
        public void TagQueryJoinsEachConditionInItsOwnWay(string filters, string expected)
        {
            Assert.Equal(expected, new TagQueryBuilder().Query(Filters(filters)));
        }

        /// <summary>
        /// Each term is prefixed with " AND "; a single oneOf tag has no parentheses but several
        /// do. In the quoting case ' becomes '' and " becomes "", so it's "q" is written as it''s
        /// ""q"".
        /// </summary>
        [Theory]
        [InlineData("all=a,b", " AND {a} AND {b}")]
        [InlineData("oneOf=a", " AND {a}")]
        [InlineData("oneOf=a,b", " AND ({a} OR {b})")]
        [InlineData("without=x|all=a|oneOf=b,c", " AND NOT {x} AND {a} AND ({b} OR {c})")]
        [InlineData("all=it's \"q\"", " AND CONTAINS(\"System.Keywords\",'\"it''s \"\"q\"\"\"')")]
        [InlineData("without=", "")]
        public void TagSqlQueryJoinsEachConditionAndEscapesQuotes(string filters, string expected)
        {
            // Only the placeholders a, b, c and x are filled in; any other text stays literal.
            foreach (string tag in new[] { "a", "b", "c", "x" })
            {
                expected = expected.Replace("{" + tag + "}", string.Format(K, tag));
            }
            Assert.Equal(expected, new TagSqlQueryBuilder().Query(Filters(filters)));
        }

        /// <summary>
        /// all uses = joined by AND, and oneOf alone uses OR without parentheses. A without that
        /// opens the query is written with &lt;&gt;, later ones as NOT ... =. none adds nothing,
        /// and quotes are doubled. The last case shows all and without terms ahead of a
        /// parenthesised oneOf group even when a oneOf tag was changed first.
        /// </summary>
        [Theory]
        [InlineData("a:all,b:all", "{K} = 'a' AND {K} = 'b'")]
        [InlineData("a:oneOf,b:oneOf", "{K} = 'a' OR {K} = 'b'")]
        [InlineData("x:without,a:all", "{K} <> 'x' AND {K} = 'a'")]
        [InlineData("a:all,x:without,y:without", "{K} = 'a' AND NOT {K} = 'x' AND NOT {K} = 'y'")]
        [InlineData("n:none,O'Neil:oneOf", "{K} = 'O''Neil'")]
        [InlineData("b:oneOf,a:all,x:without,c:oneOf", "{K} = 'a' AND NOT {K} = 'x' AND ({K} = 'b' OR {K} = 'c')")]
        public void FolderFilterJoinsTagsWithTheirConditions(string filters, string expected)
        {
            Model.Filter.FilterByTagTreeModel model = new Model.Filter.FilterByTagTreeModel(null);
            foreach (string[] pair in filters.Split(',').Select(f => f.Split(':')))
            {
                model.ChangeFilter(pair[0], (TagFilterCondition)Enum.Parse(typeof(TagFilterCondition), pair[1]));
            }
            // {K} stands for the DASL Keywords property the folder view filters on.
            Assert.Equal(expected.Replace("{K}", "\"urn:schemas-microsoft-com:office:office#Keywords\""), model.Query);
        }

        /// <summary>
        /// The SQL-style builder drops the leading \\, turns backslashes into slashes and matches
        /// the path end with a leading %; the CONTAINS builder joins the path parts with spaces.
        /// Both double the single quote.
        /// </summary>
        [Theory]
        [InlineData(false, @"\\Personal Folders\Inbox\O'Neil", "System.ItemFolderPathDisplay LIKE '%/Personal Folders/Inbox/O''Neil'")]
        [InlineData(true, @"\\Personal Folders\Inbox\O'Neil", "CONTAINS(\"System.ItemFolderPathDisplay\",'\"Personal Folders Inbox O''Neil\"')")]
        public void FolderConditionFollowsTheWindowsSearchVersion(bool version4, string folder, string expected)
        {
            WdsSqlBuilder builder = version4 ? (WdsSqlBuilder)new WdsSqlBuilder4() : new WdsSqlBuilder6();
            Assert.Equal(expected, builder.FormatSearchLocation(folder));
        }

        [Fact]
        public void LocalFoldersLimitTheSearchUnlessEverywhereIsChosen()
        {
            SearchLocations folders = new SearchLocations();
            folders.Add(new SearchLocation { Code = LocationCode.LocalFolder, Argument = @"\Inbox\A", Name = "A" });
            folders.Add(new SearchLocation { Code = LocationCode.LocalFolder, Argument = "B", Name = "B" });
            LocalSearchCriteria criteria = new LocalSearchCriteria { WdsSqlBuilder = new WdsSqlBuilder6() };
            criteria.AddLocationCondition(folders);
            // Two local folders are ORed in both queries; a bare argument such as "B" becomes LIKE
            // '%B' in SQL.
            Assert.Equal("( folder:\"\\Inbox\\A\" OR folder:\"B\")", criteria.Query);
            Assert.Equal("AND (System.ItemFolderPathDisplay LIKE '%/Inbox/A' OR System.ItemFolderPathDisplay LIKE '%B')", criteria.DorsarenSqlQuery);

            // Once Everywhere is among the locations, a fresh criteria object yields empty folder
            // conditions in both queries.
            folders.Add(new SearchLocation { Code = LocationCode.Everywhere });
            criteria = new LocalSearchCriteria { WdsSqlBuilder = new WdsSqlBuilder6() };
            criteria.AddLocationCondition(folders);
            Assert.Equal(string.Empty, criteria.Query);
            Assert.Equal(string.Empty, criteria.DorsarenSqlQuery);
        }

        [Fact]
        public void KeywordsAreGroupedAndATrailingDotIsKept()
        {
            LocalSearchCriteria criteria = new LocalSearchCriteria();
            criteria.Load(new List<ISearchCriteriaModel> { new KeywordSearchModel("budget OR plan v1.") });
            // The keywords are wrapped in parentheses, and the trailing dot of "v1." comes out as
            // "/.". Keywords add nothing to the SQL text.
            Assert.Equal("(budget OR plan v1/.)", criteria.Query);
            Assert.Equal(criteria.Query, criteria.UserQuery);
            Assert.Equal(string.Empty, criteria.DorsarenSqlQuery);
        }

        [Fact]
        public void DateRangeEndsAtTheEndOfTheLastDay()
        {
            DateTime start = new DateTime(2024, 3, 5), end = new DateTime(2024, 3, 7);
            LocalSearchCriteria criteria = new LocalSearchCriteria();
            criteria.Load(new List<ISearchCriteriaModel> { new DateTimeSearchModel { StartDate = start, EndDate = end } });
            // From 5 to 7 March: the Windows Search query lists both days inclusive, while the SQL
            // uses >= start and < 8 March, so all of the last day is covered.
            Assert.Equal("date:>=2024/03/05 <=2024/03/07", criteria.Query);
            // Bounds are local midnights converted to UTC, so the expected text holds in any
            // machine time zone.
            string from = start.ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss");
            string to = new DateTime(2024, 3, 8).ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss");
            Assert.Equal("AND \"System.ItemDate\" >= '" + from + "' AND \"System.ItemDate\" < '" + to + "'", criteria.DorsarenSqlQuery);

            criteria = new LocalSearchCriteria();
            criteria.Load(new List<ISearchCriteriaModel> { new DateTimeSearchModel { StartDate = start } });
            // With only a start date, neither query gets a date condition.
            Assert.Equal(string.Empty, criteria.Query + criteria.DorsarenSqlQuery);
        }

        [Fact]
        public void KeywordsDatesAndFoldersAreSeparateTermsInAnyCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // nl-NL writes dates with dashes, so the expected slashes show the date term does not
            // follow the thread culture; the culture is restored in finally.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("nl-NL");
            try
            {
                SearchLocations folders = new SearchLocations();
                folders.Add(new SearchLocation { Code = LocationCode.LocalFolder, Argument = "B", Name = "B" });
                LocalSearchCriteria criteria = new LocalSearchCriteria { WdsSqlBuilder = new WdsSqlBuilder6() };
                criteria.Load(new List<ISearchCriteriaModel> { new KeywordSearchModel("budget"),
                    new DateTimeSearchModel { StartDate = new DateTime(2024, 3, 5), EndDate = new DateTime(2024, 3, 7) } });
                criteria.AddLocationCondition(folders);
                // Keywords, dates and folders come out as separate terms joined by single spaces.
                Assert.Equal("(budget) date:>=2024/03/05 <=2024/03/07 ( folder:\"B\")", criteria.Query);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// SQL terms for item kind and attachments, reused to build the expected strings below.
        /// </summary>
        private const string Email = "CONTAINS(\"System.Kind\", '\"email\"')", Task = "CONTAINS(\"System.Kind\", '\"task\"')";
        private const string Has = "\"System.Message.HasAttachments\" = TRUE", Is = "\"System.IsAttachment\" = TRUE";

        /// <summary>
        /// Several kinds are ORed, with tasks before email. Has adds AND. Attachments ORs the kind
        /// group with IsAttachment, so attachment files themselves match. With nothing chosen, only
        /// Has, or nothing at all, remains.
        /// </summary>
        [Theory]
        [InlineData(MoreSearchModel.ItemTypes.Email, false, "AND (" + Email + ")")]
        [InlineData(MoreSearchModel.ItemTypes.Email | MoreSearchModel.ItemTypes.Tasks, true, "AND (" + Task + " OR " + Email + ") AND " + Has)]
        [InlineData(MoreSearchModel.ItemTypes.Email | MoreSearchModel.ItemTypes.Attachments, false, "AND ((" + Email + ") OR " + Is + ")")]
        [InlineData(MoreSearchModel.ItemTypes.Email | MoreSearchModel.ItemTypes.Attachments, true, "AND (((" + Email + ") AND " + Has + ") OR " + Is + ")")]
        [InlineData(MoreSearchModel.ItemTypes.Attachments, true, "AND (" + Has + " OR " + Is + ")")]
        [InlineData(MoreSearchModel.ItemTypes.Attachments, false, "AND " + Is)]
        [InlineData((MoreSearchModel.ItemTypes)0, true, "AND " + Has)]
        [InlineData((MoreSearchModel.ItemTypes)0, false, "")]
        public void ItemKindsAndAttachmentsCombineInTheSqlCondition(MoreSearchModel.ItemTypes types, bool hasAttachments, string expected)
        {
            LocalSearchCriteria criteria = new LocalSearchCriteria();
            // Only the item types and HasAttachments are set; the other model arguments are null.
            criteria.Visit(new MoreSearchModel(null, null, null, null, types) { HasAttachments = hasAttachments });
            Assert.Equal(expected, criteria.DorsarenSqlQuery);
        }

        [Fact]
        public void PeopleAndExcludedWordsAreEscapedInBothQueries()
        {
            LocalSearchCriteria criteria = new LocalSearchCriteria();
            // O'Neil keeps its single quote in Query but has it doubled in SQL. The from value is
            // matched on four from/sender properties, and each excluded word becomes its own NOT
            // CONTAINS.
            criteria.Visit(new MoreSearchModel("O'Neil", "bob", null, "draft old", MoreSearchModel.ItemTypes.Email) { HasAttachments = true });
            Assert.Equal("(to:\"O'Neil\") (from:\"bob\") NOT draft NOT old (((kind:email) hasattachments:true) )", criteria.Query);
            Assert.Equal("AND (CONTAINS(\"System.Message.ToAddress\", '\"O''Neil\"') OR CONTAINS(\"System.Message.ToName\", '\"O''Neil\"'))"
                + " AND (CONTAINS(\"System.Message.FromAddress\", '\"bob\"') OR CONTAINS(\"System.Message.FromName\", '\"bob\"')"
                + " OR CONTAINS(\"System.Message.SenderAddress\", '\"bob\"') OR CONTAINS(\"System.Message.SenderName\", '\"bob\"'))"
                + " AND NOT CONTAINS(*, '\"draft\"') AND NOT CONTAINS(*, '\"old\"')"
                + " AND (" + Email + ") AND " + Has, criteria.DorsarenSqlQuery);
        }

        /// <summary>
        /// Id and subject are ORed, each with a trailing * and with quotes doubled. An empty
        /// subject or a null id is left out, and with both missing the condition is empty.
        /// </summary>
        [Theory]
        [InlineData("01AB", "Q3 'plan'", "AND (CONTAINS(\"System.Message.ConversationID\", '\"01AB*\"') OR CONTAINS(\"System.Subject\", '\"Q3 ''plan''*\"'))")]
        [InlineData("01AB", "", "AND CONTAINS(\"System.Message.ConversationID\", '\"01AB*\"')")]
        [InlineData(null, "Q3", "AND CONTAINS(\"System.Subject\", '\"Q3*\"')")]
        [InlineData(null, null, "")]
        public void ConversationMatchesItsIdOrSubject(string id, string subject, string expected)
        {
            LocalSearchCriteria criteria = new LocalSearchCriteria();
            criteria.Visit(new ConversationSearchModel { ConversationID = id, Subject = subject });
            Assert.Equal(expected, criteria.DorsarenSqlQuery);
        }

        [Fact]
        public void TagPruningOverridesTheTagTreeButNotWithNoOp()
        {
            // Pruning marks finance without in lower case and still overrides Finance, whose name
            // is kept as written in the tree. NoOp leaves Planning as oneOf, so the lone oneOf tag
            // is parenthesised in Query but not in SQL.
            SearchByTagTreeModel tree = new SearchByTagTreeModel(null), prune = new SearchByTagTreeModel(null);
            tree.ChangeFilter("Finance", TagFilterCondition.all);
            tree.ChangeFilter("Planning", TagFilterCondition.oneOf);
            prune.ChangeFilter("finance", TagFilterCondition.without);
            prune.ChangeFilter("Planning", TagFilterCondition.NoOp);
            LocalSearchCriteria criteria = new LocalSearchCriteria();
            criteria.Visit(new CompositeSearchByTagModel(tree, prune));
            Assert.Equal("tag:(NOT \"Finance\" (\"Planning\"))", criteria.Query);
            Assert.Equal("AND NOT " + string.Format(K, "Finance") + " AND " + string.Format(K, "Planning"), criteria.DorsarenSqlQuery);
        }
    }
}
