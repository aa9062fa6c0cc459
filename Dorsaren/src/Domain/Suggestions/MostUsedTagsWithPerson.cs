/*
 * Finds the tags most used in mail with the sender or a recipient of an Outlook item and reports
 * them through GetAsyncCompleted. GetAsync reads the person's address and answers at once from a
 * per-address cache while that entry is under two hours old. Otherwise it builds a search
 * restriction on the address and starts a TopTagsFinder. The finder carries the address in its
 * Tag, so the completion handler can store the result and its time under the right key before
 * passing the same event arguments on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using C5;
using Dorsaren.Domain.Search;
using Dorsaren.Model.Search;
using log4net;

namespace Dorsaren.Domain.Suggestions
{
    /// <summary>
    /// The tags most used on mail with one person (the item's sender, or its recipient when asked), found by a
    /// desktop search and cached per person like <see cref="MostUsedTagsInFolder"/> caches per folder.
    /// </summary>
    public class MostUsedTagsWithPerson
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static MostUsedTagsWithPerson instance = null;

        /// <summary>
        /// An entry seeded 1.5 hours ago is served from memory; one seeded 2 hours ago triggers a
        /// new search.
        /// </summary>
        private const byte expiryPeriodHours = 2;
        private const byte returnedResults = 10;
        private const int queryMaxResults = 100;

        /// <summary>
        /// The case-insensitive comparer makes addresses that differ only in letter case share one
        /// entry and seed time.
        /// </summary>
        private readonly Dictionary<string, TreeSet<WeightedTag>> cachedPersonTags = new Dictionary<string, TreeSet<WeightedTag>>(StringComparer.CurrentCultureIgnoreCase);
        private readonly Dictionary<string, DateTime> personTagsSeedTime = new Dictionary<string, DateTime>(StringComparer.CurrentCultureIgnoreCase);

        public static MostUsedTagsWithPerson GetInstance()
        {
            if (instance == null)
            {
                instance = new MostUsedTagsWithPerson();
            }
            return instance;
        }

        public event RunWorkerCompletedEventHandler GetAsyncCompleted;

        public void GetAsync(object item, bool useRecipient)
        {
            EmailAddress person = OutlookItemGetPropertiesHelper.GetSenderOrRecipientEmailAddress(item, useRecipient, false);
            string address = person == null ? null : person.Address;
            // Nothing is searched here and GetAsyncCompleted is not raised, so the caller gets no
            // callback for this item.
            if (string.IsNullOrEmpty(address))
            {
                log.Info("No person on the item, returning");
                return;
            }

            DateTime seedTime;
            // A null stored after a failed or cancelled search still passes ContainsKey, so it is
            // handed back as the result until it expires.
            if (cachedPersonTags.ContainsKey(address) && personTagsSeedTime.TryGetValue(address, out seedTime) &&
                DateTime.UtcNow.Subtract(seedTime).TotalHours < expiryPeriodHours)
            {
                // Here the event's sender is this object, while a fresh search reports with the
                // TopTagsFinder as sender.
                OnGetAsyncCompleted(this, new RunWorkerCompletedEventArgs(cachedPersonTags[address], null, false));
                return;
            }

            // The person restriction is the one the search window's "more" criteria build.
            LocalSearchCriteria criteria = new LocalSearchCriteria();
            // The address goes in the first MoreSearchModel slot for a recipient search and in the
            // second otherwise.
            criteria.Load(new List<ISearchCriteriaModel> { useRecipient ? new MoreSearchModel(address, null, null, null) : new MoreSearchModel(null, address, null, null) });
            string query = criteria.DorsarenSqlQuery.Substring("AND ".Length);

            TopTagsFinder topTagsFinder = new TopTagsFinder();
            topTagsFinder.Tag = address;
            topTagsFinder.RunQueryAsyncCompleted += topTagsFinder_RunQueryAsyncCompleted;
            topTagsFinder.RunQueryAsync(query, returnedResults, queryMaxResults);
        }

        private void topTagsFinder_RunQueryAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string address = ((TopTagsFinder)sender).Tag as string;
            // Only a completion without error or cancellation stores its result; otherwise null is
            // stored, and the seed time is set either way.
            cachedPersonTags[address] = e.Error == null && !e.Cancelled ? e.Result as TreeSet<WeightedTag> : null;
            personTagsSeedTime[address] = DateTime.UtcNow;
            OnGetAsyncCompleted(sender, e);
        }

        private void OnGetAsyncCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (GetAsyncCompleted != null)
            {
                GetAsyncCompleted(sender, e);
            }
        }
    }
}
