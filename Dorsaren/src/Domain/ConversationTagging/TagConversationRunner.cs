using System;
using System.Collections.Generic;
using System.Linq;
using Dorsaren.Domain.Search;
using Dorsaren.Forms;
using Dorsaren.Model.Search;
using log4net;
using C5;
using Dorsaren.Domain.Tagging;
using AddinExpress.MSO;

namespace Dorsaren.Domain.ConversationTagging
{
    /// <summary>
    /// Tags every local item of one conversation, either replacing all tags or applying an added
    /// and a removed set.
    /// </summary>
    public class TagConversationRunner
    {  
        ///Define a constructor to create the instance of TagConversationRunner class
        public TagConversationRunner(string ConversationID, string allTagsString)
        {               
            this.conversationID = ConversationID;
            this.allTagsString = allTagsString;
            // Replace mode: items keep only their conversation-exempt tags plus allTagsString.
            this.replaceAllTags = true;            
        }

        ///Define a constructor to create the instance of TagConversationRunner class
        public TagConversationRunner(string ConversationID, string addedTagsString, string removedTagsString)
        {     
            this.conversationID = ConversationID;
            this.addedTagsString = addedTagsString;
            this.removedTagsString = removedTagsString;
            // Delta mode: only these tags are added and removed; other tags stay.
            this.replaceAllTags = false;
        }

        #region Properties
        public IEnumerable<string> TaggedItems
        {
            get
            {
                return taggedItems;                 
            }    
        }
        #endregion

        #region Methods
        ///Method to Call search conversation method to get the results and tag conversation items.
        public void Run(IProgressCallback callback)
        {
            // The search runs asynchronously; tagging happens in ProcessResults when results come
            // back.
            SearchConversationMomento momento = new SearchConversationMomento(conversationID);
            momento.RefreshResults += new SearchModelResultsRefreshHandler(this.ProcessResults);

            progressCallback = callback;

            // One step for the search itself, before any item is counted.
            callback.Increment();

            momento.Run();
        }

        ///Define the ProcessResults method to tag the conversation items
        private void ProcessResults(SearchModelResultsRefreshEventArgs e)
        {
            //AddInModule class file provide us a instance of this class
            var addin = AddinModule.CurrentInstance as AddinModule;
            object msgItem = null;
            foreach (SearchItem item in e.Results)
            {
                // Cancelling leaves earlier items tagged and never calls Finished.
                if (this.progressCallback.IsCancelled)
                    return;
                try
                {
                    ///Check for local item or not. if local item get the local item details from URL
                    ///Using the URL we can get the Item type and Item ID
                   
                    if (item.IsLocal)
                    {
                        //Load the item according to URL.
                        msgItem = SearchHandler.LoadLocalItemFromUrl(item.ItemURL);
                    }
                    else
                    {
                        //Not local item so skip it.
                        continue;
                    }

                    //Generate cache key to verify the item is equal with already tagged item or not.
                    if (!string.IsNullOrEmpty(this.excludeItemWithCacheKey))
                    {
                        // Used so the item already tagged by the caller is not tagged a second
                        // time.
                        string itemCacheKey = DeferredTaggedMessages.GenerateCacheKey(msgItem);
                        // On a match, continue still runs finally, which counts the item and
                        // releases it.
                        if (itemCacheKey.Equals(this.excludeItemWithCacheKey))
                            continue;
                    }
                    
                    //Skip the item if it is in the Outbox
                    if (ItemIsInOutbox(msgItem, addin))
                        continue;             

                    if (msgItem == null)
                    {
                        log.Info("TagConversationRunner.ProcessResults: Cannot load the item from URL " + item.ItemURL);
                    }
                    else
                    {
                        if (this.replaceAllTags)
                        {                            
                            ///Verify certain constraints on tags, then call Tags.SetTagstoItem method to add new tags to item and remove
                            ///any other tags
                            string currentTagString = Tags.GetTagsFromItem(msgItem);
                            // Exempt tags survive a whole-conversation replace; only the others
                            // are swapped out.
                            string conversationExempt = Tags.ExtractConversationExemptTags(currentTagString);
                            string newTagString = Tags.Merge(conversationExempt, this.allTagsString);
                            Tags.SetTagsToItem(msgItem, newTagString);
                        }
                        else
                        {
                            //Add the added tags to the item.
                            Tags.AddTagsToItem(msgItem, this.addedTagsString);
                            //Remove the removed tags from the item.
                            Tags.RemoveTagsFromItem(msgItem, this.removedTagsString);
                        }

                        //Save the Item Details with new tags
                        Utils.SaveItem(msgItem, false);
                        // A set, so an item returned twice is recorded once.
                        taggedItems.Add(Utils.OLLateBoundPropertyGetHelper(msgItem, "EntryID") as string);
                    }
                }
                catch (Exception ex)
                {
                    // A failing item is logged and skipped; the rest of the conversation still
                    // runs.
                    log.Error(string.Format("Error tagging item: {0}", item.ItemURL), ex);
                }
                finally
                {                    
                    //track number of items processed.
                    this.progressCallback.Increment(); 
                    //release the objects
                    Utils.ReleaseCOMIfNotNull(msgItem);                                     
                }
            }
            //Signal that processing is finished.
            progressCallback.Finished(false);
        }

        //Check the item is in the Outbox or not
        private bool ItemIsInOutbox(object item, AddinModule addin)
        {
            object itemParent = null;

            try
            {
                //Get Parent of item
                itemParent = Utils.OLLateBoundPropertyGetHelper(item, "Parent");

                //Get the EntryID of Item parent
                string entryID = (string)Utils.OLLateBoundPropertyGetHelper(itemParent, "EntryID");

                //Get hashset of outbox id, Its a list of outbox
                C5.HashSet<string> outboxIds = addin.OutboxEntryIds;
                //Compare the Outbox folder id and parent entry id 
                if (outboxIds.Contains(entryID))
                    return true;
            }
            finally
            {
                //Release the objects
                Utils.ReleaseCOMIfNotNull(itemParent);
            }

            return false;
        }
        //Exclude the item with given cache key from tagging
        public void ExcludeItemWithCacheKey(string excludeCacheKey)
        {
            // Must be called before Run; the check reads this field while results come in.
            this.excludeItemWithCacheKey = excludeCacheKey;
        }
        #endregion          

        #region Private Fields
        //declare the private fields

        ///Declare the variable written log using log4net.
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);       

        //define the conversation ID variable to collect conversation ID of item.
        private readonly string conversationID = string.Empty;

        //define the allTagsString to collect all tags, If items is tagged with multi tags
        private readonly string allTagsString = string.Empty;

        //define the addedTagsString to collect only addded tags, if item is tagged with more tags 
        //@param addedTagsString added tags only when item is tagged with multi tags.
        private readonly string addedTagsString;

        //define the removedTagsString to collect only removed tags, if item is tagged with more tags
        //@param removedTagsString removed tags only when item is tagged with multi tags
        private readonly string removedTagsString;
        
        //HashSet to collect list of all tagged item entry id
        private readonly C5.HashSet<string> taggedItems = new C5.HashSet<string>();

        //Boolean which detect to replace all tags of item or not
        //(i.e.  If item has multi tags., we can tag seperate tags to item with specific tags or tag with all tags)
        private readonly bool replaceAllTags = true;

        //declare the variable to calculate the progress of conversation for tagging UI
        private Dorsaren.Forms.IProgressCallback progressCallback;

        //declare the variable to exclude current item from tagging
        //(i.e. Instant search bar tagging, exclude current item cache key from all tags)
        private string excludeItemWithCacheKey = null;
        #endregion
    }
}
