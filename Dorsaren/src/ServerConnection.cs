using System;
using System.ComponentModel;
using System.Net;
using Dorsaren.Domain;

namespace Dorsaren
{
	public class ServerConnection : INotifyPropertyChanged
	{
		public static readonly string DefaultServerAddr =
			"https://server.example";

		/// <summary>
		/// Every cache entry, for both server and proxy, is stored under this scheme, so every
		/// lookup and removal must use the same string.
		/// </summary>
		private const string BasicAuthType = "Basic";

		public event PropertyChangedEventHandler PropertyChanged;

		public enum ConnectionStatus
		{
			None = 0,
			Success = 1,
			UserAuthorizationFailed = 2,
			ServerNotFound = 3,
			ServerError = 4,
			DorsarenServerError = 5,
			NotFound = 6,
			Forbidden = 7,
			ProxyAuthenticationRequired = 8,
		}

		public enum SignedInFlag
		{
			None = 0,
			Failed = 1,
			SignedIn = 2,
			SignedOut = 3,
		}

		// Connection settings
		private ConnectionStatus status = ConnectionStatus.None;

		private System.Uri _serverAddr = new System.Uri(DefaultServerAddr);

		private bool automaticSignIn = false;

		private bool userAccountVerified = false;

		private SignedInFlag signedIn = SignedInFlag.None;

		// Cached credentials for logging into the server
		readonly CredentialCache _credentialCache = new CredentialCache();

		private string proxyAddr;
		private int proxyPort;

		private ProxyConfigurationOption proxyOpt;

		/// <summary>
		/// The uri name for the Dorsaren server.
		/// </summary>
		public System.Uri ServerAddr
		{
			get { return _serverAddr; }
			set { _serverAddr = value;}
		}

		/// <summary>
		/// The user name needed to log in to the server.
		/// </summary>
		public string Uid
		{
			get
			{
				// Credentials are looked up by the current ServerAddr. If ServerAddr changes and
				// no credential is added for the new address, this returns an empty string.
				var creds = _credentialCache.GetCredential(ServerAddr, BasicAuthType);
				return creds != null ?  creds.UserName : String.Empty;
			}
		}

		/// <summary>
		/// The password needed to log in to the server.
		/// </summary>
		public string Pwd
		{
			get
			{
				var creds = _credentialCache.GetCredential(ServerAddr, BasicAuthType);
				return creds != null ? creds.Password : String.Empty;
			}
		}

		public CredentialCache CredentialCache
		{
			get { return _credentialCache; }
		}

		/// <summary>
		/// Do we currently have a valid signin session with the Dorsaren server?
		/// </summary>
		public bool SignedIn
		{
			get { return signedIn == SignedInFlag.SignedIn; }
		}

		/// <summary>
		/// What is the current signin status with the Dorsaren server?
		/// </summary>
		public SignedInFlag SignInStatus
		{
			get
			{
				return signedIn;
			}
			set
			{
				signedIn = value;
				OnPropertyChanged("SignInStatus");
			}
		}

		/// <summary>
		/// If there's no valid signin session, could a connection to the server be
		/// established given the present server configuration settings?
		/// </summary>
		public bool ShouldAutoSignIn
		{
			get
			{
				// Auto sign-in is offered only from None. After a failure or an explicit sign-out
				// it is not retried.
				return (signedIn == SignedInFlag.None) && HaveSignInInfo;
			}
		}

		/// <summary>
		/// What is the current server connection status?
		/// </summary>
		public ConnectionStatus Status
		{
			get { return status; }
			set
			{
				lock(this)
				{
					status = value;

					// Only these three statuses mark sign-in as failed. NotFound, Forbidden,
					// ProxyAuthenticationRequired and DorsarenServerError leave SignInStatus as it
					// was.
					switch (status)
					{
						case ConnectionStatus.UserAuthorizationFailed:
						case ConnectionStatus.ServerNotFound:
						case ConnectionStatus.ServerError:

							SignInStatus = SignedInFlag.Failed;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Reset sign in and connection status to their default values
		/// </summary>
		public void ClearLoginState()
		{
			status = ConnectionStatus.None;

			// Only a SignedIn state goes back to None. Failed and SignedOut remain, so
			// ShouldAutoSignIn stays false until SignInStatus is set again. These field writes
			// raise no PropertyChanged.
			if (signedIn == SignedInFlag.SignedIn)
			{
				signedIn = SignedInFlag.None;
			}
		}

		// Some "public web proxy list" web sites claim that they provide user name and/or
		// password access protected HTTP proxies. The IE proxy settings have no way of storing
		// those web proxy configuration parameters. We need to clear the CredentialCache
		// of proxy settings each time our configuration is changed. Otherwise, bad things
		// tend to happen (e.g. we can't revert back to non-user authenticated proxy server
		// & trace routes every time the user changes a proxy setting in the IE configurations
		// because the CredentialCache will still have the previously added credentials for the
		// proxy address/port pair).
		public void ClearProxyConfiguration()
		{
			// Remove the cached proxy credential before the address and port are cleared below,
			// because they are its only lookup key. Once they are null and 0, the entry could no
			// longer be found and would stay attached to that proxy.
			if (!String.IsNullOrEmpty(ProxyAddr) && (ProxyPort != 0))
			{
				_credentialCache.Remove(ProxyAddr, ProxyPort, BasicAuthType);
			}

			ProxyAddr = null;
			proxyPort = 0;

			ProxyOpt = ProxyConfigurationOption.Null;

			ProxyConfiguration.SetNone();
		}

		/// <summary>
		/// Log out of the Dorsaren server.
		/// </summary>
		public void SignOut()
		{
			_credentialCache.Remove(ServerAddr, BasicAuthType);

			status = ConnectionStatus.None;

			// SignedOut, not None, is stored here, so ShouldAutoSignIn stays false after a
			// sign-out.
			SignInStatus = SignedInFlag.SignedOut;
		}

		/// <summary>
		/// Apply the server and proxy configuration settings.
		/// </summary>
		/// <param name="serverAddr">The location of the Dorsaren server</param>
		/// <param name="autoSignIn">Whether or not Dorsaren should attempt to auto-connect to the Dorsaren server when loaded</param>
		/// <param name="proxyOpt">The proxy configuration option</param>
		/// <param name="proxyAddr">The address of the Dorsaren server connection proxy (if any)</param>
		/// <param name="proxyPort">The port of the Dorsaren server proxy (if any)</param>
		/// <param name="proxyUser">The user name for the Dorsaren server proxy (if any)</param>
		/// <param name="proxyPwd">The password for the Dorsaren server proxy (if any)</param>
		public void LoadServerConfiguration(System.Uri serverAddr, bool autoSignIn, ProxyConfigurationOption proxyOpt, string proxyAddr, int proxyPort, string proxyUser, string proxyPwd)
		{
			// A null address falls back to the default. The server credentials already cached are
			// kept and are matched against the new address.
			ServerAddr = serverAddr ?? new System.Uri(DefaultServerAddr);
			automaticSignIn = autoSignIn;

			LoadProxyConfiguration(proxyOpt, proxyAddr, proxyPort, proxyUser, proxyPwd);
		}

		/// <summary>
		/// Apply the server, account and proxy configuration settings.
		/// </summary>
		/// <param name="serverAddr">The location of the Dorsaren server</param>
		/// <param name="userName">The user name of the account to use to connect to the Dorsaren server</param>
		/// <param name="password">The password for the above account</param>
		/// <param name="autoSignIn">Whether or not Dorsaren should attempt to auto-connect to the Dorsaren server when loaded</param>
		/// <param name="userVerified">Was Dorsaren user account able to connect to the Dorsaren server</param>
		/// <param name="proxyOpt">The proxy configuration option</param>
		/// <param name="proxyAddr">The address of the Dorsaren server connection proxy (if any)</param>
		/// <param name="proxyPort">The port of the Dorsaren server proxy (if any)</param>
		/// <param name="proxyUser">The user name for the Dorsaren server proxy (if any)</param>
		/// <param name="proxyPwd">The password for the Dorsaren server proxy (if any)</param>
		public void LoadServerConfiguration(System.Uri serverAddr, string userName, string password, bool autoSignIn, bool userVerified, ProxyConfigurationOption proxyOpt, string proxyAddr, int proxyPort, string proxyUser, string proxyPwd)
		{
			ServerAddr = serverAddr ?? new System.Uri(DefaultServerAddr);

			if (ServerAddr != null)
			{
				// CredentialCache.Add throws when the same address and scheme are already present,
				// so the old entry is removed first. This also replaces the login when it changes.
				_credentialCache.Remove(ServerAddr, BasicAuthType);

				var cred = new NetworkCredential(userName, password);
				_credentialCache.Add(ServerAddr, BasicAuthType, cred);
			}

			automaticSignIn = autoSignIn;

			userAccountVerified = userVerified;

			LoadProxyConfiguration(proxyOpt, proxyAddr, proxyPort, proxyUser, proxyPwd);
		}

		public void LoadProxyConfiguration(ProxyConfigurationOption proxyOpt, string proxyAddr, int proxyPort, string proxyUser, string proxyPwd)
		{
			// Clearing first drops any credential cached for the previous proxy before the new
			// settings are stored. Switching from a proxy with a login to one without must not
			// keep the old login.
			ClearProxyConfiguration();

			// These three must be set before the switch, because the credential check at 283 reads
			// the properties, not the parameters.
			ProxyAddr = proxyAddr;
			ProxyPort = proxyPort;
			ProxyOpt = proxyOpt;

			switch (proxyOpt)
			{
				case ProxyConfigurationOption.NoProxy:
					ProxyConfiguration.SetNone();
					break;
				// Any option not listed, including Null, falls through to automatic detection.
				case ProxyConfigurationOption.AutoDetect:
				default:
					ProxyConfiguration.SetAuto();
					break;
				case ProxyConfigurationOption.Manual:
					{
						// A proxy login is used only when both the user name and the password are
						// non-empty. Otherwise the manual proxy is set without a login, and
						// ProxyUser and ProxyPwd read back as empty.
						if (!String.IsNullOrEmpty(proxyUser) && !String.IsNullOrEmpty(proxyPwd))
						{
							ProxyConfiguration.Set(proxyAddr, proxyPort, proxyUser, proxyPwd);

							var cred = new NetworkCredential(proxyUser, proxyPwd);

							// A credential is cached only for a non-empty address and a non-zero
							// port. ProxyUser, ProxyPwd and ClearProxyConfiguration use this same
							// condition.
							if (!String.IsNullOrEmpty(ProxyAddr) && (ProxyPort != 0))
							{
								_credentialCache.Add(ProxyAddr, ProxyPort, BasicAuthType, cred);
							}
						}
						else
						{
							ProxyConfiguration.Set(proxyAddr, proxyPort);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Has this user account been verified against the server?
		/// </summary>
		public bool UserAccountVerified
		{
			get { return userAccountVerified; }
			set { userAccountVerified = value; }
		}

		/// <summary>
		/// Automatically connect to the Dorsaren server when it is launched?
		/// </summary>
		public bool AutomaticSignIn
		{
			get { return automaticSignIn; }
			set { automaticSignIn = value; }
		}

		/// <summary>
		///  Is the server connection information pointing to something remotely valid?
		/// </summary>
		public bool HaveSignInInfo
		{
			get
			{
				return ((ServerAddr != null) && !String.IsNullOrEmpty(ServerAddr.AbsolutePath)) &&
				   !String.IsNullOrEmpty(Uid) &&
				   !String.IsNullOrEmpty(Pwd);
			}
		}

		/// <summary>
		/// The address of the proxy server to use to connect to Dorsaren
		/// </summary>
		public string ProxyAddr
		{
			get { return proxyAddr; }
			set { proxyAddr = value; }
		}

		/// <summary>
		/// The port of the proxy server to use to connect to Dorsaren
		/// </summary>
		public int ProxyPort
		{
			get { return proxyPort; }
			set { proxyPort = value; }
		}

		/// <summary>
		/// The user name for the proxy account to use to connect to Dorsaren
		/// </summary>
		public string ProxyUser
		{
			get
			{
				if (!String.IsNullOrEmpty(ProxyAddr) && (ProxyPort != 0))
				{
					var creds = _credentialCache.GetCredential(ProxyAddr, ProxyPort, BasicAuthType);

					return creds != null ? creds.UserName : String.Empty;
				}

				return String.Empty;
			}
		}

		/// <summary>
		/// The password for the proxy account to use to connect to Dorsaren
		/// </summary>
		public string ProxyPwd
		{
			get
			{
				if (!String.IsNullOrEmpty(ProxyAddr) && (ProxyPort != 0))
				{
					var creds = _credentialCache.GetCredential(ProxyAddr, ProxyPort, BasicAuthType);

					return creds != null ? creds.Password : String.Empty;
				}

				return String.Empty;
			}
		}

		public ProxyConfigurationOption ProxyOpt
		{
			get { return proxyOpt; }
			set { proxyOpt = value; }
		}

		/// <summary>
		/// Gets the team-feed URI
		/// </summary>
		public string GetTeamFeedUri(string resource)
		{
			var feedUri = String.Empty;
			if (ServerAddr != null)
				feedUri = ServerAddr.AbsoluteUri;

			if (String.IsNullOrEmpty(feedUri))
				feedUri = DefaultServerAddr;
			
			if (!feedUri.EndsWith(@"/"))
				feedUri = string.Concat(feedUri, @"/");

			feedUri = string.Concat(feedUri, resource);
			return feedUri;
		}

		void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
