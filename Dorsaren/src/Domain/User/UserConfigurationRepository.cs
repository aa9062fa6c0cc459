using System;
using Dorsaren.Domain.Config;
using log4net;
using System.Reflection;
using Dorsaren.Inf;
using Dorsaren.Domain;
using Dorsaren.Domain.User;

namespace Dorsaren.Domain.User
{
  /// <summary>
  /// Keeps a local cached configuration and syncs it with the web service when signed in.
  /// </summary>
  public class UserConfigurationRepository : IUserConfigurationRepository
  {
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    private readonly UserConfigurationLocalCache cache = new UserConfigurationLocalCache();

    private IWebServiceProxy webServiceProxy;

    public IWebServiceProxy WebServiceProxy
    {
      get { return webServiceProxy; }
      set { webServiceProxy = value; }
    }

    public Configuration GetCachedUserConfiguration()
    {
      return cache.GetCachedConfiguration();
    }

    public void CacheUserConfiguration(Configuration configuration)
    {
      cache.CacheConfiguration(configuration);
    }

    public Configuration SyncUserConfiguration(SyncType syncType, Configuration local)
    {
      // Flags are reset on each call so they only describe the outcome of this sync.
      local.Conflict = false;
      local.RemoteException = false;

      bool synActive = WebServiceProxy != null && WebServiceProxy.SignedIn;
      if(false == synActive)
      {
        return local;
      }

      // Find out if we can use server or local config without conflict resoloution
      if(false == local.LocallyModified || syncType == SyncType.useRemote)
      {
        if((syncType & SyncType.uploadOnly) != 0)
        {
          return local;
        }
        // A locally modified config reaches here only under useRemote, so the server copy is
        // fetched unconditionally and replaces it.
        return LoadUserConfigurationFromServer(local, local.LocallyModified);
      }
      else
      {
        if((syncType & SyncType.downloadOnly) != 0)
        {
          return local;
        }
        // useLocal overwrites the server without an ETag check; otherwise the local ETag is sent
        // so a concurrent change is reported as a conflict.
        return SaveUserConfigurationToServer(local, syncType == SyncType.useLocal);
      }
    }

    public void CheckPointBackups()
    {
      cache.CheckPointBackups();
    }

    /// <summary>
    /// Loads the user configuration from the server
    /// </summary>
    /// <param name="local">Local configuration</param>
    /// <param name="unconditional">Whether or not to unconditionally load the new configuration from the
    /// server or to return the local configuration if it is the same as the server one</param>
    private Configuration LoadUserConfigurationFromServer(Configuration local, bool unconditional)
    {
      bool remoteException = false;

      Configuration remote = null;
      try
      {
        // An empty tag asks for the full configuration; the local ETag lets the server skip an
        // unchanged copy.
        remote = webServiceProxy.LoadTagsFromServer(unconditional ? EntityTag.Empty : local.ETag);
      }
      catch(Exception e)
      {
        log.Error("Error loading user configuration from server - defaulting to cached config", e);
        remoteException = true;
      }

      if(null != remote)
      {
        // A returned config with the same ETag is treated as unchanged and the local one is kept.
        if(unconditional || !remote.ETag.Equals(local.ETag))
        {
          return remote;
        }
      }

      if(remoteException)
      {
        local.RemoteException = true;
      }

      return local;
    }

    /// <summary>
    /// Saves the user configuration to the server
    /// </summary>
    private Configuration SaveUserConfigurationToServer(Configuration local, bool unconditional)
    {
      //if the config wasn't changed then there is nothing to do
      if(false == local.LocallyModified)
      {
        return local;
      }

      bool remoteExceptionOccurred = false;

      EntityTag newTag = null;
      try
      {
        newTag = webServiceProxy.SaveTagsToServer(unconditional ? null : local.ETag, local);
      }
      catch(Exception e)
      {
        log.Error("Error saving config to server", e);
        remoteExceptionOccurred = true;
      }

      // A null tag or an exception both mark RemoteException and leave the local ETag as it was.
      if(null == newTag || remoteExceptionOccurred)
      {
        // Error
        local.RemoteException = true;
        return local;
      }

      // The server answers a conflicting save with an empty tag; the local config is kept and
      // flagged.
      if(newTag.Equals(EntityTag.Empty))
      {
        // Conflict
        local.Conflict = true;
        return local;
      }

      // Update with the new ETag
      local.ETag = newTag;

      return local;
    }
  }
}
