namespace Dorsaren.Domain.Suggestions
{
    using System;
    using System.Reflection;
    using C5;
    using log4net;

    /// <summary>Caching of most used tags, implemented as singleton pattern.</summary>
    public class MostUsedTags
    {
        #region private constant field

        /// <summary>
        /// Cached tags are refreshed once they are two or more hours old.
        /// </summary>
        private const byte expiryPeriodHours = 2;
        private const byte returnedResults = 10;
        private const int queryMaxResults = 100;

        #endregion // private constant field

        #region private field

        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created on first GetInstance call. The constructor is public, so other instances can
        /// exist, each with its own cache.
        /// </summary>
        private static MostUsedTags instance = null;
        private DateTime seedDatetime = DateTime.MinValue;
        private TreeSet<WeightedTag> cachedMostUsedTags;

        #endregion // private field

        #region constructor
        /// <summary>Initializes a new instance of the <see cref="MostUsedTags"/> class.</summary>
        public MostUsedTags()
        {
        }
        #endregion // constructor

        #region public function
        /// <summary>Returns an instance of type <see cref="MostUsedTags"/> </summary>
        public static MostUsedTags GetInstance()
        {
            if (instance == null)
            {
                instance = new MostUsedTags();
            }

            return instance;
        }

        /// <summary>Retrives a list of most used tags.</summary>
        public TreeSet<WeightedTag> Get()
        {
            // if expired
            if (IsExpired())
            {
                TopTagsFinder finder = new TopTagsFinder();
                // On the first call the seed is DateTime.MinValue, so the query always runs.
                cachedMostUsedTags = finder.RunQuery(string.Empty, returnedResults, queryMaxResults);
                // The stamp is set only after the query returns, so if it throws, the next call
                // tries again.
                seedDatetime = DateTime.Now.ToUniversalTime();
            }

            return cachedMostUsedTags;
        }

        /// <summary>Forces seed expiration, next call will return the updated data.</summary>
        public void ForceExpire()
        {
            // MinValue makes the age exceed the expiry period, so the next Get re-runs the query.
            seedDatetime = DateTime.MinValue;
        }
        #endregion // public function

        #region private function

        /// <summary>Indicates if the seed of data is expired or not.</summary>
        private bool IsExpired()
        {
            // The seed is also stored in UTC, so both times are on the same clock. For a seed at
            // 10:00, 11:59 is still cached and 12:00 expires.
            DateTime now = DateTime.Now.ToUniversalTime();
            TimeSpan diff = now.Subtract(seedDatetime);

            if (diff.TotalHours >= expiryPeriodHours)
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
