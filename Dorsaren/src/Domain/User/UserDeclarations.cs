namespace Dorsaren.Domain.User
{
	/// <summary>
	/// Class for handling the details of retrieving user configuration.
	/// </summary>
	public interface IUserConfigurationRepository 
	{
		/// <summary>
		/// Caches the user configuration.
		/// </summary>
		/// <param name="configuration">The configuration.</param>
    void CacheUserConfiguration(Configuration configuration);

		/// <summary>
		/// Gets the cached user configuration.
		/// </summary>
		/// <returns></returns>
		Configuration GetCachedUserConfiguration();

		/// <summary>
		/// Gets or sets the webservice proxy.
		/// </summary>
		/// <value>The webservice proxy.</value>
		IWebServiceProxy WebServiceProxy { get; set; }

		/// <summary>
		/// Synchronizes the user configuration.
		/// </summary>
		/// <param name="syncType">The type of synchronization.</param>
		/// <param name="local">The local configuration.</param>
		Configuration SyncUserConfiguration(Config.SyncType syncType, Configuration local);
	}

	/// <summary>
	/// Possible delays, in seconds.
	/// </summary>
	public enum InboxDelaySeconds
	{
	  ///<summary>
	  /// No delay.
	  ///</summary>
	  None = 0,

	  ///<summary>
	  ///  One second
	  ///</summary>
	  One = 1,

	  ///<summary>
	  ///  Two seconds
	  ///</summary>
	  Two = 2,

	  ///<summary>
	  ///  Three seconds
	  ///</summary>
	  Three = 3,

	  ///<summary>
	  ///  Ten seconds
	  ///</summary>
	  Ten = 10,

	  ///<summary>
	  ///  Thirty seconds
	  ///</summary>
	  Thirty = 30,
	}

	/// <summary>
	/// Account status
	/// </summary>
	public enum AccountStatus
	{
		///<summary>
		/// Unset value
		///</summary>
		NOTSET = 0,

		///<summary>
		/// The account does not exist
		///</summary>
		NONE = 1,

		///<summary>
		/// The account exists, but is not active.
		///</summary>
		INACTIVE = 2,

		///<summary>
		/// The account exists, and is active.
		///</summary>
		ACTIVE = 3,
	}

	///<summary>
	/// Delegate used to ge the result of a request to get a config update check.
	///</summary>
	public delegate void CheckForUpdateCallback(Config.UpdateCheck updateCheck);

	///<summary>
	/// Delegate called to return the result of verifying the connection.
	///</summary>
	public delegate void VerifyConnectionCallback(bool verified);

}
