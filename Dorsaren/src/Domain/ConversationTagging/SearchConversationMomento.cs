/*
 * Runs a local-only search for all items in one conversation. The search model and handler are
 * built from the running add-in on first use and reused on later runs. Each Run clears the model,
 * adds a single conversation criterion carrying the stored ID and starts the search. Refreshed
 * results go to whatever RefreshResults held when the model was first built.
 */
using System.Reflection;
using AddinExpress.MSO;
using log4net;
using Dorsaren.Model.Search;
using Dorsaren.Domain;
using Dorsaren.Domain.Search;
using Dorsaren.Domain.Config;

namespace Dorsaren.Domain.ConversationTagging
{
	public class SearchConversationMomento
	{

		private SearchHandler searchHandler;
		private SearchModel searchModel;
		private string conversationID = string.Empty;
		
		// only for convenience. It uses the event handlers that are already defined in the form class. 
		public SearchModelResultsRefreshHandler RefreshResults;
		
		public SearchConversationMomento(string ConversationID)
		{
			conversationID = ConversationID;
		}
		
		public void Run() {
			InitSearchIfNeeded();
			searchModel.Clear();
			ConversationSearchModel conversationSearchModel = new ConversationSearchModel();
			searchModel.AddCriteriaModel(conversationSearchModel);
			conversationSearchModel.ConversationID = conversationID;
			searchModel.RunSearch();
		}
		
		private void InitSearchIfNeeded()
		{
			// Returns early only when both objects already exist.
			if (searchHandler != null && searchModel != null) { return; }
			
			// The as cast yields null if the current module is not an AddinModule, and the next
			// line would then throw.
			AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;
			
			searchModel = new SearchModel(addin.SearchForm, true, false);
			searchModel.SearchLocations = SearchLocations.GetLocalOnly();
			
			if(searchHandler == null) {
				searchHandler = new SearchHandler();
				searchHandler.WebServiceProxy = addin.WebServices;
				searchHandler.MasterConfiguration = addin.MasterConfiguration;
				searchHandler.DefaultLocationStoreName = addin.DefaultLocationStorename;
				searchHandler.FolderNames = addin.OutlookFolderNames;
				searchModel.SearchHandler = searchHandler;
				searchModel.UserConfiguration = addin.MasterConfiguration.UserConfiguration;
				searchModel.UserGroups = addin.MasterConfiguration.UserGroups;
				// Delegates are immutable, so += copies the current value of RefreshResults.
				// RefreshResults must be set before the first Run, because assigning it later does
				// not reach the model. If it is null here, nothing is subscribed.
				searchModel.ResultsRefresh += RefreshResults;
			}
		}
		
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	}
}
