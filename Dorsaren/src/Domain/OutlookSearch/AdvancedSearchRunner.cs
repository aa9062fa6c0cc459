/*
 * Runs one Outlook AdvancedSearch per message store, one store at a time, and passes each found
 * item to an IAdvancedSearchCommand while reporting progress through an IProgressCallback.
 * StartSearch loads the store list and starts the first search. Outlook then raises a completion
 * event, which must be routed to AdvancedSearchComplete; that method gathers and processes the
 * results, then starts the next store. The pending store queue, the current store and the current
 * search tag are shared state, so only one chain of searches per instance can run at a time.
 * Results are read in two stages: entry IDs first, then each item is fetched again by ID and
 * handed on.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using log4net;
using Outlook = Microsoft.Office.Interop.Outlook;
using Redemption;
using Dorsaren.Properties;
using Dorsaren.Forms;
using Dorsaren.Inf;

namespace Dorsaren.Domain.OutlookSearch
{
    public class AdvancedSearchRunner
    {
        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set by StartSearch and used by every later step, so no other method here can run before
        /// StartSearch.
        /// </summary>
        private IProgressCallback searchProgressCallback;
        /// <summary>
        /// A work queue taken from the front by SearchNextStore; it is empty once the last store
        /// has been started.
        /// </summary>
        private List<OutlookStoreIdentifier> stores;
        private readonly IAdvancedSearchCommand searchCommand;
        /// <summary>
        /// Holds a new GUID that is passed as the search Tag, so completion events carrying any
        /// other tag are ignored.
        /// </summary>
        private string currentSearchId;
        private OutlookStoreIdentifier currentStore;

        public AdvancedSearchRunner(IAdvancedSearchCommand searchCommand)
        {
            this.searchCommand = searchCommand;
        }

        public void StartSearch(IProgressCallback progressCallback)
        {
            this.searchProgressCallback = progressCallback;
            AddinModule module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            Outlook.NameSpace ns = null;
            try
            {
                // If the list is empty, the chain ends at once, because SearchNextStore reports
                // Finished(true).
                stores = Utils.GetOutlookStores(module.OutlookApp);
                SearchNextStore();
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(ns);
            }
        }

        /// <summary>
        /// Starts at most one search and returns. The next step comes only from the completion
        /// event, so a whole run is a chain of callbacks rather than a loop.
        /// </summary>
        private void SearchNextStore()
        {
            // Cancel is reported to the callback, and no further store is searched.
            if (searchProgressCallback.IsCancelled)
            {
                searchProgressCallback.Cancel();
                return;
            }
            AddinModule module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (stores.Count > 0)
            {
                currentStore = stores[0];
                stores.RemoveAt(0);
                log.InfoFormat("Searching Store: {0}", currentStore.storeName);
                // The command is told which store is starting before SearchCriteria is read, so
                // the criteria can depend on the store.
                searchCommand.StartSearchStore(searchProgressCallback, currentStore.storeName);
                String searchCriteria = searchCommand.SearchCriteria;
                currentSearchId = Guid.NewGuid().ToString();
                // Calls AdvancedSearch late-bound with the store as scope, the criteria as filter,
                // subfolder search on, and the GUID as tag. The call returns before the search
                // finishes.
                Utils.OLLateBoundMethodHelper(module.OutlookApp, "AdvancedSearch",
                    new object[] { currentStore.storeName, searchCriteria, true, currentSearchId });
            }
            else
            {
                searchProgressCallback.Finished(true);
            }

            //Comments on search process.
            //1) GetTable on the search object causes COM exceptions in Outlook 2003
        }

        /// <summary>
        /// An event whose Tag is not the current search ID is dropped before any processing. The ID
        /// is then cleared in finally, so a repeated event for the same search is also dropped. If
        /// processing throws, the exception leaves before SearchNextStore, and no further store is
        /// searched.
        /// </summary>
        public void AdvancedSearchComplete(object sender, object search)
        {
            String path = (String)Utils.OLLateBoundPropertyGetHelper(search, "Scope");
            log.InfoFormat("AdvancedSearchComplete: {0}", path);
            String tag = (String)Utils.OLLateBoundPropertyGetHelper(search, "Tag");
            if (tag != currentSearchId)
            {
                return;
            }
            try
            {
                AddinModule module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                int outlookVersion = module.OutlookVersion;
                // Version 12 and later read results through GetTable; older versions walk the
                // Results collection by index, since GetTable fails on Outlook 2003 as noted
                // above.
                if (outlookVersion >= 12)
                {
                    ProcessSearchResults2007(search);
                }
                else
                {
                    ProcessSearchResults2003(search);
                }
            }
            finally
            {
                currentSearchId = String.Empty;
            }
            SearchNextStore();
        }

        private void ProcessSearchResults2003(object search)
        {
            List<String> resultEntryIds = LoadResultEntryIds(search);
            ProcessResults(resultEntryIds);
        }

        private List<String> LoadResultEntryIds(object search)
        {
            object searchResults = Utils.OLLateBoundPropertyGetHelper(search, "Results");
            List<String> resultEntryIds = new List<String>();
            try
            {
                int searchResultCount = (int)
                    Utils.OLLateBoundPropertyGetHelper(searchResults, "Count");
                searchProgressCallback.Reset();
                searchProgressCallback.Maximum = searchResultCount;
                searchCommand.StartLoadResults(searchProgressCallback, searchResultCount, currentStore.storeName);
                log.InfoFormat("LoadResultEntryIds: {0} results", searchResultCount);
                // The Outlook collection is 1-based, hence i runs from 1 to Count inclusive.
                // Cancelling stops the walk, but the IDs gathered so far are still returned and
                // passed to ProcessResults.
                for (int i = 1; i <= searchResultCount && !searchProgressCallback.IsCancelled; i++)
                {
                    object item = null;
                    try
                    {
                        item = Utils.OLLateBoundPropertyIndexGetHelper(searchResults, "Item", i);
                        if (item != null)
                        {
                            resultEntryIds.Add((String)Utils.OLLateBoundPropertyGetHelper(item, "EntryID"));
                        }
                    }
                    finally
                    {
                        // Each item is released as soon as its EntryID is read, so COM references
                        // do not build up over large result sets.
                        Utils.ReleaseCOMIfNotNull(item);
                    }
                    searchProgressCallback.Increment();
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(searchResults);
            }
            return resultEntryIds;
        }

        private List<String> LoadResultEntryIds2007(object search)
        {
            object table = Utils.OLLateBoundMethodHelper(search, "GetTable", new object[0]);
            List<String> resultEntryIds = new List<String>();
            try
            {
                int searchResultCount = (int)
                    Utils.OLLateBoundMethodHelper(table, "GetRowCount", new object[0]);
                searchProgressCallback.Reset();
                searchProgressCallback.Maximum = searchResultCount;
                searchCommand.StartLoadResults(searchProgressCallback, searchResultCount, currentStore.storeName);
                log.InfoFormat("LoadResultEntryIds2007: {0} results", searchResultCount);
                // Rows are read until EndOfTable; the earlier row count only sets the progress
                // maximum.
                while (!(bool)Utils.OLLateBoundPropertyGetHelper(table, "EndOfTable")
                    && !searchProgressCallback.IsCancelled)
                {
                    object item = Utils.OLLateBoundMethodHelper(table, "GetNextRow", new object[0]);
                    try
                    {
                        if (item != null)
                        {
                            // The first column of each row is taken as the entry ID and read as a
                            // string.
                            String entryId = (String)Utils.OLLateBoundPropertyIndexGetHelper(item, "Item", 1);
                            resultEntryIds.Add(entryId);
                        }
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(item);
                    }
                    searchProgressCallback.Increment();
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(table);
            }
            return resultEntryIds;
        }

        /// <summary>
        /// Each ID is looked up again through the session using the current store's ID. With 3 IDs,
        /// the progress maximum is 3, and Increment runs once per ID whether or not an item was
        /// found. Cancelling stops before the next ID.
        /// </summary>
        private void ProcessResults(IList<String> resultEntryIds)
        {
            AddinModule module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            searchProgressCallback.Reset();
            searchProgressCallback.Maximum = resultEntryIds.Count;
            searchCommand.StartProcessResults(searchProgressCallback, resultEntryIds.Count, currentStore.storeName);
            log.InfoFormat("Processing search results: {0} results", resultEntryIds.Count);
            for (int i = 0; i < resultEntryIds.Count && !searchProgressCallback.IsCancelled; i++)
            {
                object item = null;
                try
                {
                    item = module.Session.GetItemFromID(resultEntryIds[i], currentStore.storeId);
                    if (item != null)
                    {
                        searchCommand.ProcessResult(searchProgressCallback, item);
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(item);
                }
                searchProgressCallback.Increment();
            }
        }

        private void ProcessSearchResults2007(object search)
        {
            List<String> resultEntryIds = LoadResultEntryIds2007(search);
            ProcessResults(resultEntryIds);
        }
    }
}
