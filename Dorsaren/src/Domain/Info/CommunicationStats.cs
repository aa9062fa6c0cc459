/*
 * Counts Outlook email messages in the Windows Search index that came from a person, were sent to
 * them, or copied them. GetStats stores the name and address in instance fields, replaces any
 * earlier worker, and starts a BackgroundWorker. On the worker thread, three queries run one after
 * another, with a cancellation check after each. The completed handler passes the three counts to
 * Callback unless the run was cancelled or failed. Each query's WHERE restrictions are turned into
 * SQL by the search query helper, its select list is cut to a single column, and its rows are
 * counted one by one.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Data.OleDb;
using Microsoft.Search.Interop;
using AddinExpress.MSO;
using System.Reflection;
using Dorsaren.Domain.Search;
using log4net;

namespace Dorsaren.Domain.Info
{
    public class CommunicationStats : IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string name;
        private string emailAddress;
        private BackgroundWorker localMomentum;
        private GetStatsCompletedHandler callback;

        #region Public Properties

        public GetStatsCompletedHandler Callback
        {
            get { return callback; }
            set { callback = value; }
        }

        WDSConnectionManager wds = new WDSConnectionManager();

        #endregion

        #region Public Functions

        /// <summary>
        /// A new worker is created on each call, and an earlier one that is still running is only
        /// asked to cancel, not waited for.
        /// </summary>
        private BackgroundWorker GetWorker()
        {
            if (localMomentum == null)
            {
                localMomentum = GetNewWorker();
                return localMomentum;
            }
            CancelLastRequestIfNeeded();
            localMomentum = GetNewWorker();
            return localMomentum;
        }

        // Cancels the search if it is still busy
        public void CancelLastRequestIfNeeded()
        {
            if (localMomentum != null)
            {
                if (localMomentum.IsBusy)
                {
                    localMomentum.CancelAsync();
                }
            }
        }

        private BackgroundWorker GetNewWorker()
        {
            // Make sure that we are able to update the browser control, from the background 
            // thread that the backgroup worker will trigger
            WindowsFormsSynchronizationContext context = new WindowsFormsSynchronizationContext();
            // BackgroundWorker raises RunWorkerCompleted through the synchronization context that
            // is current when RunWorkerAsync is called, so installing a Windows Forms context here
            // makes the completed handler and Callback run on this calling thread.
            SynchronizationContext.SetSynchronizationContext(context);

            BackgroundWorker bw = new BackgroundWorker();

            bw.WorkerSupportsCancellation = true;
            return bw;
        }

        /// <summary>
        /// Gets the communication stats for the given name.
        /// </summary>
        /// <param name="name">Name of the person to look up</param>
        public void GetStats(string name, string emailAddress)
        {
            log.Info("GetStats");
            this.name = name;
            this.emailAddress = emailAddress;

            BackgroundWorker bw = GetWorker();
            
            // Handlers are attached to the freshly created worker only, so each run raises them
            // once.
            bw.DoWork += new DoWorkEventHandler(worker_CalculateStatsAsync);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            
            // use an async call so we don't freeze the UI thread
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Reading e.Result after cancellation or an error throws, so both cases return before it;
        /// a run with an empty name counts as cancelled and never reaches Callback.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Info("CommunicationStats GetStats Completed");
            if (e.Cancelled) return;
            if (e.Error != null)
            {
                log.Error("CommunicationStats GetStats failed", e.Error);
                return;
            }
            if (Callback != null)
            {
                Callback(this, (CommunicationStatsResults)e.Result);
            }
        }

        /// <summary>
        /// One retry after a broken search connection; other errors surface as the worker's Error,
        /// which the completed handler logs without calling back.
        /// </summary>
        private void worker_CalculateStatsAsync(object sender, DoWorkEventArgs e)
        {
            try
            {
                ExecuteSearch(e, sender);
            }
            catch (Exception x)
            {
                log.Info("Error running search", x);
                // RetrySearch returns true only after it has reset the connection, so the second
                // ExecuteSearch reconnects in InitializeLocalSearch; an exception from the retry
                // escapes to the worker.
                if (wds.RetrySearch())
                {
                    // retry the search
                    ExecuteSearch(e, sender);
                }
                else
                    throw;
            }
        }

        private void ExecuteSearch(DoWorkEventArgs e, object sender)
        {
            // Setting Cancel makes the completed handler see Cancelled and skip the callback.
            if (String.IsNullOrEmpty(name))
            {
                e.Cancel = true;
                return;
            }

            // Runs on every search, so a search service that was restarted since the last call is
            // reconnected before querying.
            wds.InitializeLocalSearch();

            // We only need the from column
            wds.QueryHelper.QuerySelectColumns = "System.Message.FromName";

            CommunicationStatsResults results = new CommunicationStatsResults();

            BackgroundWorker worker = sender as BackgroundWorker;

            // Check if we need to stop already
            string sqlQuery = BuildSqlQuery("System.Message.FromName", "System.Message.FromAddress");
            // received counts messages from the person, sent counts messages to them and CCed
            // counts copies; counts already gathered are dropped if cancellation is seen.
            results.received = RunWDSQuery(sqlQuery);
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            sqlQuery = BuildSqlQuery("System.Message.ToName", "System.Message.ToAddress");
            results.sent = RunWDSQuery(sqlQuery);
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            sqlQuery = BuildSqlQuery("System.Message.CcName", "System.Message.CcAddress");
            results.CCed = RunWDSQuery(sqlQuery);
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // Result is set only when all three queries finished without cancellation.
            e.Result = results;
        }

        private static string EscapeLiteral(string value)
        {
            // Doubles single quotes for a SQL string literal: O'Neil becomes O''Neil.
            return value.Replace("'", "''");
        }

        private static string EscapeContainsTerm(string value)
        {
            // Double quotes are doubled first for the quoted CONTAINS phrase, then single quotes
            // for the surrounding literal: Al "Bo" O'Neil becomes Al ""Bo"" O''Neil.
            return EscapeLiteral(value.Replace("\"", "\"\""));
        }

        /// <summary>
        /// Builds restrictions for one role (from, to or cc) and has the shared query helper
        /// generate the SQL, passing a single space as the user query text; any failure returns an
        /// empty string, which RunWDSQuery counts as 0.
        /// </summary>
        private string BuildSqlQuery(string nameColumn, string addressColumn)
        {
            AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;
            // Restrictions: Communication related items, and the given user name, 
            // and source must be office outlook
            StringBuilder restrictions = new StringBuilder();

            string syncIssues = string.Empty;
            // When a sync-issues or junk folder name is known, items whose folder path contains
            // that name anywhere are left out.
            if (!string.IsNullOrEmpty(module.OutlookFolderNames.syncIssues))
            {
                syncIssues = String.Format(" AND NOT (System.ItemFolderPathDisplay LIKE '%{0}%')", EscapeLiteral(module.OutlookFolderNames.syncIssues));
            }

            string junk = string.Empty;
            if (!string.IsNullOrEmpty(module.OutlookFolderNames.junk))
            {
                junk = String.Format(" AND NOT (System.ItemFolderPathDisplay LIKE '%{0}%')", EscapeLiteral(module.OutlookFolderNames.junk));
            }

            restrictions.Append(String.Format(" AND CONTAINS(System.Kind,'communication') {0} {1}", junk, syncIssues));
            // With no address, only the name column is searched, for example
            // CONTAINS("System.Message.FromName",'"Ann"'); with an address, a message matches on
            // either the name or the address.
            if (String.IsNullOrEmpty(emailAddress))
            {
                restrictions.AppendFormat(" AND CONTAINS(\"{0}\",'\"{1}\"')", nameColumn, EscapeContainsTerm(name));
            }
            else
            {
                restrictions.AppendFormat(" AND (CONTAINS(\"{0}\",'\"{1}\"') OR CONTAINS(\"{2}\",'\"{3}\"'))", nameColumn, EscapeContainsTerm(name), addressColumn, EscapeContainsTerm(emailAddress));
            }
            // Keeps only items in MAPI stores whose kind is email.
            restrictions.Append(" AND (CONTAINS(\"System.Message.Store\",'\"mapi*\"') OR CONTAINS(\"System.Search.Store\",'\"mapi*\"'))");
            restrictions.Append(" AND CONTAINS(\"System.Kind\",'\"email\"')");

            try
            {
                // The restrictions are stored on the shared query helper, and the SQL generation
                // just after reads them, so the two steps must stay in this order.
                wds.QueryHelper.QueryWhereRestrictions = restrictions.ToString();
                string sqlQuery = wds.QueryHelper.GenerateSQLFromUserQuery(" ");

                sqlQuery = GenerateLeanQuery(sqlQuery);

                return sqlQuery;
            }
            catch (Exception x)
            {
                log.Error("BuildSqlQuery error", x);
                log.Info("Choked on: " + restrictions.ToString());
                return String.Empty;
            }
        }

        /// <summary>
        /// Counts by reading every row; an empty query or any connection or command error gives 0,
        /// so a failed query looks the same as no messages.
        /// </summary>
        private int RunWDSQuery(string sqlQuery)
        {
            log.Debug("Running query: " + sqlQuery);
            if (String.IsNullOrEmpty(sqlQuery))
            {
                log.Info("RunWDSQuery exiting - no SQL statement");
                return 0;
            }
            try
            {
                using ( OleDbConnection winSearchConnection = new OleDbConnection(wds.QueryHelper.ConnectionString))
                {
                    OleDbCommand winSearchCommand = new OleDbCommand(sqlQuery, winSearchConnection);
                    winSearchConnection.Open();

                    int counter = 0;
                    using (OleDbDataReader results = winSearchCommand.ExecuteReader())
                    {
                        if (results.HasRows)
                        {
                            while (results.Read())
                            {
                                results.GetValue(0);
                                counter++;
                            }
                        }
                        log.Info ("RunWDSQuery results: " + counter);
                        return counter;
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("Info search error", e);
                log.Info("Choked on: " + sqlQuery);
                return 0;
            }
        }

        /// <summary>
        /// Generates a lean and efficient query to be used in a count select query to count the messages
        /// </summary>
        /// <param name="sql">Long query</param>
        /// <returns>SQL Query</returns>
        private string GenerateLeanQuery(string sql)
        {
            // Replaces everything before the first " FROM " with a one-column select: SELECT a, b
            // FROM SystemIndex WHERE x becomes SELECT "System.ItemDate" FROM SystemIndex WHERE x;
            // text with no " FROM ", or starting with one, is returned unchanged.
            int from = sql.IndexOf(" FROM ");
            if (from > 0)
            {
                sql = "SELECT \"System.ItemDate\" " + sql.Substring(from);
            }
            return sql;
        }


        public void Dispose()
        {
            // Only requests cancellation and does not wait for the worker to stop.
            CancelLastRequestIfNeeded();
        }

        #endregion

        public delegate void GetStatsCompletedHandler(object sender, CommunicationStatsResults results);
    }
}
