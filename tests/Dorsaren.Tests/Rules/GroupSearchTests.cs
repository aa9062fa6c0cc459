using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Dorsaren.Domain;
using Dorsaren.Domain.Search;
using Dorsaren.Model.Search;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// TeamFeed searches: the request built from the search window's criteria, run against the server stand-in, and the
    /// answer read into search results, in batches.
    /// </summary>
    [Collection("Addin")]
    public class GroupSearchTests : IClassFixture<ServerProcess>
    {
        private static readonly string[] Groups = { "team@groups.example", "projects@groups.example" };
        private readonly AddinHost host;
        private readonly ServerProcess server;

        public GroupSearchTests(AddinHost host, ServerProcess server)
        {
            this.host = host;
            this.server = server;
        }

        /// <summary>Each kind of criterion the search window offers reaches the server as the query it means.</summary>
        [Theory]
        [InlineData("all", "release budget", "Re: Release plan for March")]
        [InlineData("oneOf", "website budget", "Budget notes|Re: Release plan for March|Website redesign kick-off")]
        [InlineData("without", "release", "Budget notes|Website redesign kick-off")]
        [InlineData("from", "Bob", "Release plan for March")]
        [InlineData("attachments", "", "Budget notes")]
        [InlineData("exclude", "release", "Budget notes|Website redesign kick-off")]
        [InlineData("dates", "2024-03-05 2024-03-07", "Budget notes|Website redesign kick-off")]
        public void CriteriaFindTheMessagesTheyName(string kind, string value, string subjects)
        {
            ISearchCriteriaModel criteria;
            string[] values = value.Split(' ');
            if (kind == "all" || kind == "oneOf" || kind == "without")
            {
                SearchByTagTreeModel tags = new SearchByTagTreeModel(null);
                foreach (string tag in values)
                    tags.ChangeFilter(tag, (TagFilterCondition)Enum.Parse(typeof(TagFilterCondition), kind));
                criteria = tags;
            }
            else if (kind == "dates")
                criteria = new DateTimeSearchModel { StartDate = DateTime.Parse(values[0]), EndDate = DateTime.Parse(values[1]) };
            else
                criteria = new MoreSearchModel(null, kind == "from" ? value : null, null, kind == "exclude" ? value : null) { HasAttachments = kind == "attachments" };
            Assert.Equal(subjects.Split('|'), Run(new GroupSearch(Groups.ToList(), new List<ISearchCriteriaModel> { criteria },
                host.Addin.WebServices, host.Addin.MasterConfiguration)).SelectMany(b => b.Item2).Select(i => i.Subject).OrderBy(s => s));
        }

        /// <summary>A message found on the server becomes a TeamFeed result: first sender and recipient, the group's
        /// name as its place, its tags, digest and address.</summary>
        [Fact]
        public void ServerMessageBecomesATeamFeedResult()
        {
            SearchItem item = Run(new GroupSearch(Groups.ToList(), new List<ISearchCriteriaModel> { new KeywordSearchModel("redesign") },
                host.Addin.WebServices, host.Addin.MasterConfiguration)).SelectMany(b => b.Item2).Single();
            Assert.Equal(new object[] { false, "Alice <alice@example.com>", "projects@groups.example", "Projects", "website, planning",
                    "Kick-off for the website redesign is on Friday.", server.Root + "groups/projects@groups.example/messages/0001",
                    UiSteps.Text("Search_TeamFeed_Message"), new DateTime(2024, 3, 6, 14, 0, 0) },
                new object[] { item.IsLocal, item.From, item.To, item.Location, item.Tags, item.Preview, item.ItemURL, item.FileTypeText,
                    item.ItemDate.ToUniversalTime() });
        }

        /// <summary>Results are handed on in batches of the notify count, the last one (possibly empty) marked finished.</summary>
        [Fact]
        public void ResultsArriveInBatchesOfTheNotifyCount()
        {
            SearchByTagTreeModel tags = new SearchByTagTreeModel(null);
            tags.ChangeFilter("planning", TagFilterCondition.oneOf);
            tags.ChangeFilter("budget", TagFilterCondition.oneOf);
            GroupSearch search = new GroupSearch(Groups.ToList(), new List<ISearchCriteriaModel> { tags }, host.Addin.WebServices, host.Addin.MasterConfiguration)
            {
                NotifyCount = 2
            };
            Assert.Equal(new[] { "0:2", "0:2", "100:0" }, Run(search).Select(b => b.Item1 + ":" + b.Item2.Count));
        }

        /// <summary>Signs in, runs the search and returns its batches (progress, results) once it completed.</summary>
        private List<Tuple<int, List<SearchItem>>> Run(GroupSearch search)
        {
            host.SignIn(server);
            try
            {
                var batches = new List<Tuple<int, List<SearchItem>>>();
                ManualResetEventSlim done = new ManualResetEventSlim();
                search.ProcessResults += (s, e) => { lock (batches) batches.Add(Tuple.Create(e.ProgressPercentage, new List<SearchItem>((List<SearchItem>)e.UserState))); };
                search.SearchCompleted += (s, e) => done.Set();
                // Started on the add-in's thread, as the search window starts it: the batches come back there, in order.
                host.Ui(() => search.ExecuteQueryAsync());
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)));
                lock (batches)
                    return batches;
            }
            finally
            {
                host.SignOut();
            }
        }
    }
}
