using System.Collections.Generic;
using System.ComponentModel;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.Search;

namespace Dorsaren.Model.Search
{
    /// <summary>
    /// Class representing data necessary for creating a subscription from search criteria
    /// </summary>
    /// <remarks>
    /// Feed link format: {0}/dorsaren.aspx/users/{1}/feeds/{2} base url, uid, feed title
    /// </remarks>
    public class CreateSubscriptionModel : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        /// <summary>
        /// This event fires when a property value in this class changes.
        /// The current property names are:<br/>
        /// <br/>NotifyType
        /// <br/>NotifyTypeCode
        /// <br/>CopyFeedUriEnabled
        /// <br/>SubscriptionName
        /// <br/>
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Method for firing the PropertyChanged event
		/// </summary>
		/// <param name="info"></param>
        private void NotifyPropertyChanged(string info)
        {
            // Without subscribers there is no one to notify, so nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

		#endregion

		#region Property Accessors

		private SubscriptionRepository subscriptionRepository;
		/// <summary>
		/// Property SubscriptionRepository.
		/// </summary>
		/// <value>Represents a set of methods used to persist the search criteria
		///  as a Subscription</value>
		/// <seealso cref="Subscription"></seealso>
		public SubscriptionRepository SubscriptionRepository
		{
			get { return this.subscriptionRepository; }
            set { this.subscriptionRepository = value; }
		}

        private Dorsaren.Domain.Group.Group group;
        /// <summary>
        /// Property Group.
        /// </summary>
        /// <value>Represents the team that the Subscription is for and contains 
        /// user information</value>
        public Dorsaren.Domain.Group.Group Group
        {
            get { return this.group; }
            set { this.group = value; }
        }

        private string searchDescription;
        public string SearchDescription
        {
            get { return this.searchDescription; }
            set { this.searchDescription = value; }
        }

        /// <summary>
        /// RSS is the default, so CopyFeedUriEnabled starts out true.
        /// </summary>
        private Subscription.NotifyTypeFlag notifyType = Subscription.NotifyTypeFlag.RSS;
        /// <summary>
        /// Property SubscriptionType.
        /// </summary>
        /// <value>RSS, Mail, Digest or Web</value>
        /// <seealso cref="Subscription"></seealso>
        public Subscription.NotifyTypeFlag NotifyType
        {
            get
            {
                return this.notifyType;
            }
            // Raises NotifyType even when the value is unchanged. It does not raise
            // CopyFeedUriEnabled; only the NotifyTypeCode setter does.
            set
            {
                this.notifyType = value;
                NotifyPropertyChanged("NotifyType");
            }
        }

        /// <summary>
        /// Property NotifyTypeCode, somewhat doubtful about this property as the same effect can
        /// be had through binding with the property above since PropertyChanged is called for
        /// the related property too.
        /// </summary>
        public int NotifyTypeCode
        {
            get
            {
                // The value read here comes from the enum's own numbers. The setter below instead
                // maps the codes 1, 2, 4 and 8 explicitly.
                return (int)notifyType;
            }
            set
            {
                int val = value; 
                // Codes other than 1, 2, 4 and 8, including 3, leave notifyType as it was. The two
                // notifications below are still raised.
                switch (val)
                {
                    case 1:
                        NotifyType = Subscription.NotifyTypeFlag.Mail;
                        break;
                    case 2:
                        NotifyType = Subscription.NotifyTypeFlag.RSS;
                        break;
                    case 4:
                        NotifyType = Subscription.NotifyTypeFlag.Digest;
                        break;
                    case 8:
                        NotifyType = Subscription.NotifyTypeFlag.Web;
                        break;
                    case 3:
                        //This value is not used in this class.
                        break;
                }
                NotifyPropertyChanged("NotifyTypeCode");
                NotifyPropertyChanged("CopyFeedUriEnabled");
            }
        }

        /// <summary>
        /// Property SubscriptionName.
        /// </summary>
        /// <value></value>
        /// <remarks>
        /// Looking for conformity to the rss1.0 standard here for this being a "Name".
        /// The one constraint is no whitespace.
        /// </remarks>
        /// <seealso cref="Subscription"></seealso>
        /// <seealso cref="Subscription.Name"></seealso>
        private string subscriptionName;
        public string SubscriptionName
        {
            get { return this.subscriptionName; }
            set
            {
                // Stored and announced as given, even when unchanged. The no-whitespace rule in
                // the remarks is not checked here.
                this.subscriptionName = value;
                NotifyPropertyChanged("SubscriptionName");
            }
        }
        /// <summary>
        /// Property CopyFeedUriEnabled.
        /// </summary>
        public bool CopyFeedUriEnabled
        {
            get
            {
                // Only RSS subscriptions have a feed address worth copying.
                return notifyType == Subscription.NotifyTypeFlag.RSS;
            }
        }
        /// <summary>
        /// Property Query.
        /// </summary>
        private List<ISearchCriteriaModel> query = null;
		public List<ISearchCriteriaModel> Query
		{
			get { return this.query; }
            set { this.query = value; }
		}
        /// <summary>
        /// Property UserGroups.
        /// </summary>
        private UserGroups userGroups; //represents the user preferences for subscribing to the group
        public UserGroups UserGroups
        {
            get { return this.userGroups; }
            set { this.userGroups = value; }
        }
        /// <summary>
        /// Property FeedUri.
        /// </summary>
        public string FeedUri
        {
            // Built on every read from the current ServerConnection and name. For example,
            // ServerAddr "S", Uid "42" and name "Weekly" give
            // "S/dorsaren.aspx/users/42/feeds/Weekly". A null name gives an empty last segment.
            // Reading this before ServerConnection is set throws NullReferenceException.
            get 
            {
                //formatted down here in case the subscriptionName changed
                return string.Format("{0}/dorsaren.aspx/users/{1}/feeds/{2}",
                    this.serverConnection.ServerAddr,
                    this.serverConnection.Uid,
                    this.SubscriptionName);
            }
        }

        /// <summary>
        /// Property ServerConnection.
        /// </summary>
        /// <remarks>Used to retrieve the ServerAddr from</remarks>
        /// <seealso cref="ServerConnection.ServerAddr"></seealso>
        ServerConnection serverConnection;
        public ServerConnection ServerConnection
        {
            get { return this.serverConnection; }
            set { this.serverConnection = value; }
        }

		#endregion
		
		/// <summary>
		/// Method called by the Save button on the dialog for creating a subscription.
		/// </summary>
		public void Save()
		{
			// Group and SubscriptionRepository must be set before this call, or it throws
			// NullReferenceException. Nothing is stored until Create is called at the end.
			Subscription sub = new Subscription(); //we wont use the dao to create this.
			sub.Name			= subscriptionName;
			GroupSearchCriteria s = new GroupSearchCriteria();
			// The criteria are loaded first, so QueryParameters reflects the current Query list.
			s.LoadFromModel(this.query)	;		
			sub.Query			= s.QueryParameters; //pass the query parameters to the subscription
            sub.Description		= this.searchDescription;
			sub.NotifyType		= notifyType;
			sub.GroupEmail		= this.group.EmailLink;
			SubscriptionRepository service = subscriptionRepository;
			service.Create(sub);
		}


    }
}
