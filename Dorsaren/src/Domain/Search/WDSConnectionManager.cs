/*
 * Holds the Windows Search COM objects: the search manager, the SystemIndex catalog manager and
 * its query helper. Each object is created lazily, only while its field is null. A catalog status
 * call serves as a probe of whether the service can be reached. When a call fails with the
 * RPC-unavailable HRESULT, all three objects are dropped so that the next initialization builds
 * fresh ones. InitializeLocalSearch must run before QueryHelper is used, because the helper is
 * null until then and again after a reset.
 */
using System;
using Microsoft.Search.Interop;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Dorsaren.Domain.Search
{
    public class WDSConnectionManager
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// The HRESULT for an unavailable RPC server; unchecked lets this value, which is above
        /// int.MaxValue, be stored as a negative int to compare with COMException.ErrorCode.
        /// </summary>
        private const int RPC_UNAVAILABLE = unchecked((int)0x800706BA);
        
        private CSearchManager manager;
        private CSearchCatalogManager catalogManager;
        private CSearchQueryHelper queryHelper;

        public CSearchQueryHelper QueryHelper
        {
            get { return queryHelper; }
        }

        public void InitializeLocalSearch()
        {
            log.Info("InitializeLocalSearch entered");
            try
            {
                InitializeSearchAndCheckStatus();
            }
            catch (Exception e)
            {
                // if the windows desktop search service has been restarted we should reconnect
                if (IsRPCServerUnavailableException(e))
                {
                    Reset();
                    InitializeSearchAndCheckStatus();
                }
                else
                {
                    throw;
                }
            }
        }

        private void Reset()
        {
            manager = null;
            catalogManager = null;
            queryHelper = null;
        }

        private void InitializeSearchAndCheckStatus()
        {
            // initiate COM interfaces
            if (manager == null)
                manager = new CSearchManagerClass();

            if (catalogManager == null)
                catalogManager = manager.GetCatalog("SystemIndex");

            if (queryHelper == null)
                queryHelper = catalogManager.GetQueryHelper();

            // check catalog availability...Windows Desktop Search service may have
            // have been restarted, and the service is getting initialized.. wait till
            // it is up and running
            _CatalogStatus status;
            _CatalogPausedReason pausedReason;
            // The status values are not used; the call matters only because it throws when the
            // catalog cannot be reached.
            catalogManager.GetCatalogStatus(out status, out pausedReason);
        }

        /// <summary>
        /// Returns true only when the probe fails with RPC-unavailable and the objects have been
        /// reset; a successful probe, or any other failure, returns false, which tells
        /// CommunicationStats to rethrow.
        /// </summary>
        public bool RetrySearch()
        {
            try
            {
                _CatalogStatus status;
                _CatalogPausedReason pausedReason;
                catalogManager.GetCatalogStatus(out status, out pausedReason);
            }
            catch (Exception e)
            {
                // if the windows desktop search service has been restarted we should reconnect
                if (IsRPCServerUnavailableException(e))
                {
                    log.Info("WDS server unavailable - resetting", e);
                    Reset();
                    return true;
                }
            }
            return false;
        }

        private static bool IsRPCServerUnavailableException(Exception e)
        {
            COMException com = e as COMException;
            if (com != null && com.ErrorCode == RPC_UNAVAILABLE)
            {
                return true;
            }
            return false;
        }
    }
}
