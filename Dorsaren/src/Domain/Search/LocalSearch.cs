/*
 * Runs a Windows Search query over local Outlook communication items on a BackgroundWorker and
 * streams the results back in batches. The constructor turns the search criteria into a user query
 * and a SQL restriction. ExecuteQueryAsync starts backgroundWorker_DoWork, which configures the
 * connection manager's query helper, generates SQL, opens an OLE DB connection and reads rows by
 * column position into SearchItem objects. ProcessResults subscribers get a batch every
 * NotifyCount rows and a final one at progress 100, and SearchCompleted fires when the worker
 * stops. A static helper builds the same SearchItem shape from a live Outlook mail item.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Text;

using Redemption;
using Microsoft.Search.Interop;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;

using log4net;

using Utility = Dorsaren.Utils;
using Dorsaren.Inf;
using Dorsaren.Model.Search;

namespace Dorsaren.Domain.Search
{
    class LocalSearch : ISearch
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Select list for the query. LoadItemFromReader reads these columns by position (0 is
        /// ToName, 20 is ConversationIndex), so reordering, inserting or removing entries shifts
        /// every index it uses.
        /// </summary>
        private const string DefaultQueryColumns = @"
                System.Message.ToName,
                System.Message.FromName,
                System.ItemNameDisplay,
                System.Keywords,
                System.ItemDate,
                System.ItemFolderPathDisplay,
                System.ItemType,
                System.Search.AutoSummary,
                System.Category,
                System.ItemUrl,
                System.Message.Store,
                System.Message.ConversationID,
                System.Message.HasAttachments,
                System.FileName,
				System.Message.CcName,
				System.IsAttachment,
                System.ItemTypeText,
                System.Comment,
                System.Company,
                System.MileageInformation,
                System.Message.ConversationIndex


        ";

        /// <summary>
        /// Replaces DefaultQueryColumns when it is non-empty at the time the helper is initialised.
        /// It must keep the column order that LoadItemFromReader reads by position.
        /// </summary>
        public string Columns = "";
        /// <summary>
        /// The worker carries the whole search: its events back the public events, its cancellation
        /// flag drives ContinueAsyncSearch, and it is returned as Memento.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker();
        private WDSConnectionManager wds;
        private string userQuery;
        private string query;
        private int maxResultsCount;
        /// <summary>
        /// Batch size for progress reports. A value of zero or less makes every row its own batch,
        /// because RunSearchCommand tests ++counter &gt;= notifyCount.
        /// </summary>
        private int notifyCount;
        private string defaultLocationStorename = "";
        private OutlookFolderNames folderNames;
        private string dorsarenSqlQuery;

        /// <summary>
        /// All query text is built here, before the worker thread exists: the criteria are loaded,
        /// then the location condition is added. WorkerReportsProgress and
        /// WorkerSupportsCancellation must be true, or ReportProgress and CancelAsync throw
        /// InvalidOperationException.
        /// </summary>
        public LocalSearch(WDSConnectionManager wds, string defaultLocationStoreName, OutlookFolderNames folderNames, List<ISearchCriteriaModel> criteria, int maxResultsCount, SearchLocations searchLocations)
        {
            this.wds = wds;
            LocalSearchCriteria localCriteria = new LocalSearchCriteria();
            localCriteria.Load(criteria);
            localCriteria.AddLocationCondition(searchLocations);
            query = localCriteria.Query;
            userQuery = localCriteria.UserQuery;
            dorsarenSqlQuery = localCriteria.DorsarenSqlQuery;
            this.maxResultsCount = maxResultsCount;
            worker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            defaultLocationStorename = defaultLocationStoreName;
            this.folderNames = folderNames;

            // all this work because notifyCount isn't a const
            notifyCount = Properties.Settings.Default.SearchNotifyCount;
        }

        /// <summary>
        /// Each batch arrives as a List&lt;SearchItem&gt; in UserState. ProgressPercentage is 0 for
        /// intermediate batches and 100 for the final one, which may be empty.
        /// </summary>
        public event ProgressChangedEventHandler ProcessResults
        {
            add { worker.ProgressChanged += value; }
            remove { worker.ProgressChanged -= value; }
        }

        /// <summary>
        /// Raised once the worker stops. Cancelled is set when a cancellation was seen, and Error
        /// holds any exception that escaped backgroundWorker_DoWork.
        /// </summary>
        public event RunWorkerCompletedEventHandler SearchCompleted
        {
            add { worker.RunWorkerCompleted += value; }
            remove { worker.RunWorkerCompleted -= value; }
        }

        /// <summary>
        /// Returns the worker itself, which is the sender of ProcessResults and SearchCompleted
        /// events. A handler can compare sender with this value to tell which search raised them.
        /// </summary>
        public object Memento
        {
            get { return worker; }
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is still running, so
        /// check IsBusy before starting again.
        /// </summary>
        public void ExecuteQueryAsync()
        {
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Only requests cancellation. The worker notices it at its next ContinueAsyncSearch check:
        /// before connecting, before executing, or at a batch boundary.
        /// </summary>
        public void CancelAsync()
        {
            worker.CancelAsync();
        }

        public bool IsBusy { get { return worker.IsBusy; } }
        public string Query { get { return query; } }

        public int NotifyCount
        {
            get { return notifyCount; }
            set { notifyCount = value; }
        }

        /// <summary>
        /// False only when both the user query and the SQL restriction from the criteria are null
        /// or empty.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return (!string.IsNullOrEmpty(userQuery) || !string.IsNullOrEmpty(dorsarenSqlQuery));
            }
        }

        /// <summary>
        /// Runs on the worker thread. A failed first attempt is logged; if the connection manager
        /// agrees to retry, the whole query runs once more. An exception from that second run, or a
        /// refused retry, reaches SearchCompleted as Error.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                AsyncExecuteLocalQueryList(e);
            }
            catch (Exception ex)
            {
                LocalSearch.log.Info("Error running search", ex);
                if (this.wds.RetrySearch())
                {
                    AsyncExecuteLocalQueryList(e);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// InitializeQueryHelper must run before GenerateSQLFromUserQuery, because the columns,
        /// sorting and WHERE restrictions it sets on the helper are folded into the generated
        /// statement.
        /// </summary>
        public void AsyncExecuteLocalQueryList(DoWorkEventArgs e)
        {
            log.InfoFormat("AsyncExecuteLocalQueryList entered: {0} - {1}", userQuery, dorsarenSqlQuery);

            // first check to see if the user cancelled the async search BEFORE even running the first SQL pass (since it might take a while to complete)
            if (!ContinueAsyncSearch(e))
                return;

            wds.InitializeLocalSearch();
            CSearchQueryHelper queryHelper = InitializeQueryHelper();

            log.Info("AsyncExecuteLocalQueryList GenerateSQLFromUserQuery");

            // if there isn't a user query, we need to perform at least a 'kind' query (by passing in a space, it performs a search that returns everything)
            string sqlString = queryHelper.GenerateSQLFromUserQuery((string.IsNullOrEmpty(userQuery)) ? " " : userQuery);

            // The connection is disposed when reading ends, including an early return on
            // cancellation or an exception.
            using (OleDbConnection connection = new OleDbConnection(queryHelper.ConnectionString))
            {
                log.Info(string.Format("AsyncExecuteLocalQueryList CreateDbCommand: {0}", sqlString));

                // create a new command from the Connection
                OleDbCommand command = new OleDbCommand(sqlString, connection);

                log.Info("AsyncExecuteLocalQueryList Open Connection");

                // open the connection..this might take a while if we haven't already been searching to see if the crawler is done spooling up
                connection.Open();

                RunSearchCommand(command, e);
            }
        }

        /// <summary>
        /// Reads rows until the reader is exhausted or maxResultsCount items have loaded. For
        /// example, with notifyCount 50 and maxResultsCount 120, subscribers get batches of 50 and
        /// 50 at progress 0, then 20 at progress 100.
        /// </summary>
        private void RunSearchCommand(OleDbCommand command, DoWorkEventArgs e)
        {
            log.Info("RunSearchCommand");

            // first check to see if the user cancelled the async search BEFORE even running the first SQL pass (since it might take a while to complete)
            if (!ContinueAsyncSearch(e))
                return;

            DateTime timeStart = DateTime.Now;

            log.Info("RunSearchCommand ExecuteReader");

            // execute the command
            try
            {
                using (OleDbDataReader reader = command.ExecuteReader())
                {
                    if (log.IsInfoEnabled)
                        LogDuration(timeStart, "ExecuteQueryLocalList - read took (secs): ");

                    List<SearchItem> resultsDataSet = new List<SearchItem>();

                    timeStart = DateTime.Now;

                    int counter = 0;
                    int resultCount = 0;

                    // A row that throws while loading is logged and skipped. It counts toward
                    // neither the batch nor the maximum, so a bad row does not shorten the
                    // results.
                    while (reader.Read() && (resultCount < maxResultsCount))
                    {
                        try
                        {
                            SearchItem item = LoadItemFromReader(reader);

                            resultsDataSet.Add(item);

                            if (++counter >= notifyCount)
                            {
                                // On cancellation the method returns at once; the current batch
                                // and the final report are not sent, and e.Cancel has already been
                                // set.
                                if (!ReportProgressAndContinue(false, resultsDataSet, e))
                                    return;

                                // A fresh list is made instead of clearing the old one, because
                                // the reported list object itself is handed to subscribers as
                                // UserState.
                                resultsDataSet = new List<SearchItem>();
                                counter = 0;
                            }

                            resultCount++;
                        }
                        catch (Exception ex)
                        {
                            log.Error("Error loading results from search - continuing", ex);
                        }
                    }


                    // Sends the remainder, possibly empty, at 100 to mark the end. If cancellation
                    // is pending, e.Cancel is set instead and nothing is sent.
                    ReportProgressAndContinue(true, resultsDataSet, e);
                    if (log.IsInfoEnabled)
                        LogDuration(timeStart, "ExecuteQueryLocalList - iterate took (secs): ");
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and rethrown so that backgroundWorker_DoWork can decide
                // whether to retry.
                log.Error("exception executing search", ex);
                throw;
            }
        }

        /// <summary>
        /// DoWorkEventArgs derives from CancelEventArgs. Setting Cancel here makes SearchCompleted
        /// report Cancelled, and returning false tells the caller to stop.
        /// </summary>
        private bool ContinueAsyncSearch(CancelEventArgs e)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return false;
            }
            return true;
        }

        private bool ReportProgressAndContinue(bool finished, List<SearchItem> resultsDataSet, System.ComponentModel.CancelEventArgs e)
        {
            if (!ContinueAsyncSearch(e))
                return false;

            // now accumulate the results and keep the counts up to date
            worker.ReportProgress(finished ? 100 : 0, resultsDataSet);
            return true;
        }

        private static void LogDuration(DateTime start, string message)
        {
            DateTime finish = DateTime.Now;
            TimeSpan duration = finish - start;
            log.Info(message + duration.TotalSeconds);
        }

        /// <summary>
        /// Configures the helper for this search: the select columns, newest-first ordering, and a
        /// WHERE restriction. That restriction is the criteria's SQL, plus a limit to communication
        /// items, plus exclusions for the junk and sync-issues folders when their names are known.
        /// </summary>
        private CSearchQueryHelper InitializeQueryHelper()
        {
            CSearchQueryHelper queryHelper = wds.QueryHelper;

            AvoidWDSChineseLocaleBug(queryHelper);

            if (string.IsNullOrEmpty(Columns))
            {
                queryHelper.QuerySelectColumns = DefaultQueryColumns;
            }
            else
            {
                queryHelper.QuerySelectColumns = Columns;
            }

            queryHelper.QuerySorting = "System.ItemDate DESC";
            string excludeSyncs = string.Empty;
            if (!string.IsNullOrEmpty(folderNames.syncIssues))
            {
                // Single quotes are doubled to stay inside the SQL literal; a folder named Team's
                // Junk becomes '%Team''s Junk%'. The name matches anywhere in the display path.
                excludeSyncs = string.Format(" AND NOT (System.ItemFolderPathDisplay LIKE '%{0}%')", folderNames.syncIssues.Replace("'", "''"));
            }
            string excludeJunk = string.Empty;
            if (!string.IsNullOrEmpty(folderNames.junk))
            {
                excludeJunk = string.Format(" AND NOT (System.ItemFolderPathDisplay LIKE '%{0}%')", folderNames.junk.Replace("'", "''"));
            }
            StringBuilder requiredSqlCriteria = new StringBuilder();
            // The clause is appended directly after dorsarenSqlQuery with a leading AND, so that
            // text must be empty or able to be followed by AND.
            requiredSqlCriteria
                .Append(dorsarenSqlQuery)
                .AppendFormat(" AND CONTAINS(System.Kind,'communication') {0} {1}", excludeJunk, excludeSyncs);

            queryHelper.QueryWhereRestrictions = requiredSqlCriteria.ToString();
            return queryHelper;
        }

        /// <summary>
        /// Acts only when the OS major version is below 6. A content locale equal to CHS, CHSG, CHM
        /// or CHI is replaced with CHT; the keyword locale is only logged.
        /// </summary>
        private void AvoidWDSChineseLocaleBug(CSearchQueryHelper queryHelper)
        {
            if (System.Environment.OSVersion.Version.Major >= 6)
                return;

            log.DebugFormat("QueryHelper Content Locale: {0}", queryHelper.QueryContentLocale);
            log.DebugFormat("QueryHelper Keyword Locale: {0}", queryHelper.QueryKeywordLocale);
            const uint CHS = 2052;
            const uint CHT = 1028;
            const uint CHM = 3076;
            const uint CHI = 5124;
            const uint CHSG = 4100;
            if (queryHelper.QueryContentLocale == CHS || queryHelper.QueryContentLocale == CHSG ||
                queryHelper.QueryContentLocale == CHM || queryHelper.QueryContentLocale == CHI)
            {
                log.Debug("Forcing buggy Chinese Content Locale to Chinese (Taiwan)");
                queryHelper.QueryContentLocale = CHT;
            }
        }

        /// <summary>
        /// Values are read through as or is checks, so a DBNull or an unexpected type yields null,
        /// an empty string or an unset property rather than a cast failure.
        /// </summary>
        private SearchItem LoadItemFromReader(IDataRecord reader)
        {
            SearchItem item = new SearchItem();

            item.To = GetFlatAddressList(reader.GetValue(0) as string[]); // to names
            // Only the first sender name is kept; a missing or empty list gives an empty string.
            item.From = GetFirstAddress(reader.GetValue(1) as string[]); // from name

            item.Subject = reader.GetValue(2) as string; // item name display

            // tags
            string[] tags = reader.GetValue(3) as string[];
            // Keywords {"a", "b"} become "a, b". With no keywords, Tags stays unset.
            if (tags != null && tags.Length > 0)
            {
                item.Tags = String.Join(", ", tags);
            }

            object value = reader.GetValue(4);
            DateTime date, localDate;
            // The value is treated as UTC and converted to local time, dropping fractions of a
            // second; 10:15:30.5 read in a UTC+2 zone gives 12:15:30. A non-DateTime value leaves
            // ItemDate unset.
            if (value is DateTime)
            {
                date = (DateTime)value;
                localDate = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, DateTimeKind.Utc); // save local
                item.ItemDate = localDate.ToLocalTime();
            }

            item.Preview = Utility.ScrubPreviewText(reader.GetValue(7) as String, 300); // body content

            item.ItemURL = reader.GetValue(9) as string; // item url like outlook://<guid>.msg

            // The type check keeps GetString from failing on DBNull when there is no conversation
            // ID.
            if (reader.GetValue(11) is string)
                item.ConversationID = reader.GetString(11);

            object name = reader.GetValue(12);
            if (name is bool)
                item.HasAttachments = (bool)name;

            string store = reader.GetValue(5) as string; // item folder path display
            // Strips the default store name case-insensitively, then restores the capitalisation
            // of standard folder names. These later Replace calls are case-sensitive and match
            // anywhere in the path, so a lowercase "inbox" inside a longer name changes too.
            if (!string.IsNullOrEmpty(store))
            {
                item.Location = Replace(store, defaultLocationStorename, "", StringComparison.OrdinalIgnoreCase);
                item.Location = item.Location.Replace("inbox", "Inbox");
                item.Location = item.Location.Replace("sent items", "Sent Items");
                item.Location = item.Location.Replace("calendar", "Calendar");
                item.Location = item.Location.Replace("deleted items", "Deleted Items");
                item.Location = item.Location.Replace("drafts", "Drafts");
                item.Location = item.Location.Replace("junk e-mail", "Junk E-mail");
                item.Location = item.Location.Replace("outbox", "Outbox");
                item.Location = item.Location.Replace("rss feeds", "RSS Feeds");
                item.Location = item.Location.Replace("contacts", "Contacts");
            }
            item.Cc = GetFlatAddressList(reader.GetValue(14) as string[]); // cc names

            object isAttachment = reader.GetValue(15);
            if (isAttachment is bool)
                item.IsAttachment = (bool)isAttachment;

            item.FileType = reader.GetValue(6) as string;    //System.ItemType

            item.FileTypeText = reader.GetValue(16) as string; //System.ItemTypeText

            reader.GetValue(17); //System.Comment
            reader.GetValue(18); //System.Company
            reader.GetValue(19); //System.MileageInformation
            reader.GetValue(20); //System.Message.ConversationIndex

            if (item.Preview == null)
            {
                log.Info("-------------- PREVIEW is NULL");
                log.InfoFormat("IsAttachment: {0}", item.IsAttachment);
                log.InfoFormat("HasAttachments: {0}", item.HasAttachments);
                log.InfoFormat("IsLocal: {0}", item.IsLocal);
                log.InfoFormat("Location: {0}", item.Location);
                log.InfoFormat("ItemURL: {0}", item.ItemURL);
                log.InfoFormat("Subject: {0}", item.Subject);
                log.InfoFormat("FileType: {0}", item.FileType);
                log.InfoFormat("FileTypeText: {0}", item.FileTypeText);
            }

            return item;
        }

        /// <summary>
        /// Returns null when the object is not a MailItem, and also when any step throws, after
        /// logging the error. Each COM wrapper taken here is passed to ReleaseCOMIfNotNull in a
        /// finally block.
        /// </summary>
        public static SearchItem SearchItemFromItem(object outlookItem)
        {
            Redemption.RDOMail item = null;
            try
            {
                Outlook.MailItem mi = outlookItem as Outlook.MailItem;
                if (mi == null)
                {
                    return null;
                }
                item = Utility.GetRDOMailItem(outlookItem);
                SearchItem searchItem = new SearchItem();
                searchItem.To = item.To;
                searchItem.From = item.SentOnBehalfOfName;
                searchItem.Subject = item.Subject;
                // Categories "a,b" become "a, b", the same tag format LoadItemFromReader produces.
                searchItem.Tags = string.IsNullOrEmpty(item.Categories) ? string.Empty : item.Categories.Replace(",", ", ");

                object rtime = item.ReceivedTime;
                if (rtime != null) { searchItem.ItemDate = (DateTime)rtime; }

                // A null body becomes "(No preview)". A longer body keeps its first 300 characters
                // plus "...", so a preview is at most 303 characters.
                string trimmedPreview = OutlookSecurity.GetSafeBody(outlookItem);
                if (trimmedPreview == null)
                {
                    trimmedPreview = "(No preview)";
                }
                else if (trimmedPreview.Length > 300)
                {
                    trimmedPreview = trimmedPreview.Substring(0, 300) + "...";
                }
                searchItem.Preview = trimmedPreview;
                RDOFolder iFolder = null;
                try
                {
                    string messageId = item.EntryID;
                    string storeId = string.Empty;
                    iFolder = item.Parent as RDOFolder;
                    if (iFolder != null)
                    {
                        storeId = iFolder.StoreID;
                        searchItem.Location = iFolder.Name;
                    }
                    // The store part is empty when the parent is not an RDOFolder, leaving the URL
                    // ending in a slash.
                    searchItem.ItemURL = string.Format("dorsaren-oom://{0}/{1}", messageId, storeId);
                }
                finally
                {
                    Utility.ReleaseCOMIfNotNull(iFolder);
                }
                searchItem.ConversationID = OutlookConversationIdHelper.GetConversationID(outlookItem);
                searchItem.Cc = item.CC;

                // check for attachments
                RDOAttachments attachments = null;
                try
                {
                    attachments = item.Attachments;
                    if (attachments != null)
                    {
                        searchItem.HasAttachments = attachments.Count > 0;
                    }
                }
                finally
                {
                    Utility.ReleaseCOMIfNotNull(attachments);

                }
                return searchItem;
            }
            catch (Exception e)
            {
                LocalSearch.log.Error("Error loading search item from item", e);
            }
            finally
            {
                Utility.ReleaseCOMIfNotNull(item);
            }

            return null;
        }


        private static string GetFirstAddress(string[] addressList)
        {
            if (addressList != null && addressList.Length > 0)
            {
                return addressList[0];
            }
            return string.Empty;
        }

        /// <summary>
        /// Names {"A", "B"} give "A; B". Null or empty input gives an empty string, not null.
        /// </summary>
        private static string GetFlatAddressList(string[] addressList)
        {
            if (addressList != null && addressList.Length > 0)
            {
                return string.Join("; ", addressList);
            }
            return string.Empty;
        }

        /// <summary>
        /// Replaces a portion of a string with another value
        /// </summary>
        /// <param name="original">The original string which contains the section to be replaced</param>
        /// <param name="pattern">The text to be found to replace. This will not be removed from the string.</param>
        /// <param name="replacement">The text to insert in place of pattern. Each time the pattern is found it is replaced with this value</param>
        /// <param name="comparisonType">how to compare the pattern to the original string</param>
        /// <returns>The original string (if found) with all instances of the pattern replaced by the replacement</returns>
        private static string Replace(string original, string pattern, string replacement, StringComparison comparisonType)
        {
            // Null stays null. An empty pattern would match at every position, so the original is
            // returned unchanged.
            if (original == null) return null;
            if (string.IsNullOrEmpty(pattern)) return original;

            int lenPattern = pattern.Length;
            int idxStart = -1;
            int idxEnd = 0;
            StringBuilder result = new StringBuilder();

            // Each search starts one past the previous match, and the text between matches is
            // copied across. For example, Replace("ABCabc", "abc", "-", OrdinalIgnoreCase) finds
            // 0, appends "-" and sets idxEnd to 3. It then finds 3, appends "-" and sets idxEnd to
            // 6. Finding nothing more, it appends the empty tail, giving "--".
            while (true)
            {
                idxStart = original.IndexOf(pattern, idxStart + 1, comparisonType);
                if (idxStart < 0)
                {
                    result.Append(original, idxEnd, original.Length - idxEnd);
                    break;
                }
                result.Append(original, idxEnd, idxStart - idxEnd);
                result.Append(replacement);
                idxEnd = idxStart + lenPattern;
            }
            return result.ToString();
        }
    }
}
