/*
 * Caches, per folder path, a sorted set of weighted tags found by an asynchronous search, and
 * reports them through one completion event. GetAsync either raises that event at once from a
 * fresh cache entry or starts a TopTagsFinder query. The finder's completion handler stores the
 * result, stamps the folder's UTC seed time and forwards the finder's event args to subscribers.
 * An entry goes stale two hours after its seed time, and ForceExpire makes it stale without
 * removing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Dorsaren.Domain.Search;
using Dorsaren.Model.Filter;
using log4net;
using C5; // from C5.codeplex.com - these classes are smart enough, and small enough, to just reference as a DLL
using System.Reflection;

namespace Dorsaren.Domain.Suggestions
{
    public class MostUsedTagsInFolder
    {
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        static MostUsedTagsInFolder instance = null;

        /// <summary>
        /// Creates the instance on the first call; every later caller shares its caches and event
        /// subscribers.
        /// </summary>
        public static MostUsedTagsInFolder GetInstance()
        {
            if (instance == null)
                instance = new MostUsedTagsInFolder();
            return instance;
        }

        private const byte expiryPeriodHours = 2;

        /// <summary>
        /// Both dictionaries ignore case in their keys, so "C:\Docs" and "c:\docs" share one entry;
        /// a value here may be null when the query behind it failed.
        /// </summary>
        Dictionary<string, TreeSet<WeightedTag>> cachedFolderTags = new Dictionary<string, TreeSet<WeightedTag>>(StringComparer.CurrentCultureIgnoreCase);
        Dictionary<string, DateTime> folderTagsSeedTime = new Dictionary<string,DateTime>(StringComparer.CurrentCultureIgnoreCase);
        
        private const string queryTemplate = "CONTAINS(\"System.ItemFolderPathDisplay\",'\"{0}\"') AND CONTAINS(\"System.ItemFolderNameDisplay\",'\"{1}\"')";
        private const byte maxReturnedResults = 200;
        private const int queryMaxResults = 1000;

        private event RunWorkerCompletedEventHandler GetAsnycCompletedInternal;

        public event RunWorkerCompletedEventHandler GetAsyncCompleted
        {
            add
            {
                GetAsnycCompletedInternal += value;
            }
            remove
            {
                GetAsnycCompletedInternal -= value;
            }
        }

        /// <summary>
        /// A null or empty path returns without raising the event, so subscribers get no callback;
        /// a fresh cached entry raises the event synchronously before this method returns.
        /// </summary>
        public void GetAsync(FolderNameDetails folderPath)
        {
            log.Info("GetAsync entered");
            if ((folderPath == null) || (string.IsNullOrEmpty(folderPath.Path)))
            {
                log.Info("FolderPath is not set, returning");
                return;
            }
            
            // the stored folder path should be case insensitive - this is why I use the special dictionary
            // with case insensitive string comparison
            if (cachedFolderTags.ContainsKey(folderPath.Path) && !IsExpired(folderPath.Path))
            {
                TreeSet<WeightedTag> tags = cachedFolderTags[folderPath.Path];
                NotifyFoundCachedResult(folderPath.Path, tags);
                return;
            }

            WdsSqlBuilder wdsCommandBuilder = WdsSqlBuilderProvider.Get();
            string query = wdsCommandBuilder.FormatSearchLocation(folderPath.Path);

            log.Info("query: " + query);

            TopTagsFinder topTagsFinder = new TopTagsFinder();
            // The path travels in the finder's Tag so the shared completion handler knows which
            // cache entry to fill.
            topTagsFinder.Tag = folderPath.Path;
            topTagsFinder.RunQueryAsyncCompleted += new RunWorkerCompletedEventHandler(topTagsFinder_RunQueryAsyncCompleted);
            topTagsFinder.RunQueryAsync(query, maxReturnedResults, queryMaxResults);

            // after running the RunQueryAsync method, results will get cached
            // and the attached topTagsFinder_RunQueryAsyncCompleted method will notify the caller
        }

        private void topTagsFinder_RunQueryAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Info("topTagsFinder_RunQueryAsyncCompleted entered");
            
            TopTagsFinder topTagsFinder = sender as TopTagsFinder;
            string folderPath = topTagsFinder.Tag as string;

            // A failed or cancelled run caches null and still refreshes the seed time, so that
            // folder is served null from the cache for two hours unless ForceExpire is called
            // first.
            UpdateCache(folderPath, (e.Error == null && !e.Cancelled) ? e.Result as TreeSet<WeightedTag> : null);

            // delegate the event to subscribers
            if (this.GetAsnycCompletedInternal != null)
                this.GetAsnycCompletedInternal(sender, e);
        }

        private void UpdateCache(string folderPath, TreeSet<WeightedTag> tagsSet)
        {
            if (folderPath != null)
            {
                log.InfoFormat("Added to cache: {0} Records: {1}", folderPath, tagsSet == null ? "null" : tagsSet.Count.ToString());

                if (cachedFolderTags.ContainsKey(folderPath))
                    cachedFolderTags[folderPath] = tagsSet;
                else
                    cachedFolderTags.Add(folderPath, tagsSet);

                // every time a new query gets executed, the seed time is also reset.
                UpdateExpiryDateToNow(folderPath);
            }
        }

        private void UpdateExpiryDateToNow(string folderPath)
        {
            // Seed times are kept in UTC, so local clock shifts such as daylight saving do not
            // move an entry's expiry.
            DateTime seedTime = DateTime.Now.ToUniversalTime();
            if (this.folderTagsSeedTime.ContainsKey(folderPath))
                this.folderTagsSeedTime[folderPath] = seedTime;
            else
                this.folderTagsSeedTime.Add(folderPath, seedTime);
        }

        private void NotifyFoundCachedResult(string folderPath, TreeSet<WeightedTag> result)
        {
            if (this.GetAsnycCompletedInternal != null)
            {
                log.InfoFormat("Getting results from the cache:{0}; Records: {1}", folderPath, result == null ? "null" : result.Count.ToString());
                // From the cache the sender is this instance rather than a TopTagsFinder, Error is
                // null and Cancelled is false; with no subscribers nothing is raised or logged.
                this.GetAsnycCompletedInternal(this, new RunWorkerCompletedEventArgs(result, null, false));
            }
        }

        public bool IsExpired(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
                return false;

            if (folderTagsSeedTime.ContainsKey(folderPath))
            {
                DateTime queryExecuteTime = folderTagsSeedTime[folderPath];
                DateTime now = DateTime.Now.ToUniversalTime();
                TimeSpan timeSinceQueryExecution = now.Subtract(queryExecuteTime);

                // Example: seeded at 10:00 UTC, at 11:59 TotalHours is about 1.98, so the entry is
                // still fresh; at 12:00 it reaches 2.0 and is expired. An empty path or one with
                // no seed time counts as not expired.
                if (timeSinceQueryExecution.TotalHours >= 2)
                    return true;
            }
            
            return false;
        }

        public void ForceExpire(string folderPath)
        {
            // A path with no seed time is left alone; DateTime.MinValue makes the elapsed time
            // huge, so IsExpired returns true and the next GetAsync re-queries and overwrites the
            // cached tags.
            if (this.folderTagsSeedTime.ContainsKey(folderPath))
            {
                // set the time to the earliest possible
                this.folderTagsSeedTime[folderPath] = DateTime.MinValue;
            }
        }
    }
}
