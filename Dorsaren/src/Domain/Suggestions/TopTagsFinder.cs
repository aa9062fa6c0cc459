/*
 * Counts how often each keyword appears in the System.Keywords column of communication items
 * returned by an OLE DB search query, and returns the most frequent ones as an ordered TreeSet.
 * RunQuery does this synchronously. RunQueryAsync does the same work on a BackgroundWorker and
 * reports it through RunQueryAsyncCompleted, whose Result is that set, or null when nothing
 * matched. Both paths retry once after a failure when wds.RetrySearch() returns true. The worker
 * field is shared state: starting an async query while one is running sends a cancellation request
 * and replaces the worker. Cancellation is checked row by row while reading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using log4net;
using C5;
using Dorsaren.Domain.Search;

namespace Dorsaren.Domain.Suggestions
{
    public class TopTagsFinder
    {
        /// <summary>
        /// Bundles the three query parameters into the single argument that RunWorkerAsync accepts.
        /// </summary>
        private class RunQueryAsyncArgs
        {
            public string Query
            {
                get;
                set;
            }
            public byte MaxReturnedResults
            {
                get;
                set;
            }
            public int QueryMaxResults
            {
                get;
                set;
            }
        }
        /// <summary>
        /// The only column selected. GetTagCounts reads column 0 and expects a string array there.
        /// </summary>
        private const string defaultQueryColumns = "System.Keywords";
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private WDSConnectionManager wds = new WDSConnectionManager();
        /// <summary>
        /// Replaced straight away in the constructor. This field is also the worker whose
        /// CancellationPending ContinueAsyncGet checks.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();

        public TopTagsFinder()
        {
            worker = CreateNewWorker();
        }

        private BackgroundWorker CreateNewWorker ()
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(runQueryAsync_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(result_RunWorkerCompleted);
            // Needed because RunQueryAsync calls CancelAsync on a busy worker, which throws unless
            // cancellation is supported.
            backgroundWorker.WorkerSupportsCancellation = true;
            return backgroundWorker;
         }

        /// <summary>
        /// Re-raises completion with this finder as the sender. Subscribers should check Error and
        /// Cancelled first, because reading Result throws in either case.
        /// </summary>
        private void result_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (RunQueryCompletedInternal != null)
            {
                RunQueryCompletedInternal(this, e);
            }
        }

        public object Tag { get; set; }

        private event RunWorkerCompletedEventHandler RunQueryCompletedInternal;

        public event RunWorkerCompletedEventHandler RunQueryAsyncCompleted
        {
            add
            {
                this.RunQueryCompletedInternal += value;
            }
            remove
            {
                this.RunQueryCompletedInternal -= value;
            }
        }

        public void RunQueryAsync(string query, byte maxReturnedResults, int queryMaxResults)
        {
            log.Info("RunQueryAsync");
            // Installs a WinForms context on the calling thread so that the worker, which captures
            // the current context when it starts, raises its completed event back on this thread.
            WindowsFormsSynchronizationContext syncContext = new WindowsFormsSynchronizationContext();
            System.Threading.SynchronizationContext.SetSynchronizationContext(syncContext);
            // A BackgroundWorker cannot be started again while it is busy. The running one gets a
            // cancellation request, and a fresh one takes its place.
            if (worker.IsBusy)
            {
                worker.CancelAsync();
                worker = CreateNewWorker();
            }
            worker.RunWorkerAsync(new RunQueryAsyncArgs { Query = query, MaxReturnedResults = maxReturnedResults, QueryMaxResults = queryMaxResults });
        }

        private void runQueryAsync_DoWork(object sender, DoWorkEventArgs e)
        {
            log.Info("runQueryAsync_DoWork");
            RunQueryAsyncArgs args = e.Argument as RunQueryAsyncArgs;
            // Without arguments the work ends with a null Result.
            if (args == null)
                return;

            TreeSet<WeightedTag> result;
            try
            {
                result = RunQueryInternal(args.Query, args.MaxReturnedResults, args.QueryMaxResults, e);
            }
            catch (Exception ex)
            {
                log.Info("Error running search", ex);
                // Retries at most once. A second failure propagates, and the completed event
                // reports it as e.Error.
                if (wds.RetrySearch())
                {
                    result = RunQueryInternal(args.Query, args.MaxReturnedResults, args.QueryMaxResults, e);
                }
                else
                {
                    throw;
                }
            }

            e.Result = result;
        }

        /// <summary>
        /// Synchronous variant. It passes a null DoWorkEventArgs, so no Cancel flag can be set, and
        /// exceptions reach the caller directly.
        /// </summary>
        public TreeSet<WeightedTag> RunQuery(string query, byte maxReturnedResults, int queryMaxResults)
        {
            try
            {
                return RunQueryInternal(query, maxReturnedResults, queryMaxResults, null);
            }
            catch (Exception ex)
            {
                log.Info("Error running search", ex);
                if (wds.RetrySearch())
                {
                    return RunQueryInternal(query, maxReturnedResults, queryMaxResults, null);
                }
                else
                {
                    throw;
                }
            }
        }

        private TreeSet<WeightedTag> RunQueryInternal(string query, byte maxReturnedResults, int queryMaxResults, DoWorkEventArgs e)
        {
            log.Info("RunQuery entered");
            Stopwatch watch = new Stopwatch();
            watch.Start();
            // Tags are ordered by WeightedTag.DescendingComparer. Because a TreeSet keeps only one
            // of any items the comparer deems equal, such items are stored once.
            TreeSet<WeightedTag> weightedTags = new TreeSet<WeightedTag>(WeightedTag.DescendingComparer());

            // Reinitialized on every run, before the query helper is configured below.
            wds.InitializeLocalSearch();
            InitializeQueryHelper(queryMaxResults, query);

            // The caller's query reaches the SQL through QueryWhereRestrictions set in
            // InitializeQueryHelper, so only a blank is passed here.
            String sql = wds.QueryHelper.GenerateSQLFromUserQuery(" ");
            log.Info("query:" + sql);

            TreeDictionary<Tag,int> tagCount;
            using (OleDbConnection connection = new OleDbConnection(wds.QueryHelper.ConnectionString))
            {
                OleDbCommand command = new OleDbCommand(sql, connection);
                connection.Open();
                using (OleDbDataReader reader = command.ExecuteReader())
                {
                    tagCount = GetTagCounts(reader, e);
                }
            }

            // Null means the reader had no rows. Callers and the async Result see null rather than
            // an empty set.
            if (tagCount == null)
            {
                log.Info("tagCount == null, nothing is found");
                return null;
            }

            List<WeightedTag> temp = new List<WeightedTag>();
            foreach (C5.KeyValuePair<Tag, int> entry in tagCount)
            {
                temp.Add(new WeightedTag { Tag = entry.Key, Weight = entry.Value });
            }
            weightedTags.AddAll(temp);

            // keep only the top maxReturnedResults tags
            TreeSet<WeightedTag> weightedTagsTemp = new TreeSet<WeightedTag>(WeightedTag.DescendingComparer());
            // Example: with maxReturnedResults 10 and 25 distinct tags, i becomes 11 on the
            // eleventh tag and the loop stops, keeping the first 10 in comparer order. A value of
            // 0 yields an empty set, and the byte type caps the count at 255.
            int i = 0;
            foreach (WeightedTag weightedTag in weightedTags)
            {
                i++;
                if (i > maxReturnedResults)
                {
                    break;
                }
                weightedTagsTemp.Add(weightedTag);
            }

            log.Info("RunQuery took: " + watch.ElapsedMilliseconds + " ms");
            return weightedTagsTemp;
        }

        private TreeDictionary<Tag, int> GetTagCounts(OleDbDataReader reader, DoWorkEventArgs e)
        {
            // Returns null instead of an empty dictionary so that "no rows" can be told apart from
            // "rows but no usable tags".
            if (reader == null || !reader.HasRows)
            {
                return null;
            }

            TreeDictionary<Tag, int> treeDictionary = new TreeDictionary<Tag, int>();
            while (reader.Read())
            {
                // On cancellation the counts gathered so far are returned, and the async path
                // marks the run as cancelled.
                if (!ContinueAsyncGet(e))
                {
                    return treeDictionary;
                }

                // System.Keywords is multi-valued, so the value arrives as a string array. Rows
                // whose value is not a string array are skipped by the as-cast.
                string[] tagStrings = reader.GetValue(0) as string[];
                if (tagStrings != null && tagStrings.Length > 0)
                {
                    foreach (string tagString in tagStrings)
                    {
                        // Keywords are trimmed and blanks are skipped, so " work " and "work" are
                        // counted under the same trimmed text.
                        String trimmedTagString = tagString.Trim();
                        if (String.IsNullOrEmpty(trimmedTagString))
                            continue;
                        Tag tag = new Tag(trimmedTagString);
                        if (treeDictionary.Contains(tag))
                        {
                            // Example: three rows each tagged "work" leave the count for that tag
                            // at 3.
                            treeDictionary[tag] = treeDictionary[tag] + 1;
                        }
                        else
                        {
                            treeDictionary.Add(tag, 1);
                        }
                    }
                }
            }
            return treeDictionary;
        }

        private bool ContinueAsyncGet(DoWorkEventArgs e)
        {
            // With a null e (the synchronous path) this still stops reading, but no Cancel flag is
            // set.
            if (worker.CancellationPending)
            {
                if (e != null)
                {
                    e.Cancel = true;
                }
                return false;
            }

            return true;
        }

        private void InitializeQueryHelper(int queryMaxResults, string query)
        {
            wds.QueryHelper.QuerySelectColumns = defaultQueryColumns;
            wds.QueryHelper.QueryMaxResults = queryMaxResults;
            // Newest items come first, so queryMaxResults limits the tally to the most recent
            // matching items.
            wds.QueryHelper.QuerySorting = "System.ItemDate DESC";
            // Each restriction starts with AND because it is appended to the helper's generated
            // WHERE clause. The caller's query is appended as raw text and must already be a valid
            // condition.
            StringBuilder whereRestrictions = new StringBuilder("AND CONTAINS(System.Kind,'communication') AND (System.Keywords IS NOT NULL)");
            if (!String.IsNullOrEmpty(query))
            {
                whereRestrictions.Append(" AND ").Append(query);
            }
            wds.QueryHelper.QueryWhereRestrictions = whereRestrictions.ToString();
        }
    }
}
