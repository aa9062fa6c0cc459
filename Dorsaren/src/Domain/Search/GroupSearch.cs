/*
 * Runs a group-message search through a web service proxy on a BackgroundWorker. It converts each
 * returned message into a SearchItem and hands the items to subscribers in batches through
 * ProgressChanged. Cancellation is checked before the query and before each batch is reported.
 * When the worker finishes, callers get RunWorkerCompleted through SearchCompleted. The batch size
 * comes from settings and can be changed through NotifyCount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using log4net;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Group;
using Dorsaren.Model.Search;
using Dorsaren.Properties;
using Dorsaren.Services;

namespace Dorsaren.Domain.Search
{
    // This class is used to perform a web service search of the Team Feed group messages.
    public class GroupSearch : ISearch
    {
        private static readonly log4net.ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly BackgroundWorker worker = new BackgroundWorker();
        private readonly GroupSearchCriteria userQuery = new GroupSearchCriteria();
        private readonly List<string> groupsToQuery;
        private readonly IWebServiceProxy webServiceProxy;
        private readonly MasterConfiguration configuration;
        /// <summary>
        /// This template is shared by GetGroupName and ExtractSearchParametersFromUrl to pull the
        /// group address and message id from a message href.
        /// </summary>
        private static readonly UriTemplate.UriPattern messageUriTemplate = UriTemplate.UriPattern.Create("/groups/{group}/messages/{messageid}");
        /// <summary>
        /// This is the batch size. At zero or less, ++rows &gt;= notifyCount is always true, so
        /// each message is reported in its own batch.
        /// </summary>
        private int notifyCount;

        // Constructor.
        public GroupSearch(List<string> groupsToQuery, List<ISearchCriteriaModel> criteria, IWebServiceProxy webServiceProxy, MasterConfiguration configuration)
        {
            this.groupsToQuery = groupsToQuery;
            userQuery.LoadFromModel(criteria);
            worker.DoWork += backgroundWorker_DoWork;
            // BackgroundWorker throws InvalidOperationException from ReportProgress and
            // CancelAsync unless these two flags are set.
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            this.webServiceProxy = webServiceProxy;
            this.configuration = configuration;
            notifyCount = Properties.Settings.Default.SearchNotifyCount;
        }

        // Event to raise when the search results are ready.
        public event ProgressChangedEventHandler ProcessResults
        {
            // Handlers receive a List<SearchItem> as UserState. ProgressPercentage is 100 for the
            // last batch and 0 for the batches before it.
            add { worker.ProgressChanged += value; }
            remove { worker.ProgressChanged -= value; }
        }

        // Event to raise when the search has completed.
        public event RunWorkerCompletedEventHandler SearchCompleted
        {
            // If a cancel check set e.Cancel, the completion arguments report Cancelled.
            add { worker.RunWorkerCompleted += value; }
            remove { worker.RunWorkerCompleted -= value; }
        }

        // Property to access the memento
        public object Memento
        {
            get { return worker; }
        }

        // Execute the search asynchronously (different thread).
        public void ExecuteQueryAsync()
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is still busy, so
            // one instance runs one search at a time.
            worker.RunWorkerAsync();
        }

        // Cancel the search.
        public void CancelAsync()
        {
            // This only sets CancellationPending. The search stops at its next ContinueAsyncSearch
            // check, never during the blocking web service call.
            worker.CancelAsync();
        }

        // Returns a boolean = True if the worker thread is still processing, false otherwise.
        public bool IsBusy
        {
            get { return worker.IsBusy; }
        }

        // Returns a string representation of the criteria.
        public string Query
        {
            get { return userQuery.QueryParameters; }
        }

        public int NotifyCount
        {
            get { return notifyCount; }
            set { notifyCount = value; }
        }

        // Flag for query validity
        public bool IsValid
        {
            get { return userQuery.IsValid; }
        }

        // Runs the group query on the worker thread.
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            AsyncExecuteGroupQuery(e);
        }

        public void AsyncExecuteGroupQuery(DoWorkEventArgs e)
        {
            if (log.IsInfoEnabled) { log.Info("AsyncExecuteGroupQuery entered: " + userQuery); }
            if (!ContinueAsyncSearch(e)) return;

            RunSearchCommand(e);
        }

        private void RunSearchCommand(DoWorkEventArgs e)
        {
            if (log.IsInfoEnabled) { log.Info("RunSearchCommand entered: " + userQuery); }
            if (!ContinueAsyncSearch(e)) return;

            // Execute the search
            DateTime dtStart = DateTime.Now;

            var resultsDataSet = new List<SearchItem>();
            // Get results from Web Service
            SearchResults results = webServiceProxy.SearchGroupMessages(groupsToQuery, userQuery);
            if (log.IsInfoEnabled)
            {
                LogDuration(dtStart, "RunSearchCommand - read took (secs): ");
            }

            // When the proxy returns null, no loop runs and the final report carries an empty
            // list.
            if (results != null)
            {
                dtStart = DateTime.Now;

                MessageCollection messages = results.MessageCollection;

                int rows = 0;

                foreach (Message message in messages)
                {
                    SearchItem searchItem = LoadItemFromMessage(message);
                    resultsDataSet.Add(searchItem);

                    // With notifyCount 50 and 120 messages, two batches of 50 go out at 0 percent
                    // and a final batch of 20 at 100. With exactly 100 messages, the final batch
                    // is empty.
                    if (++rows >= notifyCount)
                    {
                        if (!ReportProgressAndContinue(false, resultsDataSet, e))
                        {
                            // Returning here skips the final report. Because e.Cancel is set, the
                            // completed event shows a cancellation.
                            return;
                        }
                        // A fresh list is needed because the reported list is handed to the
                        // progress handler, and reusing it would change items the handler may
                        // still be reading.
                        resultsDataSet = new List<SearchItem>();
                        rows = 0;
                    }
                }
            }
            // Signal completed
            ReportProgressAndContinue(true, resultsDataSet, e);

            if (log.IsInfoEnabled)
            {
                // When results were null, dtStart was never reset, so this measures from before
                // the read.
                LogDuration(dtStart, "RunSearchCommand - iterate took (secs): ");
            }
        }

        // Test if the user has requested a cancel, and if so, set the Cancel property.
        private bool ContinueAsyncSearch(CancelEventArgs e)
        {
            if (worker.CancellationPending)
            {
                // Setting Cancel marks the run as cancelled for RunWorkerCompleted.
                e.Cancel = true;
                return false;
            }
            return true;
        }

        // Report progress and return if cancellation pending.
        private bool ReportProgressAndContinue(bool finished, List<SearchItem> resultsDataSet, CancelEventArgs e)
        {
            if (!ContinueAsyncSearch(e))
            {
                return false;
            }

            // Unpack and send the message items
            worker.ReportProgress(finished ? 100 : 0, resultsDataSet);
            return true;
        }
        private static void LogDuration(DateTime start, string message)
        {
            DateTime end = DateTime.Now;
            TimeSpan duration = end - start;
            log.Info(message + duration.TotalSeconds);
        }

        private SearchItem LoadItemFromMessage(Message message)
        {
            return new SearchItem
                       {
                           IsLocal = false,
                           To = GetFirstAddress(message.To),
                           From = GetFirstAddress(message.From),
                           Subject = message.Subject,
                           ItemDate = message.Date,
                           Tags = message.Tags,
                           Preview = message.BodyDigest,
                           Location = GetGroupName(message.href),
                           ItemURL = message.href,
                           ConversationID = message.ConversationID,
                           HasAttachments = message.HasAttachments,
                           IsAttachment = message.IsAttachment,
                           FileType = message.AttachmentExtension,
                           FileTypeText = (!string.IsNullOrEmpty(message.AttachmentTypeText)
                                               ? message.AttachmentTypeText
                                               : Resources.Search_TeamFeed_Message),
                       };
        }

        private string GetGroupName(string href)
        {
            IDictionary<string, string> values = GetGroupMessageUriTemplateParameters(href);
            string address = values["group"];
            // Wrapping the address in MailLink adds the "mailto:" prefix before the configured
            // groups are searched. When no name is found, the raw address is shown instead.
            string name = configuration.UserGroups.FindGroupNameForEmailAddress(new MailLink(address));
            if (string.IsNullOrEmpty(name))
            {
                name = address;
            }
            return name;
        }

        public static IDictionary<string, string> GetGroupMessageUriTemplateParameters(string href)
        {
            // System.Uri needs an absolute URI. Only the path and query are matched against the
            // template, so the host does not matter.
            var uri = new System.Uri(href);
            string pathAndQuery = uri.PathAndQuery;
            return messageUriTemplate.Parse(pathAndQuery);
        }

        private static string GetFirstAddress(string addressList)
        {
            if (!string.IsNullOrEmpty(addressList))
            {
                string[] addresses = addressList.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (addresses != null && addresses.Length > 0)
                {
                    return addresses[0].Trim();
                }
            }
            return string.Empty;
        }

        public static void ExtractSearchParametersFromUrl(string url, out string email, out string messageId)
        {
            // Both out values come from one parse of the same template that GetGroupName uses.
            IDictionary<string, string> values = GetGroupMessageUriTemplateParameters(url);

            email = values["group"];
            messageId = values["messageid"];
        }
    }
}
