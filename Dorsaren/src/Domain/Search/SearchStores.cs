/*
 * Maps Outlook store display names to store IDs through a static cache filled from the top-level
 * folders of the Outlook session. The first call walks every folder in the session's Folders
 * collection and records one ID per name. Later calls only look up the dictionary.
 */
using System.Collections.Generic;
using System.Reflection;
using AddinExpress.MSO;
using log4net;
using Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Domain.Search
{
    public static class SearchStores
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static Dictionary<string, string> storeInfo;

        /// <summary>
        /// The cache is built once, on the first successful call, and never refreshed. Returns an empty string
        /// when the name is unknown.
        /// </summary>
        public static string FindStoreIdByName(string storeName)
        {
            // If filling fails, the cache is reset to null and the exception is rethrown, so the
            // next call retries instead of using a partial dictionary.
            if (storeInfo == null)
            {
                storeInfo = new Dictionary<string, string>();

                // Create dictionary to store names/store ids
                AddinModule addinModule = ADXAddinModule.CurrentInstance as AddinModule;
                NameSpace mapi = null;
                try
                {
                    mapi = addinModule.OutlookApp.Session;
                    // Outlook collections are 1-based, so the loop runs from 1 to Count inclusive.
                    for (int i = 1; i < mapi.Folders.Count + 1; i++)
                    {
                        string name = mapi.Folders[i].Name;
                        // When two folders share a name, the first one's StoreID is kept and later
                        // ones are only logged.
                        if (!storeInfo.ContainsKey(name))
                        {
                            storeInfo.Add(name, mapi.Folders[i].StoreID);
                            log.Info("Added store to cache: " + name);
                        }else
                        {
                            log.Info("Duplicate store name:" + name);
                        }
                    }
                }
                catch
                {
                    storeInfo = null;
                    throw;
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(mapi);
                }
            }
            // return the Id
            try
            {
                // An unknown name throws KeyNotFoundException and a null name throws
                // ArgumentNullException; the catch below turns either into an empty string.
                return storeInfo[storeName];
            }
            catch
            {
                log.Info("Store Id not found");
                return string.Empty;
            }
        }
    }
}
